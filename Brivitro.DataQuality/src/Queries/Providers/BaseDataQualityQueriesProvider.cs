/*
 * Builds SQL text for data-quality checks by string interpolation: a count over any wrapped
 * select, a count over a whole table, a count over a table with an optional filter, a count of
 * nulls in one column, and a failed-rows listing with optional ordering and row limit. Table
 * names, columns and conditions are inserted exactly as given, so callers must pass text that is
 * already valid for the target database. GetFailedRowsQuery is the only virtual method and the
 * only one that uses the injected helpers, which supply the dialect-specific row-limit clause.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataQuality.Queries.Providers;

public class BaseDataQualityQueriesProvider : IDataQualityQueriesProvider
{
    protected readonly IQueryBuilderHelpers queryBuilderHelpers;

    public BaseDataQualityQueriesProvider(IQueryBuilderHelpers queryBuilderHelpers)
    {
        this.queryBuilderHelpers = queryBuilderHelpers;
    }

    public string GetCountAllQuery(string selectAllQuery)
    {
        // Wrapping the select in a derived table lets any select, however complex, be counted the
        // same way.
        return $@"SELECT COUNT(*)
FROM (
    {selectAllQuery}
) test2";
    }

    public string GetNumberOfAllRowsQuery(string tableName)
    {
        return $@"SELECT COUNT(*)
FROM {tableName}";
    }

    public string GetNumberOfTestedRowsQuery(string tableName, string ruleFilterCondition)
    {
        string query = $@"SELECT COUNT(*)
FROM {tableName}";

        if (!string.IsNullOrWhiteSpace(ruleFilterCondition))
        {
            query += $"{Environment.NewLine}WHERE {ruleFilterCondition}";
        }

        return query;
    }

    public string GetNullRowsQuery(string tableName, string columnName)
    {
        return $@"SELECT COUNT(*)
FROM {tableName}
WHERE {columnName} IS NULL";
    }

    public virtual string GetFailedRowsQuery(string selectAllQuery, string failedRowsColumns, string columnsForFailedRowsSorting, int? failedRowsLimit)
    {
        string query = $@"SELECT {failedRowsColumns}
FROM (
    {selectAllQuery}
) test2";

        if (!string.IsNullOrWhiteSpace(columnsForFailedRowsSorting))
        {
            query += $"{Environment.NewLine}ORDER BY {columnsForFailedRowsSorting}";
        }

        // Comparing a nullable int with > yields false for null, so a null, zero or negative limit
        // adds no limit clause.
        if (failedRowsLimit > 0)
        {
            query += $"{Environment.NewLine}{queryBuilderHelpers.GetMaxResultsQueryPart(failedRowsLimit)}";
        }

        return query;
    }
}
