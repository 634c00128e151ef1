/*
 * Contract for per-database statistics: row counts and query, update and load timestamps for each
 * object. Each call is asynchronous, takes a CancellationToken, and can run inside a
 * caller-supplied transaction.
 */
using Brivitro.DataSources.Base.Models;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.Base.Interfaces
{
    public interface IBasicStatisticsCommandsSet
    {
        Task<IEnumerable<RowCountData>> CountRows(string databaseName, CancellationToken cancellationToken, DbTransaction transaction = null);
        Task<IEnumerable<QueryTimeStampsData>> ObjectQueryTimestamps(string databaseName, int versionNumber, CancellationToken cancellationToken, DbTransaction transaction = null);
    }
}
