/*
 * Records an INSERT with literal values: the target table, an optional column list, the rows and
 * an optional OUTPUT clause. Each constructor chains to the private one. That one sets the table,
 * position and body and starts Columns as an empty array.
 */
using System;
using System.Collections.Generic;

namespace Parsers.Domain.Statements;

public class InsertIntoValues : IStatement
{
    public Position Position { get; internal init; }
    public string Body { get; internal init; }
    public Table InsertingTable { get; internal init; }
    public ICollection<Column> Columns { get; internal init; }
    public Output Output { get; internal init; }
    public InsertedValues<Column> Values { get; internal init; } = new();

    private InsertIntoValues(Table insertingTable, Position position, string body)
    {
        InsertingTable = insertingTable;
        Position = position;
        Body = body;
        Columns = Array.Empty<Column>();
    }

    internal InsertIntoValues(Table insertingTable, ICollection<Column> columns, InsertedValues<Column> values, Output output, Position position, string body) : this(insertingTable, position, body)
    {
        // A missing column list keeps the empty array, so Columns is empty rather than null when
        // no columns were listed.
        Columns = columns ?? Columns;

        Values = values;
        Output = output;
    }

    internal InsertIntoValues(Table insertingTable, Column defaultValue, Position position, string body) : this(insertingTable, position, body)
    {
        // For a default-values insert, the single value is wrapped into the values collection and
        // Columns stays empty.
        Values = new InsertedValues<Column>(defaultValue);
    }

    internal InsertIntoValues(Table insertingTable, ICollection<Column> columns, InsertRow<Column> values,
        Output output, Position position, string body) : this(insertingTable, position, body)
    {
        Columns = columns ?? Columns;

        // The single parsed row is wrapped into a values collection, matching the shape the other
        // constructors produce.
        Values = new InsertedValues<Column>(values);
        Output = output;
    }

    public override string ToString() => $"INSERT INTO VALUES {InsertingTable} ; {Position}";
}
