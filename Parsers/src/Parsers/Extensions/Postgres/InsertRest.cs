/*
 * Chooses the insert statement model from the parsed insert body: a VALUES list, a SELECT, or
 * DEFAULT VALUES.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres;

internal static class InsertRest
{
    /// <summary>
    /// Overload for plain inserts, passing a null merge source to the full version.
    /// </summary>
    internal static IStatement GetInsertData(
        this PostgreSQLParser.Insert_restContext context,
        Table targetTable,
        List<Column> definedColumns,
        Dictionary<string, Query> cteData,
        Output output,
        Position position,
        string body)
    => GetInsertData(context, targetTable, null, definedColumns, cteData, output, position, body);

    internal static IStatement GetInsertData(
        this PostgreSQLParser.Insert_restContext context,
        Table targetTable,
        Source mergeSource,
        List<Column> definedColumns,
        Dictionary<string, Query> cteData,
        Output output,
        Position position,
        string body)
    {
        // VALUES builds rows using the merge source, and SELECT resolves its query against the CTE
        // data; DEFAULT VALUES keeps only a single DEFAULT reference column and drops the defined
        // columns, CTE data and output. Any other body shape returns null.
        return context switch
        {
            PostgreSQLParser.ValuesContext values
                => new InsertIntoValues(targetTable, definedColumns, values.values_clause()?.GetValues(mergeSource), output, position, body),

            PostgreSQLParser.SelectContext select
                => new InsertInto(targetTable, definedColumns, select.selectstmt()?.GetQuery(cteData), output, position, body),

            PostgreSQLParser.DefaultContext => new InsertIntoValues(targetTable, Column.NewReference("DEFAULT"), position, body),

            _ => null,
        };
    }
}
