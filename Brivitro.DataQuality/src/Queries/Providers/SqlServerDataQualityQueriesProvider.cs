/*
 * Builds failed-rows SQL for SQL Server: an optional limit part goes right after SELECT, then the
 * columns drawn from the instance query wrapped as test2, then an optional ORDER BY.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System;

namespace Brivitro.DataQuality.Queries.Providers;

public class SqlServerDataQualityQueriesProvider : BaseDataQualityQueriesProvider
{
    public SqlServerDataQualityQueriesProvider(IQueryBuilderHelpers queryBuilderHelpers) : base(queryBuilderHelpers)
    { }

    public override string GetFailedRowsQuery(string selectAllQuery, string failedRowsColumns, string columnsForFailedRowsSorting, int? failedRowsLimit)
    {
        string query = "SELECT ";
        // A null or non-positive limit compares false, so no limit part is added. Example: a limit
        // of 50 puts the helper's limit text for 50 before the columns.
        if (failedRowsLimit > 0)
            query += $"{this.queryBuilderHelpers.GetMaxResultsQueryPart(failedRowsLimit)} ";
        query += $"{failedRowsColumns}" +
            $"\r\n            FROM (" +
            $"\r\n                {selectAllQuery}" +
            $"\r\n            ) test2";

        // Blank sort text leaves the query without an ORDER BY.
        if (!string.IsNullOrWhiteSpace(columnsForFailedRowsSorting))
            query += Environment.NewLine + "ORDER BY " + columnsForFailedRowsSorting;

        return query;
    }
}
