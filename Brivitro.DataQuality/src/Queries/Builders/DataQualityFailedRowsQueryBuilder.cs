/*
 * Builds the failed-rows query model by asking a database-specific queries provider to wrap the
 * rule instance query, and yields null when there is nothing to select.
 */
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Queries.Providers;

namespace Brivitro.DataQuality.Queries.Builders;

internal sealed class DataQualityFailedRowsQueryBuilder : IDataQualityFailedRowsQueryBuilder
{
    public FailedRowsQueryModel? Build(IDataQualityQueriesProvider dataQualityQueriesProvider, string ruleInstanceQuery, FailedRowsQueryData? failedRowsQueryData)
    {
        // Null input makes FieldsForSelect null, so the first test is true and the method returns
        // null. It also returns null when there are no id fields, even if additional fields exist.
        if (string.IsNullOrWhiteSpace(failedRowsQueryData?.FieldsForSelect) || failedRowsQueryData?.NumberOfIdDataFields <= 0)
            return null;

        // The id field count travels with the query because id fields lead the select list, so the
        // count marks how many leading columns are ids.
        return new FailedRowsQueryModel(
            failedRowsQuery: dataQualityQueriesProvider.GetFailedRowsQuery(
                selectAllQuery: ruleInstanceQuery,
                failedRowsColumns: failedRowsQueryData.FieldsForSelect,
                columnsForFailedRowsSorting: failedRowsQueryData.FieldsForSorting,
                failedRowsLimit: failedRowsQueryData.FailedRowsLimit
            ),
            numberOfIdDataFields: failedRowsQueryData.NumberOfIdDataFields
        );
    }
}
