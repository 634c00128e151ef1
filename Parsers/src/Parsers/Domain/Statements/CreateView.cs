/*
 * Holds a parsed view definition with its position and text; View, unlike the others, can be
 * reassigned.
 */
namespace Parsers.Domain.Statements;

public class CreateView : IStatement
{
    public Position Position { get; }
    public string Body { get; }
    public View View { get; set; }

    public CreateView(View view, Position position, string body)
    {
        View = view;
        Position = position;
        Body = body;
    }
}
