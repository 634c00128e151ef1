/*
 * Implements ANTLR's parser error listener interface with empty methods, so a subclass overrides
 * only the callbacks it needs and the others ignore their events. StripExpectingAlternatives helps
 * such subclasses trim ANTLR's list of expected tokens from an error message.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Dfa;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Sharpen;
using System.IO;
using System.Text.RegularExpressions;

#nullable enable

namespace Parsers.Error;

public class BaseErrorListener : IParserErrorListener
{
    public virtual void SyntaxError([NotNull] IRecognizer recognizer, [Nullable] IToken? offendingSymbol, int line, int charPositionInLine, [NotNull] string msg, [Nullable] RecognitionException? e) { }

    public virtual void ReportAmbiguity([NotNull] Parser recognizer, [NotNull] DFA dfa, int startIndex, int stopIndex, bool exact, [Nullable] BitSet? ambigAlts, [NotNull] Antlr4.Runtime.Atn.ATNConfigSet configs) { }

    public virtual void ReportAttemptingFullContext([NotNull] Parser recognizer, [NotNull] DFA dfa, int startIndex, int stopIndex, [Nullable] BitSet? conflictingAlts, [NotNull] Antlr4.Runtime.Atn.SimulatorState conflictState) { }

    public virtual void ReportContextSensitivity([NotNull] Parser recognizer, [NotNull] DFA dfa, int startIndex, int stopIndex, int prediction, [NotNull] Antlr4.Runtime.Atn.SimulatorState acceptState) { }

    public virtual void SyntaxError(TextWriter output, IRecognizer recognizer, IToken? offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e) { }

    /// <summary>
    /// Removes a trailing "expecting {...}" part together with the whitespace before it. Example:
    /// "mismatched input 'x' expecting {';', 'FROM'}" becomes "mismatched input 'x'". A message
    /// without that suffix is returned unchanged.
    /// </summary>
    protected string StripExpectingAlternatives(string msg) => Regex.Replace(msg, @"\s*expecting {.*}$", string.Empty);
}
