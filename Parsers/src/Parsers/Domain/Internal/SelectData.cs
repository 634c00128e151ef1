/*
 * Collects the columns, tables, derived tables and joins of one SELECT and, through AssignData,
 * links each column to the object it reads from. Tables is reassigned during that step, so it
 * alone is not readonly.
 */
using System.Collections.Generic;
using Parsers.Extensions;
using Parsers.Domain.Statements;
using System.Linq;

namespace Parsers.Domain.Internal;

internal class SelectData
{
    internal readonly List<Column> Columns;
    internal List<Table> Tables;
    internal readonly List<DerivedTable> DerivedTables;
    internal readonly List<Join> Joins;

    public SelectData(List<Column> columns, List<Table> tables, List<DerivedTable> derivedTables, List<Join> joins)
    {
        Columns = columns;
        Tables = tables ?? new List<Table>();
        DerivedTables = derivedTables ?? new List<DerivedTable>();
        Joins = joins ?? new List<Join>();
    }

    /// <summary>
    /// Order matters here. Derived tables are matched first, and CTEs are looked up against the
    /// original Tables list. Only then is Tables replaced, before the remaining tables are
    /// assigned.
    /// </summary>
    internal void AssignData(Dictionary<string, Query> cteData)
    {
        // A null CTE map is treated as an empty one.
        if (cteData == null) cteData = new Dictionary<string, Query>(0);
        var assigned = Columns.AssignDerivedTables(DerivedTables);
        var cteUsedInThisQuery = cteData?.GetOnlyUsedCTEs(Tables, assigned)?.ToList();
        assigned.AssignCTE(cteUsedInThisQuery);
        Tables = Tables.GetTablesWithoutCTEs(cteData);
        assigned.AssignTables(Tables);
    }
}
