/*
 * Records a DELETE statement by position and text, plus its OUTPUT clause when one was parsed;
 * otherwise Output is null.
 */
using Position = Parsers.Domain.Position;

namespace Parsers.Domain.Statements;

public class Delete : IStatement
{
    public Position Position { get; }
    public string Body { get; }
    public Output Output { get; }

    public Delete(Position position, string body, Output output = null)
    {
        Position = position;
        Body = body;
        Output = output;
    }

    public override string ToString() => $"DELETE ; {Position}";
}
