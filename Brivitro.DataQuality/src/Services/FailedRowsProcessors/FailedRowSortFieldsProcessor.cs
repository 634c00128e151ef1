/*
 * Builds ORDER BY terms for the failed-rows query from a JSON description of sort fields. Column
 * fields are resolved through the repository to dialect field names, each followed by its sort
 * direction, and phrase fields are appended after them. An unparseable JSON string gives an error
 * result.
 */
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.DataSources.Common.Helpers;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.FailedRowsProcessors;

public sealed class FailedRowSortFieldsProcessor : IFailedRowSortFieldsProcessor
{
    private IFailedRowsRepositoryDataProvider failedRowsRepositoryDataProvider;
    public FailedRowSortFieldsProcessor(IFailedRowsRepositoryDataProvider failedRowsRepositoryDataProvider)
    {
        this.failedRowsRepositoryDataProvider = failedRowsRepositoryDataProvider;
    }
    public Result<List<string>> Process(string failedRowSortFieldsJson, SharedDatabaseTypeEnum.DatabaseType databaseType, IQueryBuilderHelpers queryBuilderHelpers)
    {
        if (!FailedRowSortFieldsParser.TryDeserialize(failedRowSortFieldsJson, out FailedRowSortFields failedRowSortFields))
        {
            return Result.Error<List<string>>("Failed to deserialize rule instance failed rows columns sorting " +
                $"{failedRowSortFieldsJson}).");
        }

        // Each entry is one "expression direction" term, ready to be joined into an ORDER BY
        // clause.
        List<string> result = new();

        int[] columnIds = failedRowSortFields.ColumnFields
            .Select(field => field.ColumnId)
            .ToArray();
        var columns = failedRowsRepositoryDataProvider.GetColumnsQueryData(columnIds);
        // The loop follows the order the repository returns, not the JSON order. When the JSON
        // lists a column ID twice, only the first entry's sort order is used.
        foreach (var columnQueryData in columns)
        {
            var sortOrder = failedRowSortFields.ColumnFields.FirstOrDefault(column => column.ColumnId == columnQueryData.ColumnId)?.SortOrder;
            // A column with no sort order is left out of the ordering rather than given a default
            // direction.
            if (sortOrder != null)
            {
                // The column query name goes through the helpers' GetFieldName, so the ORDER BY
                // uses the dialect's field-name form rather than the raw name.
                string fieldName = queryBuilderHelpers
                    .GetFieldName(ColumnNameBuilder.GetColumnQueryName(columnQueryData.Name, columnQueryData.Path, columnQueryData.ColumnDatatype, databaseType));
                result.Add($"{fieldName} {sortOrder.Value.ToRawSql()}");
            }
        }

        // Phrases are appended after all column terms. For example, a column sorted descending and
        // then a phrase sorted ascending give the column term first and the phrase term second.
        IEnumerable<string> phraseOrderings = failedRowSortFields.PhraseFields
            .Select(field => $"{field.Phrase} {field.SortOrder.ToRawSql()}");

        result.AddRange(phraseOrderings);

        return Result.Success(result);
    }
}
