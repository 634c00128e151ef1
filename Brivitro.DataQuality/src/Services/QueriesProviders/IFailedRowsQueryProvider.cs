/*
 * Builds the failed-rows query model for a processed instance query from the context's settings
 * and the database type. The two overloads differ only in whether query builder helpers are passed
 * in, and either one can fail through its Result.
 */
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.QueriesProviders;

public interface IFailedRowsQueryProvider
{
    Result<FailedRowsQueryModel> Provide(
        FailedRowsQueryProviderContext context,
        SharedDatabaseTypeEnum.DatabaseType databaseType,
        IQueryBuilderHelpers queryBuilderHelpers,
        InstanceQueryProcessedData instanceQueryProcessedData);

    Result<FailedRowsQueryModel> Provide(
        FailedRowsQueryProviderContext context,
        SharedDatabaseTypeEnum.DatabaseType databaseType,
        InstanceQueryProcessedData instanceQueryProcessedData);
}
