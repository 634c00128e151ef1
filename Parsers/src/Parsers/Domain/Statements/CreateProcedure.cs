/*
 * Holds a parsed procedure definition with its position and text; only Procedure can be replaced
 * after construction.
 */
namespace Parsers.Domain.Statements;

public class CreateProcedure : IStatement
{
    public Procedure Procedure { get; set; }
    public Position Position { get; }
    public string Body { get; }

    public CreateProcedure(Procedure procedure, Position position, string body)
    {
        Procedure = procedure;
        Position = position;
        Body = body;
    }
}
