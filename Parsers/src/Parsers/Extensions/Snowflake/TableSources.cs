/*
 * Extracts derived tables keyed by alias, named tables and joins from a Snowflake FROM clause.
 * Derived and named tables both come from the object references returned by GetEveryChildExcept: a
 * reference with a subquery gives a derived table, and one with an object name gives a named
 * table. Joins come from the join clauses of each table source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake;

internal static class TableSources
{
    internal static Dictionary<string, Query> GetDerivedTables(this SnowflakeParser.Table_sourcesContext? context,
        Dictionary<string, Query>? cteData)
    {
        if (context is null)
        {
            return new Dictionary<string, Query>();
        }

        context.ThrowIfAboveCallStackCap();

        var derivedTableContexts = context
            .GetEveryChildExcept<SnowflakeParser.Object_refContext, SnowflakeParser.SubqueryContext>() ??
                                   Array.Empty<SnowflakeParser.Object_refContext>();

        // References without a subquery are skipped, so the capacity is only an upper bound.
        var tables = new Dictionary<string, Query>(derivedTableContexts.Count);
        foreach (var item in derivedTableContexts)
        {
            var (alias, query) = item.GetDerivedTable(cteData);
            if (query is null)
            {
                continue;
            }

            // Missing aliases all come back as empty strings, so a key already present is adjusted
            // before Add, which would otherwise throw on the duplicate.
            tables.ChangeNameIfAlreadyExists(ref alias);
            tables.Add(alias, query);
        }

        return tables;
    }


    /// <summary>
    /// Lazy; a null context or a reference without an object name contributes nothing.
    /// </summary>
    internal static IEnumerable<Table> GetTables(this SnowflakeParser.Table_sourcesContext context)
    {
        if (context is null)
        {
            yield break;
        }

        var objectRefContexts = context
            .GetEveryChildExcept<SnowflakeParser.Object_refContext, SnowflakeParser.SubqueryContext>() ??
                                Array.Empty<SnowflakeParser.Object_refContext>();

        foreach (var item in objectRefContexts)
        {
            var table = item.GetTable();
            if (table is null)
            {
                continue;
            }

            yield return table;
        }
    }

    /// <summary>
    /// Join clauses are flattened across all table sources in order; sources without joins add
    /// none, and null GetJoin results are skipped.
    /// </summary>
    internal static IEnumerable<Join> GetJoins(this SnowflakeParser.Table_sourcesContext context)
    {
        if (context is null)
        {
            yield break;
        }

        var joins = context.table_source()
            ?.SelectMany(c => c.table_source_item_joined()?.join_clause() ??
                              Array.Empty<SnowflakeParser.Join_clauseContext>());

        if (joins is null)
        {
            yield break;
        }

        foreach (var item in joins)
        {
            var join = item.GetJoin();
            if (join is null)
            {
                continue;
            }

            yield return join;
        }
    }
}
