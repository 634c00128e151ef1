/*
 * Connection support that does no work: closing does nothing and the connection string is empty.
 * The synchronous and the asynchronous test both report success with the message "OK", without
 * contacting any server and without returning a connection object.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class MsFabricConnectionsSupport : IConnectionsSupport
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
