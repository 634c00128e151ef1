/*
 * Represents a loop as its position, its text, an optional condition and the statements in its
 * body.
 */
using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Parsers.Extensions;

namespace Parsers.Domain.Statements;

public class Loop : IStatement
{
    public Position Position { get; internal init; }
    public string Body { get; internal init; }
    /// <summary>
    /// For WHILE loop only
    /// </summary>
    public string Condition { get; internal init; }
    public IEnumerable<IStatement> Statements { get; internal init; }

    /// <summary>
    /// Null statements become an empty array here. A null argument picks this overload, because an
    /// array type is more specific than IEnumerable.
    /// </summary>
    internal Loop(Position position, string body, string condition, params IStatement[] statements)
    {
        Position = position;
        Body = body;
        Condition = condition;
        Statements = statements ?? Array.Empty<IStatement>();
    }

    /// <summary>
    /// Stores the sequence as given, with no null check and no copy, so a lazy sequence is
    /// re-enumerated each time Statements is read.
    /// </summary>
    internal Loop(Position position, string body, string condition, IEnumerable<IStatement> statements)
    {
        Position = position;
        Body = body;
        Condition = condition;
        Statements = statements;
    }

    public override string ToString() => $"LOOP {Condition} ; {Position}";
}
