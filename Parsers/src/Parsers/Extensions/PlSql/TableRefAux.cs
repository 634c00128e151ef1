/*
 * Extracts tables from table reference nodes in two forms: named tables with their alias, and
 * derived tables (subqueries in FROM) as Queries keyed by alias. Named lookups skip nested selects
 * and table references, so only the node's own table is read. GetProperTable tries the named form
 * first and falls back to a DerivedTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.PlSql;

internal static class TableRefAux
{
    /// <summary>
    /// Keeps only nodes that resolve to a named table; subquery references are dropped here.
    /// </summary>
    internal static List<Table> GetTables(this IList<PlSqlParser.Table_ref_auxContext> contexts)
    {
        if (contexts == null)
            return new List<Table>(0);

        var tables = new List<Table>(contexts.Count);

        foreach (var contextTable in contexts.Select(context => context.GetTable()))
            if (contextTable != null)
                tables.Add(contextTable);
        
        return tables;
    }

    /// <summary>
    /// Parses each FROM-clause subquery with the current CTE map, so it can refer to CTEs defined
    /// above, and keys it by alias.
    /// </summary>
    internal static Dictionary<string, Query> GetDerivedTables(this IList<PlSqlParser.Table_ref_auxContext> contextCollection, Dictionary<string, Query> cteData)
    {
        if (contextCollection == null)
            return new Dictionary<string, Query>();
        
        CallStackHelper.ThrowIfAboveCallStackCap(contextCollection.FirstOrDefault());
        
        var tables = new Dictionary<string, Query>(contextCollection.Count);

        foreach (var table in contextCollection)
        {
            var selectStatement = table
                .GetFirstDescendantExcept<PlSqlParser.Select_statementContext, PlSqlParser.Table_refContext>()?
                .GetStatement(cteData) as Query;

            if (selectStatement == null)
                continue;
            
            // A missing alias becomes an empty string; ChangeNameIfAlreadyExists renames
            // duplicates, since Dictionary.Add throws on a repeated key.
            var alias = table.alias_id()?.identifier()?.GetText().RemoveWrapping() ?? string.Empty;

            tables.ChangeNameIfAlreadyExists(ref alias);
            tables.Add(alias, selectStatement);
        }
            
        return tables;
    }

    private static Table GetTable(this PlSqlParser.Table_ref_auxContext context)
    {
        var baseTable = context
            .GetFirstDescendantExcept<PlSqlParser.Tableview_nameContext, PlSqlParser.Select_statementContext, PlSqlParser.Table_refContext>()?
            .GetTable();

        if (baseTable == null)
            return null;
        
        // The alias overwrites whatever GetTable set and is null when none is written.
        baseTable.Alias = context.alias_id()?.identifier()?.GetText().RemoveWrapping();

        return baseTable;
    }

    /// <summary>
    /// Unlike GetDerivedTables, the subquery is parsed without the CTE map, and a missing alias
    /// becomes an empty string.
    /// </summary>
    private static DerivedTable GetDerivedTable(this PlSqlParser.Table_ref_auxContext context)
    {
        var select = context
            .GetFirstDescendantExcept<PlSqlParser.Select_statementContext, PlSqlParser.Table_refContext>()?
            .GetStatement() as Query;
        
        if (select == null)
            return null;

        var alias = context
            .alias_id()?
            .identifier()?
            .GetText()
            .RemoveWrapping() ?? String.Empty;

        return new DerivedTable(alias, select);
    }

    internal static Table GetProperTable(this PlSqlParser.Table_ref_auxContext context)
        => context.GetTable() ?? (Table) context.GetDerivedTable();
}
