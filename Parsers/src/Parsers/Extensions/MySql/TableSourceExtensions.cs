/*
 * Collects the tables and subqueries named in a MySQL FROM clause. GetTables walks parenthesized
 * sources recursively and adds the plain tables of each source and its joins. GetDerivedTables
 * lazily yields one DerivedTable per subquery found, parsed with the CTEs in scope.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.MySql;

internal static class TableSourceExtensions
{
    internal static IEnumerable<Table> GetTables(this MySqlParser.TableSourceContext[] contexts)
    {
        // Depth is checked against the first source before any recursion into nested sources.
        CallStackHelper.ThrowIfAboveCallStackCap(contexts?.FirstOrDefault());

        if (contexts is null)
            return Enumerable.Empty<Table>();

        var tables = new List<Table>(contexts.Length);

        foreach (var context in contexts)
        {
            // Tables of a parenthesized group come from the recursive call. Subquery items are not
            // atom table items, so they add no table here.
            var subsource_tables = context?.tableSourceItem()?.tableSources()?.tableSource()?.GetTables();
            tables.AddRangeIfNotNull(subsource_tables);

            var table = context?.tableSourceItem()?.atomTableItem()?.GetTable();
            tables.AddIfNotNull(table);

            if (context.joinPart() is { } joinParts)
            {
                foreach (var joinPart in joinParts)
                {
                    var joinTable = joinPart.tableSourceItem()?.atomTableItem()?.GetTable();
                    tables.AddIfNotNull(joinTable);
                }
            }
        }

        return tables;
    }

    internal static IEnumerable<DerivedTable> GetDerivedTables(this MySqlParser.TableSourceContext[] contexts, Dictionary<string, Query> ctes)
    {
        foreach (var context in contexts)
        {
            // The first subquery found under the source item and under each joined item is taken.
            var items = new[] { context.tableSourceItem() }
                .Concat(context.joinPart()?.Select(joinPart => joinPart.tableSourceItem())
                        ?? Enumerable.Empty<MySqlParser.TableSourceItemContext>());

            foreach (var item in items)
            {
                if (item is not null
                    && item.GetFirstDescendant<MySqlParser.SubqueryTableItemContext>() is { } elem
                    && elem.selectStatement()?.GetQuery(ctes) is { } query)
                {
                    // A subquery without an alias gets an empty alias. Iteration is deferred, so
                    // the parsing runs again on each enumeration.
                    var alias = elem.alias?.GetText()?.RemoveWrapping() ?? string.Empty;

                    yield return new DerivedTable(alias, query);
                }
            }
        }
    }
}
