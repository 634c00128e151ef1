/*
 * Handles local files, which need no connection. The connection string is always empty, closing
 * does nothing, and both check methods always return a result with no exception and the message
 * "OK".
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;

using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class LocalFileConnectionsSupport : IConnectionsSupport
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
