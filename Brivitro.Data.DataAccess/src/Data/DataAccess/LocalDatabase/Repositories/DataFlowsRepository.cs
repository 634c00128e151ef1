/*
 * Runs one SQL script, loaded by resource name through SqlFileReader, as raw SQL against the
 * context's database. Async and blocking methods follow the same read, build and execute steps.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class DataFlowsRepository : Repository<DataFlows>, IDataFlowsRepository
{
    /// <summary>
    /// Name of the script both methods load on every call.
    /// </summary>
    public const string SQL_FILE_DATA_FLOWS_RECALCULATION = "Manipulation.DataFlows.CacheDataFlowsRecalculation.sql";

    public DataFlowsRepository(RepositoryDbContext context)
        : base(context)
    {
    }

    public async Task RecalculateDataFlowsCacheAsync(CancellationToken cancellationToken)
    {
        var procedureLines = new SqlFileReader().ReadSqlFile(SQL_FILE_DATA_FLOWS_RECALCULATION);

        // GetQuery turns the lines read into the command text that is executed.
        var query = procedureLines.GetQuery();

        // The token is passed on so the command can be cancelled; the returned row count is
        // discarded.
        await context.Database.ExecuteSqlRawAsync(query, cancellationToken);
    }

    public void RecalculateDataFlowsCache()
    {
        var procedureLines = new SqlFileReader().ReadSqlFile(SQL_FILE_DATA_FLOWS_RECALCULATION);

        var query = procedureLines.GetQuery();

        // Blocking twin of the async method, without cancellation; keep both in step.
        context.Database.ExecuteSqlRaw(query);
    }
}
