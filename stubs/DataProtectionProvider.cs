// Stand-in for Windows' DPAPI protected configuration provider, which Mono leaves unimplemented.
// A caller's config registers it under the name "DataProtectionConfigurationProvider". It protects
// the section's XML for real with ProtectedData and keeps the cipher as Base64 in
// <EncryptedData><CipherData><CipherValue>.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Stubs
{
    public class DataProtectionProvider : ProtectedConfigurationProvider
    {
        /// <summary>
        /// Encrypts the section's XML into an EncryptedData node.
        /// </summary>
        public override XmlNode Encrypt(XmlNode node)
        {
            byte[] cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(node.OuterXml), null, DataProtectionScope.CurrentUser);

            XmlDocument document = new XmlDocument();
            document.LoadXml("<EncryptedData><CipherData><CipherValue>" + Convert.ToBase64String(cipher) + "</CipherValue></CipherData></EncryptedData>");
            return document.DocumentElement;
        }

        /// <summary>
        /// Decrypts an EncryptedData node back into the section's XML.
        /// </summary>
        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            byte[] plain = ProtectedData.Unprotect(Convert.FromBase64String(encryptedNode.InnerText), null, DataProtectionScope.CurrentUser);

            XmlDocument document = new XmlDocument();
            document.LoadXml(Encoding.UTF8.GetString(plain));
            return document.DocumentElement;
        }
    }
}
