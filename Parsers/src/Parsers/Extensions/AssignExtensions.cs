/*
 * Extension methods that resolve which data source each column belongs to by handing columns and
 * candidate tables to one of two shared static assigners, AssignTables or AssignSubqueries. Single
 * columns are wrapped in one-element lists, and subqueries, derived tables and CTEs are turned
 * into a Table list before the call. CTE and derived-table data can arrive as name-to-Query
 * dictionaries, which become Cte or DerivedTable objects. One assigner instance of each kind is
 * held statically and shared by every call.
 */
using Parsers.Assignment;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions;

internal static class AssignExtensions
{
    private static readonly AssignTables Assignee = new();
    private static readonly AssignSubqueries AssigneeSub = new();
    internal static List<Column> AssignSubquery(this Column column, Subquery subquery)
    {
        // The single column is wrapped so it can use the list-based Assign, and the subquery is
        // the only candidate source.
        var cols = new List<Column>(1) {column};
        return AssigneeSub.Assign(cols, new List<Table>(1) {subquery});
    }
    internal static List<Column> AssignDerivedTables(this ICollection<Column> columns, ICollection<DerivedTable> derivedTables)
    {
        return AssigneeSub.Assign(columns, derivedTables.Cast<Table>().ToList());
    }

    internal static List<Column> AssignDerivedTables(this ICollection<Column> columns,
        Dictionary<string, Query>? derivedTables)
    {
        // A null column collection yields an empty list, and null derived tables return the
        // columns copied into a new list with no assignment.
        if (columns == null)
        {
            return new List<Column>();
        }
        if (derivedTables == null)
        {
            return columns.ToList();
        }
        var tables = new List<Table>(derivedTables.Count);
        // Each dictionary entry becomes a DerivedTable built from its key and its query.
        tables.AddRange(derivedTables.Select(dt => new DerivedTable(dt.Key, dt.Value)));
        
        return AssigneeSub.Assign(columns, tables);
    }
    
    internal static List<Column> AssignCTE(this ICollection<Column> columns, Dictionary<string, Query>? cteData)
    {
        if (cteData == null)
        {
            return columns.ToList();
        }
        var tables = new List<Table>(cteData.Count);
        tables.AddRange(cteData.Select(cte => new Cte(cte.Key, cte.Value)));
        return AssigneeSub.Assign(columns, tables);
    }

    internal static List<Column> AssignCTE(this ICollection<Column> columns, List<Table>? cteData)
    {
        if (cteData == null)
        {
            return columns.ToList();
        }
        return AssigneeSub.Assign(columns, cteData);
    }
    internal static void AssignCTE(this Column column, Dictionary<string, Query>? cteData, List<Table> tables)
    {
        var cols = new List<Column>(1) {column};
        var dataSources = ConcatDataSources(cteData, tables);
            
        // The list returned by Assign is discarded, so any result reaches callers only through
        // changes to the column itself.
        AssigneeSub.Assign(cols, dataSources);
    }
    
    /// <summary>
    /// Builds one source list with the CTEs first and then the given tables, so CTEs come before
    /// the other tables in the list.
    /// </summary>
    private static List<Table> ConcatDataSources(Dictionary<string, Query>? cteData, List<Table> tables)
    {
        // If ToEnumerableCte returns null, an empty CTE list is used, and only the given tables
        // are returned.
        var cte = Cte.ToEnumerableCte(cteData)?.ToList() ?? new List<Cte>(0);   
        var otherTablesAndCte = new List<Table>(cte.Count + tables.Count);
       
        foreach (var table in tables)
        {
            // Names match case-insensitively, so a table "Orders" aliased "o" sets the alias of
            // CTE "orders" to "o"; if several tables match one CTE, the last one's alias is kept.
            var statment = cte.FirstOrDefault(cte => cte.Identifier.Name.Equals(table.Identifier.Name, StringComparison.OrdinalIgnoreCase));
            if( statment != null) statment.Alias = table.Alias;
        }
        otherTablesAndCte.AddRange(cte);
        otherTablesAndCte.AddRange(tables);
        return otherTablesAndCte;
    }
    internal static  void AssignTables(this IEnumerable<Column> columns,params Table[] tables)
    {
        // Passes null where the three-argument single-column overload passes updatingTable.
        Assignee.Assign(columns, tables.ToList(),null);
    }
    internal static void AssignTables(this Column column, IEnumerable<Table> tables)
    {
        var columns = new List<Column>(1) {column};
        Assignee.Assign(columns, tables.ToList(),null);
    } 
    internal static void AssignTables(this Column column, IEnumerable<Table> tables, Table updatingTable)
    {
        var columns = new List<Column>(1) {column};
        Assignee.Assign(columns, tables.ToList(), updatingTable);
    }
    internal static void AssignTables(this IEnumerable<Column> columns, ICollection<Table> tables)
    {
        Assignee.Assign(columns, tables, null);
    }
}
