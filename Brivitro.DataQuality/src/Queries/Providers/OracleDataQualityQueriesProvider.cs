/*
 * Builds failed-rows SQL for Oracle by wrapping the rule instance query as a subquery, then adding
 * optional sorting and a row limit.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System;

namespace Brivitro.DataQuality.Queries.Providers;

public class OracleDataQualityQueriesProvider : BaseDataQualityQueriesProvider
{
    public OracleDataQualityQueriesProvider(IQueryBuilderHelpers queryBuilderHelpers) 
        : base(queryBuilderHelpers)
    { }

    public override string GetFailedRowsQuery(string selectAllQuery, string failedRowsColumns, string columnsForFailedRowsSorting, int? failedRowsLimit)
    {
        // The instance query becomes a derived table aliased test2, and only the failed-row
        // columns are selected from it.
        string query = $"SELECT {failedRowsColumns}" +
            $"\r\nFROM (" +
            $"\r\n    {selectAllQuery}" +
            $"\r\n) test2";

        if (!string.IsNullOrWhiteSpace(columnsForFailedRowsSorting))
            query += Environment.NewLine + "ORDER BY " + columnsForFailedRowsSorting;
        // The limit goes in an outer query's WHERE clause, after ordering, so it keeps the first
        // rows in sort order. A null or zero limit compares false and skips it.
        if (failedRowsLimit > 0)
            query = "SELECT * FROM (" + 
                $"\r\n{query}" +
                $"\r\n) WHERE {this.queryBuilderHelpers.GetMaxResultsQueryPart(failedRowsLimit)}";

        return query;
    }
}
