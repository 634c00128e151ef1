/*
 * Records an INSERT fed by a query. When the query defines CTEs, the constructor keeps them. If
 * the target name is one of those CTEs, it points InsertedTable at the single table behind it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Parsers.Domain.Statements;

public class InsertInto : IStatement
{
    public Dictionary<string, Query> CTE { get; internal set; }

    public Table InsertedTable { get; internal set; }
    public ICollection<Column> Columns { get; internal set; }
    public Query Query { get; internal set; }
    public Output Output { get; internal set; }
    public Position Position { get; internal init; }
    public string Body { get; internal set; }

    internal InsertInto(Table insertedTable, ICollection<Column> columns, Query query, Output output, Position position, string body)
    {
        InsertedTable = insertedTable;
        Columns = columns;
        Query = query;
        Output = output;
        Position = position;
        Body = body;
    
        // Query must not be null here. Without CTEs the constructor returns early and CTE stays
        // null.
        if (Query.CTEs.Count <= 0) return;
    
        CTE = Query.CTEs;
        if (TryGetInsertObjectFromCTE(out var insertTable)) InsertedTable = insertTable;

    }

    public override string ToString() => $"INSERT INTO {InsertedTable} ; {Position}";

    /// <summary>
    /// Example: when CTE x reads only table t, INSERT INTO x resolves to t. If x reads two tables,
    /// or no CTE is named x, the target is left unchanged and false is returned.
    /// </summary>
    private bool TryGetInsertObjectFromCTE(out Table insertTable)
    {
        insertTable = null;
        if (CTE is null || CTE.Count == 0) return false;
        if (!CTE.ContainsKey(InsertedTable.Identifier.Name)) return false;
        if (CTE[InsertedTable.Identifier.Name].Tables.Count != 1) return false;

        insertTable = CTE[InsertedTable.Identifier.Name].Tables[0];
        return true;
    }
}
