/*
 * Splits a FROM clause into plain tables, derived tables built with the help of cteData, and
 * joins, then links each join to the source it names. When mergeTables is set, the derived tables
 * are appended to the table list and an empty derived list is returned.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class FromClause
{
    internal static (List<Table> tableSources, List<DerivedTable> derivedTables, List<Join> joins) GetFromData(
        this PlSqlParser.From_clauseContext? context, Dictionary<string, Query> cteData, bool mergeTables = false)
    {
        var tablesSourcesCollection =
            context?.GetEveryChildExcept<PlSqlParser.Table_ref_auxContext, PlSqlParser.Dml_table_expression_clauseContext,
                PlSqlParser.Subquery_operation_partContext>() ?? ([]);

        var joinCollection = context?.GetEveryChildExcept<PlSqlParser.Join_clauseContext, PlSqlParser.Join_clauseContext>();

        var derivedTables = TableRefAux.GetDerivedTables(tablesSourcesCollection, cteData);
        var tables = TableRefAux.GetTables(tablesSourcesCollection);

        var joins = JoinClause.GetJoins(joinCollection).ToList();
        // Joins are matched against both tables and derived tables before any merge, so the merge
        // flag does not change how joins are linked.
        joins.AssignTablesToSources(tables, DerivedTable.ToList(derivedTables));

        if (mergeTables)
        {
            tables.AddRange(DerivedTable.ToList(derivedTables));
            return (tables, [], joins);
        }

        return (tables, DerivedTable.ToList(derivedTables), joins);
    }
}
