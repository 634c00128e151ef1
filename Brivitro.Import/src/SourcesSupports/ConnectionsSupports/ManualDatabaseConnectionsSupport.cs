/*
 * Handles the manual database source, which cannot be connected to. Both check methods always
 * return a failure result with the same message, closing does nothing, and asking for a connection
 * string throws NotSupportedException.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;

using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class ManualDatabaseConnectionsSupport : IConnectionsSupport
{
    public void CloseConnection(object connection)
    {
    }

    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        // Callers must not ask this source for a connection string; every call throws.
        throw new System.NotSupportedException();
    }

    public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
    {
        return new ConnectionResult(null, "Wrong database's type", true);
    }

    public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        return Task.FromResult(new ConnectionResult(null, "Wrong database's type", true));
    }
}
