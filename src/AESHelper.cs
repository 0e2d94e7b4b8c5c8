/*
 * Wraps AESCodec so its ciphertext travels as text made of decimal character codes. Encryption
 * turns each character of the codec's output into its integer value and joins the values with
 * semicolons. Decryption parses those numbers back into characters and hands the rebuilt string to
 * the codec.
 */
using SOSTAT.AESCodec;
using System;
using System.Linq;
using System.Text;

namespace PlausexCentralInfrastructure
{
    public class AESHelper
    {
        public static string EncryptISOSAHVNummer(string sSource, string sKeyFile)
        {
            string result = string.Empty;
            string sResult = string.Empty;

            StringBuilder stringBuilder = new StringBuilder();
            AESCodec objAESCodec = new AESCodec();
            result = objAESCodec.EncryptStringISOS(sSource, sKeyFile);
            // Each character becomes its UTF-16 code unit value followed by ';', so "AB" yields
            // "65;66;" before the trailing separator is trimmed.
            foreach (char character in result)
            {
                stringBuilder.Append((int)character);
                stringBuilder.Append(';');
            }
            sResult = stringBuilder.ToString();

            sResult = sResult.TrimEnd(';');
            return sResult;
        }

        public static string DecryptISOSAHVNummer(string sEncryptedSource, string sKeyFile)
        {
            string result = string.Empty;

            StringBuilder stringBuilder = new StringBuilder();

            AESCodec objAESCodec = new AESCodec();
            objAESCodec.SetKeyFile(sKeyFile);

            // The key file goes to SetKeyFile rather than to the decrypt call. Every ';'-separated
            // token must be an integer, so empty input makes int.Parse throw.
            string[] sValues = sEncryptedSource.Split(';');
            foreach (string sTmpValue in sValues)
            {
                stringBuilder.Append((char)int.Parse(sTmpValue));
            }

            result = objAESCodec.DecryptStringISOS(stringBuilder.ToString(), "");

            return result;
        }
    }
}
