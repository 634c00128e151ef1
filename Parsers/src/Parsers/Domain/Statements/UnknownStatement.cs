/*
 * Keeps a statement that has no dedicated model, as its position, its text and a StatementType.
 * The type is either given directly or converted from a parse tree node. In the context
 * constructor, that node is the context's first child.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Parsers.Extensions;

namespace Parsers.Domain.Statements;

public class UnknownStatement : IStatement
{
    public Position Position { get; internal set; }
    public string Body { get; internal set; }
    public StatementType Type { get; internal set; }

    private UnknownStatement(Position position, string body)
    {
        Position = position;
        Body = body;
    }

    internal UnknownStatement(Position position, string body, IParseTree type) : this(position, body)
    {
        Type = type.ConvertToStatementType();
    }

    internal UnknownStatement(Position position, string body, StatementType type) : this(position, body)
    {
        Type = type;
    }

    internal UnknownStatement(ParserRuleContext context) : this(context.GetPosition(), context.GetFullText())
    {
        Type = context.GetChild(0).ConvertToStatementType();
    }

    public override string ToString() => $"{Type} ; {Position}";
}
