// ReSharper disable InconsistentNaming

namespace Parsers.Domain.Statements;

/// <summary>
/// Holds a parsed trigger definition with its source position and text; all three values are fixed
/// once constructed.
/// </summary>
public class CreateTrigger : IStatement
{
    public Trigger Trigger { get; }
    public Position Position { get; }
    public string Body { get; }

    public CreateTrigger(Trigger trigger, Position position, string body)
    {
        Trigger = trigger;
        Position = position;
        Body = body;
    }
}
