using Antlr4.Runtime;
using System.IO;

#nullable enable

namespace Parsers.Error;

/// <summary>
/// Parser error listener that hands every syntax error to ErrorFound instead of printing it.
/// </summary>
public class SyntaxErrorListener : BaseErrorListener
{
    public Action<SyntaxError>? ErrorFound { get; set; }

    public override void SyntaxError(TextWriter output, IRecognizer recognizer, IToken? offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
    {
        ErrorFound?.Invoke(new SyntaxError(offendingSymbol, line, charPositionInLine, StripExpectingAlternatives(msg), e));
    }
}
