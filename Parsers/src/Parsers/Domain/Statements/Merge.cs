/*
 * Records a MERGE statement: the target table, the source, the statements parsed from its match
 * clauses, an optional OUTPUT, and the position and text. All of them are set once in the
 * constructor.
 */
using System.Collections.Generic;

namespace Parsers.Domain.Statements;

public class Merge : IStatement
{
    public Merge(Table target, Source source, IList<IStatement> matchStatements, Output output, Position position, string body)
    {
        Position = position;
        Body = body;

        Target = target;
        Source = source;
        MatchStatements = matchStatements;
        Output = output;
    }

    public Position Position { get; }
    public string Body { get; }
    public Table Target { get; }
    public Source Source { get; }
    public IList<IStatement> MatchStatements { get; }
    public Output Output { get; }
    public override string ToString() => $"MERGE INTO {Target} ; {Position}";
}
