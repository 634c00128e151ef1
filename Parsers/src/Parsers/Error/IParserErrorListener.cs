using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Dfa;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Sharpen;

namespace Parsers.Error
{
    /// <summary>
    /// Adds the three full-context prediction callbacks on top of the standard syntax error
    /// callback, so one implementation can be attached to a parser to receive both syntax errors
    /// and prediction diagnostics.
    /// </summary>
    public interface IParserErrorListener : IAntlrErrorListener<IToken>
    {
        //
        // Summary:
        //     This method is called by the parser when a full-context prediction results in
        //     an ambiguity.
        //
        //
        // Parameters:
        //   recognizer:
        //     The parser.
        //
        //   dfa:
        //     The DFA that contains the current decision.
        //
        //   startIndex:
        //     The start index of the current decision.
        //
        //   stopIndex:
        //     The stop index of the current decision.
        //
        //   exact:
        //     Is the reported full-context prediction result from the decision exact?
        //
        //   ambigAlts:
        //     The ambiguous alternatives, as a bit set. If <code>null</code>, then the collection
        //     of ambiguous alternatives should be computed from the configuration-exact ); see
        //     <see cref="Antlr4.Runtime.Atn.ATNConfigSet.GetAlts"></see>.
        //
        //   configs:
        //     The ATN configuration set computed for the full-context prediction.
        void ReportAmbiguity([NotNull] Parser recognizer, [NotNull] DFA dfa, int startIndex, int stopIndex, bool exact, [Nullable] BitSet ambigAlts, [NotNull] ATNConfigSet configs);
        //
        // Summary:
        //     This method is called when an SLL conflict occurs and the parser is about to
        //     use the full context information to make an adaptive prediction.
        //
        // Parameters:
        //   recognizer:
        //     The parser.
        //
        //   dfa:
        //     The DFA that contains the current decision.
        //
        //   startIndex:
        //     The start index of the current decision.
        //
        //   stopIndex:
        //     The stop index of the current decision.
        //
        //   conflictingAlts:
        //     The specific conflicting alternatives. If this optional is non-empty, it represents
        //     the alternatives that remain after full-context prediction. If <code>null</code>,
        //     the set should be computed from the configuration in configs.
        //
        //   conflictState:
        //     The simulator state when the SLL conflict was detected.
        void ReportAttemptingFullContext([NotNull] Parser recognizer, [NotNull] DFA dfa, int startIndex, int stopIndex, [Nullable] BitSet conflictingAlts, [NotNull] SimulatorState conflictState);
        //
        // Summary:
        //     This method is called by the parser when a full-context prediction has a unique
        //     result.
        //
        // Parameters:
        //   recognizer:
        //     The Parser instance
        //
        //   dfa:
        //     The DFA for the current decision
        //
        //   startIndex:
        //     The input index where the decision started
        //
        //   stopIndex:
        //     The input index where the context sensitivity was finally determined
        //
        //   prediction:
        //     The unambiguous result of the full-context prediction
        //
        //   acceptState:
        //     The simulator state used to reach the accept state where the ambiguity was
        //     finally determined
        void ReportContextSensitivity([NotNull] Parser recognizer, [NotNull] DFA dfa, int startIndex, int stopIndex, int prediction, [NotNull] SimulatorState acceptState);
    }
}
