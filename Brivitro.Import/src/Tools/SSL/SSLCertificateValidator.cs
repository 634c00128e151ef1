/*
 * Accepts a server certificate only when the TLS handshake reported no policy errors; any error at
 * all rejects it.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Brivitro.Import.Tools.SSL
{
    public class SSLCertificateValidator
    {
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            return false;
        }
    }
}
