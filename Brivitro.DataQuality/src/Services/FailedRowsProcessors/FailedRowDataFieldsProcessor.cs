/*
 * Turns a JSON description of the columns to show for failed rows into a list of query
 * expressions. It looks up column data for the referenced column IDs, builds each column's
 * dialect-specific query name, and then appends the free-text phrase fields unchanged. A JSON
 * string that cannot be parsed gives an error result.
 */
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.DataSources.Common.Helpers;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.FailedRowsProcessors;

public sealed class FailedRowDataFieldsProcessor : IFailedRowDataFieldsProcessor
{
    private IFailedRowsRepositoryDataProvider failedRowsRepositoryDataProvider;
    public FailedRowDataFieldsProcessor(IFailedRowsRepositoryDataProvider failedRowsRepositoryDataProvider)
    {
        this.failedRowsRepositoryDataProvider = failedRowsRepositoryDataProvider;
    }
    public Result<List<string>> Process(string failedRowDataFieldsJson, string fieldKind, SharedDatabaseTypeEnum.DatabaseType databaseType, IQueryBuilderHelpers queryBuilderHelpers)
    {
        // The error message includes fieldKind and the raw JSON, so the caller can tell which
        // field set failed.
        if (!FailedRowDataFieldsParser.TryDeserialize(failedRowDataFieldsJson, out FailedRowDataFields failedRowDataFields))
        {
            return Result.Error<List<string>>($"Failed to deserialize rule instance " +
                $"failed rows columns {fieldKind} ({failedRowDataFieldsJson}).");
        }

        int[] columnIds = failedRowDataFields.ColumnFields
            .Select(field => field.ColumnId)
            .ToArray();

        // Column names come first, in the order the repository returns them, followed by the
        // phrases in JSON order.
        return Result.Success(failedRowsRepositoryDataProvider.GetColumnsQueryData(columnIds)
                .Select(name => ColumnNameBuilder.GetColumnQueryName(name.Name, name.Path, name.ColumnDatatype, databaseType))
                .ToList()
                .Concat(failedRowDataFields.PhraseFields.Select(field => field.Phrase))
                .ToList());
    }
}
