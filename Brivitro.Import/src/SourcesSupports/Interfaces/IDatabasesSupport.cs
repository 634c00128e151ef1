/*
 * Lists the databases reachable with given connection parameters, in a blocking form and a
 * task-returning form.
 */
using System.Threading.Tasks;
using Brivitro.Import.Models;

namespace Brivitro.Import.SourcesSupports.Interfaces;

public interface IDatabasesSupport
{
    public ListDatabasesResult GetDatabases(TryConnectionParameters tryConnectionParameters);
    public Task<ListDatabasesResult> GetDatabasesAsync(TryConnectionParameters tryConnectionParameters);
}
