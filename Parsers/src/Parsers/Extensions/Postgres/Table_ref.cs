
/*
 * Pulls tables out of FROM-clause references: derived tables keyed by alias, joins, and the single
 * table a reference stands for. The methods recurse through join parts and nested references, and
 * GetDerivedTables, GetJoins and GetJoinedTable each check CallStackHelper on entry.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;
using Parsers.Helpers;

namespace Parsers.Extensions.Postgres;

internal static class Table_ref
{
    internal static Dictionary<string, Query> GetDerivedTables(this Table_refContext[]? contexts, Dictionary<string, Query>? cteData)
    {
        if(contexts is null)
            return new Dictionary<string, Query>();

        CallStackHelper.ThrowIfAboveCallStackCap(contexts.FirstOrDefault());

        var derivedTables = new Dictionary<string, Query>(contexts.Length);

        foreach (var context in contexts)
        {
            // Derived tables inside join parts are collected first by recursing on their table
            // refs, so those nested entries are merged before the reference's own derived table.
            var joinedTables = context.join_part()
                ?.Select(c => c.table_ref())
                .ToArray()
                .GetDerivedTables(cteData);

            derivedTables = derivedTables.MergeWith(joinedTables);

            var (derivedTableName, query) = context.GetDerivedTable(cteData);

            // References that are plain tables yield no query and add nothing.
            if(query is null)
                continue;

            // The alias may be renamed here so that Dictionary.Add, which throws on a duplicate
            // key, succeeds when two derived tables share an alias.
            derivedTables.ChangeNameIfAlreadyExists(ref derivedTableName);

            derivedTables.Add(derivedTableName!, query);
        }

        return derivedTables;
    }

    static (string? name, Query? query) GetDerivedTable(this Table_refContext context, Dictionary<string, Query>? cteData)
    {
        // Alias and query are read independently, so a derived table without an alias returns a
        // null name beside its query.
        var derivedTableAlias = context.select_as_derived_table()
            ?.opt_alias_clause()
            ?.alias_clause()
            ?.colid()
            ?.GetFullText();

        var query =
            context.select_as_derived_table()
            ?.select_with_parens()
            ?.select_no_parens()
            ?.select_clause()
            ?.GetQuery(cteData);

        return (derivedTableAlias, query);
    }

    internal static IEnumerable<Join>? GetJoins(this Table_refContext[] context)
    {
        // As this is an iterator, this check and the rest of the body run only when the result is
        // first enumerated, not at call time.
        CallStackHelper.ThrowIfAboveCallStackCap(context?.FirstOrDefault());

        IEnumerable<Join_partContext>? tableRefs = context?.Where(c => c.join_part() is not null)
            .SelectMany(c => c.join_part()!);

        if (tableRefs is null)
            yield break;

        foreach (Join_partContext tableRef in tableRefs)
        {
            Join? result = tableRef?.GetJoin();

            if (result is null)
                continue;

            yield return result;
        }
    }

    internal static Table? GetJoinedTable(this Table_refContext context)
    {
        CallStackHelper.ThrowIfAboveCallStackCap(context);

        if (context.table_instance() is not null)
        {
            return context.table_instance().GetTable();
        }

        if (context.select_as_derived_table() is not null)
        {
            var (alias, query) = context.GetDerivedTable(null);

            if(query is null)
                return null;

            // A missing alias becomes an empty name; no CTE data is passed, so the derived query
            // is built without it.
            return new DerivedTable(alias ?? string.Empty, query);
        }

        // Otherwise the reference wraps another table_ref, which is resolved recursively; the
        // result is null when there is none.
        return context.table_ref()?.GetJoinedTable();
    }
}
