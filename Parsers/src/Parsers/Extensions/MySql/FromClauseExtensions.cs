/*
 * Pulls the parts of a MySQL FROM clause out of the parse tree: plain tables, joins, and derived
 * tables built from subqueries and keyed by alias. Derived tables can be given a map of CTE
 * queries, which is then applied to their result columns.
 */
using System.Diagnostics.CodeAnalysis;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

[ExcludeFromCodeCoverage]
internal static class FromClauseExtensions
{
    /// <summary>
    /// A null anywhere along tableSources, tableSource and its tables yields an empty list instead
    /// of null.
    /// </summary>
    internal static List<Table> GetTables(this MySqlParser.FromClauseContext context) =>
        context.tableSources()?.tableSource()?.GetTables()?.ToList() ?? [];

    internal static Dictionary<string, Query> GetDerivedTablesData(this MySqlParser.FromClauseContext context,
        Dictionary<string, Query>? cteQueries = null)
    {
        var subQueries = context.GetEveryChildExcept<MySqlParser.SubqueryTableItemContext,
            MySqlParser.SelectStatementContext>();

        // Returns null, not an empty dictionary, when no subquery table item is found.
        if (subQueries == null || subQueries.Count == 0) return null;

        var subQueriesDict = new Dictionary<string, Query>(subQueries.Count);

        foreach (var subQuery in subQueries)
        {
            var (name, query) = subQuery.GetDerivedTable(cteQueries);
            // The name is passed by ref so that a repeated alias, including two empty ones, can be
            // renamed first; otherwise Add would throw on the duplicate key.
            subQueriesDict.ChangeNameIfAlreadyExists(ref name);
            subQueriesDict.Add(name, query);
        }

        return subQueriesDict;
    }

    internal static (string Name, Query Query) GetDerivedTable(this MySqlParser.SubqueryTableItemContext ctx,
        Dictionary<string, Query> cteQueries)
    {
        var query = ctx.selectStatement()?.GetQuery();
        if (query == null) return (null, null);
        var name = ctx.alias?.GetText().RemoveWrapping() ?? string.Empty;
        if (cteQueries != null) query.ResultColumns.AssignCTE(cteQueries);
        return (name, query);
    }

    /// <summary>
    /// Flattens the join parts of every table source in order and drops those whose GetJoin is
    /// null; a null context gives an empty sequence.
    /// </summary>
    internal static IEnumerable<Join> GetJoins(this MySqlParser.FromClauseContext context) =>
        from c in context?.tableSources()?.tableSource() ?? []
        where c.joinPart() != null
        from joinPart in c.joinPart()
        let @join = joinPart.GetJoin()
        where @join != null
        select @join;
}
