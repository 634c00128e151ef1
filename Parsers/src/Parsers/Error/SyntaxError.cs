using Antlr4.Runtime;

#nullable enable

namespace Parsers.Error;

/// <summary>
/// A syntax error the parser reported: where it is, the token it stopped at and ANTLR's message.
/// </summary>
public class SyntaxError
{
    public IToken? OffendingSymbol { get; }
    public int Line { get; }
    public int CharPositionInLine { get; }
    public string Message { get; }
    public RecognitionException? Exception { get; }

    public SyntaxError(IToken? offendingSymbol, int line, int charPositionInLine, string message, RecognitionException? exception)
    {
        OffendingSymbol = offendingSymbol;
        Line = line;
        CharPositionInLine = charPositionInLine;
        Message = message;
        Exception = exception;
    }

    public override string ToString() => $"line {Line}:{CharPositionInLine} {Message}";
}
