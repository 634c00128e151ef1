/*
 * Connection support for a source that needs no real connection. Closing does nothing and the
 * connection string is empty. Both tests report success with the message "OK", without contacting
 * anything. They pass the connection object already held in the test parameters through into the
 * result unchanged.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class OpenApiConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            return string.Empty;
        }

        /// <summary>
        /// No check is made; the result only echoes tryConnectionParameters.Connection.
        /// </summary>
        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            return new ConnectionResult(null, "OK") {
                Connection = tryConnectionParameters.Connection
            };
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return Task.FromResult(new ConnectionResult(null, "OK") {
                Connection = tryConnectionParameters.Connection
            });
        }
    }
}
