/*
 * Parse-tree node for the termination rule. It exposes ROLLBACK, AFTER, IMMEDIATE and NO_WAIT
 * keywords, a DECIMAL token, and a seconds label field. A caller tells the written form apart by
 * which accessors return non-null, and ITSqlParserListener is notified on walker entry and exit.
 */
namespace PoorMansTSqlFormatterLib.Parsers {
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using ErrorNodeImpl = Antlr4.Runtime.Tree.ErrorNodeImpl;

public partial class TSqlParser : Parser {
	public partial class TerminationContext : ParserRuleContext {
		/// <summary>
		/// Label field for the seconds value. It is a plain field that stays null unless assigned,
		/// while DECIMAL() searches the children on each call.
		/// </summary>
		public IToken seconds;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ROLLBACK() { return GetToken(TSqlParser.ROLLBACK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AFTER() { return GetToken(TSqlParser.AFTER, 0); }
		/// <summary>
		/// Returns the number as a terminal whose text must be parsed, or null when no DECIMAL
		/// token is a child.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		/// <summary>
		/// IMMEDIATE() and NO_WAIT() each return null unless that keyword is present. Test them
		/// along with ROLLBACK() and AFTER() to find the chosen form.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IMMEDIATE() { return GetToken(TSqlParser.IMMEDIATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NO_WAIT() { return GetToken(TSqlParser.NO_WAIT, 0); }
		public TerminationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_termination; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// A listener that is not an ITSqlParserListener fails the as-cast and gets no call.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterTermination(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitTermination(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
