/*
 * Records an UPDATE as its CTEs, updated tables, column assignments, optional OUTPUT and source
 * span. The constructor wraps the assignment list in an UpdateColumns collection.
 */
using System.Collections.Generic;
using System.Linq;

namespace Parsers.Domain.Statements;

public class Update : IStatement
{
    public Dictionary<string, Query> CTE { get; internal set; }
    public IList<Table> UpdatedTables { get; internal set; }
    public UpdateColumns<Column> UpdatedColumns { get; internal set; }
    public Position Position { get; internal set; }
    public string Body { get; internal set; }
    public Output Output { get; internal set; }

    public Update(Dictionary<string, Query> cte, IList<Table> updatedTables, List<UpdateColumn<Column, Column>> updatedColumns, Output output,
        Position position, string body)
    {
        CTE = cte;
        UpdatedTables = updatedTables;
        UpdatedColumns = new UpdateColumns<Column>(updatedColumns);
        Output = output;
        Position = position;
        Body = body;
    }

    public override string ToString()
    {
        // Example: tables a and b print as "UPDATE a, b ; " followed by the position, and one
        // table prints alone. An empty list prints nothing between UPDATE and the separator.
        if (UpdatedTables.Count > 1) return $"UPDATE {string.Join(", ", UpdatedTables)} ; {Position}";
        return $"UPDATE {UpdatedTables.FirstOrDefault()} ; {Position}";
    }
}
