/*
 * Declares running a sequence of scripts over a SqlConnection, with optional cancellation.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.Services;

public interface IRepositoryUpgradeExecutor
{
    Task ExecuteAsync(SqlConnection db, IEnumerable<string> scripts, CancellationToken cancellationToken = default);
}
