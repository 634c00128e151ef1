/*
 * Groups several literal-value inserts from one statement together with a query, a position and
 * the text. Query and Body can be reassigned after construction.
 */
using System.Collections.Generic;

namespace Parsers.Domain.Statements;

public class MultipleInsert : IStatement
{
    public IEnumerable<InsertIntoValues> Inserts { get; internal init; }
    public Query Query { get; internal set; }
    public Position Position { get; internal init; }
    public string Body { get; internal set; }

    public MultipleInsert(IEnumerable<InsertIntoValues> inserts, Query query, Position position, string body)
    {
        Inserts = inserts;
        Query = query;
        Position = position;
        Body = body;
    }

    public override string ToString() => $"MULTIPLE INSERT {Position}";
}
