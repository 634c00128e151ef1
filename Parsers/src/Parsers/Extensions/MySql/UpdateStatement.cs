/*
 * Builds an Update model from a MySQL UPDATE statement. GetUpdate gathers CTEs, derived tables and
 * updated tables into one lookup list for resolving the SET columns. Only the updated tables,
 * minus any that share a CTE name, are stored as targets. GetTables copies each matching table's
 * alias onto its CTE before removing it, so a CTE updated under an alias is still found through
 * cteData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

internal static class UpdateStatement
{
    internal static Update GetUpdate(this MySqlParser.UpdateStatementContext context)
    {
        if (context == null)
        {
            return null;
        }

        // GetCTEData yields null when there is no CTE list, so the empty dictionary keeps later
        // steps working.
        var ctes = context.withStatement()?.GetCTEData() ?? new Dictionary<string, Query>(0);
        var cteData = Cte.ToEnumerableCte(ctes).ToList();
        var updatedTables = context.GetTables(cteData);
        var tables = new List<Table>();
        
        // Order is CTEs, derived tables, then updated tables; this list serves only to resolve
        // column references, and derived tables are not passed to Update.
        tables.AddRangeIfNotNull(cteData);
        tables.AddRangeIfNotNull(context.GetDerivedTables(ctes));
        tables.AddRangeIfNotNull(updatedTables);
        
        var columns = context.updatedElement().GetColumns(tables);

        return new Update(ctes, updatedTables, columns.ToList(), output: null,
            position: context.GetPosition(), body: context.GetFullText());
    }

    private static List<DerivedTable> GetDerivedTables(this MySqlParser.UpdateStatementContext context, Dictionary<string, Query> ctes)
    {
        var data = context.tableSources()?.tableSource()?.GetDerivedTables(ctes) ?? Enumerable.Empty<DerivedTable>();
        return data.ToList();
    }

    private static List<Table> GetTables(this MySqlParser.UpdateStatementContext context, List<Cte> cteData)
    {
        List<Table> tables = RetrieveTables(context);
        SetCteAliases(cteData, tables);
        
        return RemoveCtesFromTables(cteData, tables);
    }

    private static List<Table> RetrieveTables(MySqlParser.UpdateStatementContext context)
    {
        // The single-table form takes its alias from uid with wrapping removed; otherwise every
        // table source is read.
        if (context.tableName() != null)
        {
            // Case where the update has only one table
            Table table = Table.New(context.tableName().GetName(), context.uid()?.GetText()?.RemoveWrapping(), context.tableName().GetSchema());
            return new List<Table>(1) { table };
        }

        return context.tableSources().tableSource().GetTables().ToList();
    }

    private static void SetCteAliases(IList<Cte> cteData, IList<Table> tables)
    {
        foreach (var definedTable in tables)
        {
            // Names are compared case-sensitively; if several tables share a CTE's name, the last
            // one's alias is kept.
            var currentCte = cteData.FirstOrDefault(
                cte => cte.Identifier.Name.Equals(definedTable.Identifier.Name)
            );
            if (currentCte != null)
            {
                currentCte.Alias = definedTable.Alias;
            }
        }
    }

    private static List<Table> RemoveCtesFromTables(List<Cte> cteData, List<Table> tables)
    {
        var listWithCorrectData = new List<Table>();
        
        foreach (var definedTable in tables)
        {
            // Same case-sensitive comparison as SetCteAliases, so a table is dropped exactly when
            // its alias could have been copied.
            var wasFound = cteData
                .Any(cte => cte.Identifier.Name.Equals(definedTable.Identifier.Name));
           
            if (!wasFound)
            {
                listWithCorrectData.Add(definedTable);
            }
        }

        return listWithCorrectData;
    }

    internal static IEnumerable<UpdateColumn<Column, Column>> GetColumns(this MySqlParser.UpdatedElementContext[] context, 
        List<Table> tableSources, Table insertTable = null)
    {
        foreach (var updatedElement in context)
        {
            var column = updatedElement.fullColumnName().GetColumn();
            var value = updatedElement.expression().GetColumn();

            // The sequence is lazy: each SET element is parsed and resolved only when enumerated,
            // which GetUpdate forces with ToList. With an insertTable, the three-argument overload
            // runs with null as its last argument.
            yield return insertTable == null
                ? (column, value).AssignColumnsReferences(tableSources)
                : (column, value).AssignColumnsReferences(tableSources, insertTable, null);
        }
    }
}
