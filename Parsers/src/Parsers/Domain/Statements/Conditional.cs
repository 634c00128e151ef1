/*
 * Represents a parsed conditional block as its source position, its full text and the alternatives
 * found inside it.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Parsers.Extensions;

namespace Parsers.Domain.Statements;

public class Conditional : IStatement
{
    public Position Position { get; internal init; }
    public string Body { get; internal init; }
    public IReadOnlyCollection<Alternative> Alternatives { get; internal init; }

    /// <summary>
    /// Position and body are taken from the parser rule context through the project's extension
    /// methods.
    /// </summary>
    internal Conditional(ParserRuleContext context, IReadOnlyCollection<Alternative> alternatives)
    {
        Position = context.GetPosition();
        Body = context.GetFullText();
        Alternatives = alternatives;
    }

    /// <summary>
    /// Used when the position and text are already known. The alternatives are stored as given,
    /// with no null check.
    /// </summary>
    internal Conditional(Position position, string body, IReadOnlyCollection<Alternative> alternatives)
    {
        Position = position;
        Body = body;
        Alternatives = alternatives;
    }

    public override string ToString() => $"CONDITIONAL {Position}";
}
