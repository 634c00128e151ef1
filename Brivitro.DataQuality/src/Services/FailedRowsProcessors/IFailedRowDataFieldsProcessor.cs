/*
 * Turns a JSON description of failed-row fields of a given kind into a list of strings for the
 * given database type, reporting errors through a failed Result.
 */
using System.Collections.Generic;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.FailedRowsProcessors;

public interface IFailedRowDataFieldsProcessor
{
    Result<List<string>> Process(string failedRowDataFieldsJson, string fieldKind, SharedDatabaseTypeEnum.DatabaseType databaseType, IQueryBuilderHelpers queryBuilderHelpers);
}
