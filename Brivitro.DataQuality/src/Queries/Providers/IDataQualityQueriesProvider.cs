/*
 * Produces the SQL text for the row counts and row selections a rule run needs. Each method takes
 * table, column or query fragments and returns a query string.
 */
namespace Brivitro.DataQuality.Queries.Providers;
#nullable enable
public interface IDataQualityQueriesProvider
{
    string GetCountAllQuery(string selectAllQuery);

    string GetFailedRowsQuery(
        string selectAllQuery,
        string failedRowsColumns,
        string columnsForFailedRowsSorting,
        int? failedRowsLimit);

    string GetNullRowsQuery(string tableName, string columnName);

    string GetNumberOfAllRowsQuery(string tableName);

    /// <summary>
    /// Unlike GetNumberOfAllRowsQuery, this one also takes the rule's filter condition.
    /// </summary>
    string GetNumberOfTestedRowsQuery(string tableName, string ruleFilterCondition);
}
