/*
 * Records a table variable declaration and flags the given Table object itself as a variable.
 */
namespace Parsers.Domain.Statements;

public class DeclareTable : IStatement
{
    public Position Position { get; }
    public string Body { get; }
    public Table Table { get; }

    public DeclareTable(Table table, Position position, string body)
    {
        Position = position;
        Body = body;
        // With a null table, position and body are still set and Table stays null.
        if (table is null) return;

        table.IsVariable = true;
        Table = table;
    }

    public override string ToString() => $"DECLARE TABLE {Table.FullName} ; {Position}";

}
