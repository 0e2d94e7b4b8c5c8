// Stand-in for the outside AES codec library that AESHelper uses, which can't be had here.
// It does real AES-256: the key is the SHA-256 of the key file's bytes, a random IV goes in front
// of the cipher bytes, and the cipher text holds one char per byte (codes 0 to 255).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SOSTAT.AESCodec
{
    public class AESCodec
    {
        private string sKeyFilePath = string.Empty;

        /// <summary>
        /// Sets the key file used when a call passes an empty key file.
        /// </summary>
        public void SetKeyFile(string sKeyFile)
        {
            sKeyFilePath = sKeyFile;
        }

        /// <summary>
        /// Encrypts the text; returns the IV and cipher bytes, one char per byte.
        /// </summary>
        public string EncryptStringISOS(string sSource, string sKeyFile)
        {
            using (Aes aes = CreateAes(sKeyFile))
            {
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(sSource);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);

                StringBuilder stringBuilder = new StringBuilder();
                foreach (byte b in aes.IV)
                {
                    stringBuilder.Append((char)b);
                }
                foreach (byte b in cipher)
                {
                    stringBuilder.Append((char)b);
                }
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Decrypts text made by EncryptStringISOS and returns the UTF-8 text.
        /// </summary>
        public string DecryptStringISOS(string sSource, string sKeyFile)
        {
            byte[] data = new byte[sSource.Length];
            for (int i = 0; i < sSource.Length; i++)
            {
                data[i] = (byte)sSource[i];
            }

            using (Aes aes = CreateAes(sKeyFile))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private Aes CreateAes(string sKeyFile)
        {
            string sPath = string.IsNullOrEmpty(sKeyFile) ? sKeyFilePath : sKeyFile;
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(File.ReadAllBytes(sPath));
            }
            return aes;
        }
    }
}
