/*
 * Checks that an encrypted number comes out as semicolon-separated codes of one to three digits,
 * and that the same key file decrypts them back.
 */
using PlausexCentralInfrastructure;
using System.IO;
using Xunit;

namespace Tests
{
    public class AESHelperTests
    {
        [Fact]
        public void EncryptsToCodesAndDecryptsBack()
        {
            string sKeyFile = Path.GetTempFileName();
            // A fixed 16-byte key file keeps the result independent of any existing key.
            File.WriteAllBytes(sKeyFile, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 });

            string sCodes = AESHelper.EncryptISOSAHVNummer("756.1234.5678.97", sKeyFile);
            string sDecrypted = AESHelper.DecryptISOSAHVNummer(sCodes, sKeyFile);
            File.Delete(sKeyFile);

            Assert.Matches(@"^\d{1,3}(;\d{1,3})+$", sCodes);
            Assert.Equal("756.1234.5678.97", sDecrypted);
        }
    }
}
