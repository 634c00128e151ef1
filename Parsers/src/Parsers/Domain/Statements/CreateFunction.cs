/*
 * Holds a parsed CREATE FUNCTION statement as the function, its source position and its text, all
 * fixed at construction.
 */
namespace Parsers.Domain.Statements;

public class CreateFunction : IStatement
{
    public Function Function { get; }
    public Position Position { get; }
    public string Body { get; }

    public CreateFunction(Function function, Position position, string body)
    {
        Function = function;
        Position = position;
        Body = body;
    }
}
