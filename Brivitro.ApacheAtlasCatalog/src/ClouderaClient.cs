/*
 * Atlas client variant that passes its arguments to the base in port-first order and reports
 * version "1" without contacting the server.
 */
namespace Brivitro.ApacheAtlasCatalog
{
    public class ClouderaClient : AtlasClient
    {
        public ClouderaClient(string url, string username, string password, string port = "", bool isSSLTurnedOff = false)
            : base(url, port, username, password, isSSLTurnedOff)
        {
        }

        public override async Task<string> GetVersionAsync()
        {
            return "1";
        }
    }
}
