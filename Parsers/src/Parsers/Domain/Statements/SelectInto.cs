/*
 * Records a SELECT ... INTO statement as the query plus the tables it writes into. The
 * single-table constructor wraps its target in a one-element list, so IntoCollection has the same
 * shape either way.
 */
using System.Collections.Generic;

namespace Parsers.Domain.Statements;

public class SelectInto : IStatement
{
    public Query Query { get; internal set; }
    public IReadOnlyCollection<Table> IntoCollection { get; internal set; }
    public Position Position { get; internal set; }
    public string Body { get; internal set; }

    internal SelectInto(Table selectIntoTable, Query query, Position position, string body)
    {
        IntoCollection = new List<Table> { selectIntoTable };
        Query = query;
        Position = position;
        Body = body;
    }

    internal SelectInto(IReadOnlyCollection<Table> intoCollection, Query query, Position position, string body)
    {
        IntoCollection = intoCollection;
        Query = query;
        Position = position;
        Body = body;
    }

    public override string ToString() => $"SELECT INTO ; {Position}";
}
