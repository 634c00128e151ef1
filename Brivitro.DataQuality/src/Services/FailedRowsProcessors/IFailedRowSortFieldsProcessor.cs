/*
 * Has the same shape as the data fields processor but handles sort fields, so it takes no field
 * kind and returns strings for each database type.
 */
using System.Collections.Generic;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.FailedRowsProcessors;

public interface IFailedRowSortFieldsProcessor
{
    Result<List<string>> Process(string failedRowDataFieldsJson, SharedDatabaseTypeEnum.DatabaseType databaseType, IQueryBuilderHelpers queryBuilderHelpers);
}
