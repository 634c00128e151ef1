// Stand-in for the QlikSense.NetSDK package: loads the client certificates of a direct connection.
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Qlik.Engine.Communication
{
    public static class CertificateManager
    {
        /// <summary>
        /// Loads client.pfx and root.cer from the directory.
        /// </summary>
        public static X509Certificate2Collection LoadCertificateFromDirectory(string path, string certificatePassword = null)
        {
            var certificates = new X509Certificate2Collection();
            certificates.Add(new X509Certificate2(Path.Combine(path, "client.pfx"), certificatePassword));
            certificates.Add(new X509Certificate2(Path.Combine(path, "root.cer")));
            return certificates;
        }
    }
}
