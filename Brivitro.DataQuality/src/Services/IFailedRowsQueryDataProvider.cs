/*
 * Gathers the data for a failed-rows query from the context's settings and the target database
 * type, and returns it inside a Result.
 */
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services;
#nullable enable
internal interface IFailedRowsQueryDataProvider
{
    Result<FailedRowsQueryData> GetFailedRowsQueryData(
        FailedRowsQueryProviderContext context,
        SharedDatabaseTypeEnum.DatabaseType databaseType);

    /// <summary>
    /// This overload is for callers that already hold query builder helpers.
    /// </summary>
    Result<FailedRowsQueryData> GetFailedRowsQueryData(
        FailedRowsQueryProviderContext context,
        SharedDatabaseTypeEnum.DatabaseType databaseType,
        IQueryBuilderHelpers queryBuilderHelpers);
}
