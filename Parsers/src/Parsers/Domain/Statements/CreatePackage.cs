/*
 * Holds a parsed package definition, with the package stored as a Procedure alongside its source
 * position and text.
 */
namespace Parsers.Domain.Statements;

public class CreatePackage : IStatement
{
    public Procedure Package { get; }
    public Position Position { get; }
    public string Body { get; }

    public CreatePackage(Procedure package, Position position, string body)
    {
        Package = package;
        Body = body;
        Position = position;
    }

}
