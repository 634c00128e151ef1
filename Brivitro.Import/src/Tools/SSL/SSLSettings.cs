using Brivitro.Settings.Cryptography;

namespace Brivitro.Import.Tools.SSL
{
    /// <summary>
    /// Certificate files of an SSL connection to a source. The certificate password is kept
    /// encrypted; DecryptCertPassword gives it back as plain text for the driver.
    /// </summary>
    public class SSLSettings
    {
        public string KeyPath { get; set; }

        public string CertPath { get; set; }

        public string CAPath { get; set; }

        /// <summary>
        /// The certificate password, encrypted.
        /// </summary>
        public string CertPassword { get; set; }

        /// <summary>
        /// An empty password stays empty.
        /// </summary>
        public static string DecryptCertPassword(string encryptedCertPassword)
        {
            return string.IsNullOrEmpty(encryptedCertPassword)
                ? encryptedCertPassword
                : new SimpleAES().DecryptString(encryptedCertPassword);
        }
    }
}
