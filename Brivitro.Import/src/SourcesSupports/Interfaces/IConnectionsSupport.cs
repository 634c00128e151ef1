/*
 * Declares a source's connection operations: build a connection string, test a connection
 * synchronously or asynchronously, and close a connection passed as an untyped object.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.Interfaces;

public interface IConnectionsSupport
{
    public string GetConnectionString(ConnectionStringParameters parameters);
    public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters);

    public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters);

    public void CloseConnection(object connection);
}
