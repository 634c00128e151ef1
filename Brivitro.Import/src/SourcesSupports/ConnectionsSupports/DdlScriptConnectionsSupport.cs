/*
 * Serves a source that needs no connection. GetConnectionString returns an empty string, and both
 * TryConnection methods report success with the message "OK" without contacting anything.
 * CloseConnection has nothing to release.
 */
using System.Threading.Tasks;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class DdlScriptConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {

        }
        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            return string.Empty;
        }
        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return new ConnectionResult(null, "OK");
        }
        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return Task.FromResult(new ConnectionResult(null, "OK"));
        }
    }
}
