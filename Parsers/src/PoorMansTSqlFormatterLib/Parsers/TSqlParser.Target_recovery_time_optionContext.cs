/*
 * Parse-tree node for the target_recovery_time_option rule. It gives on-demand access to the
 * TARGET_RECOVERY_TIME keyword, EQUAL, a DECIMAL value token, and a SECONDS or MINUTES unit token.
 * Walker entry and exit are forwarded to ITSqlParserListener.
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
	public partial class Target_recovery_time_optionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TARGET_RECOVERY_TIME() { return GetToken(TSqlParser.TARGET_RECOVERY_TIME, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		/// <summary>
		/// Returns the value as a token whose text needs parsing. For example, text "60" with
		/// SECONDS() non-null means 60 seconds, while the same text with MINUTES() non-null means
		/// 60 minutes.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		/// <summary>
		/// SECONDS() and MINUTES() each return null when absent, so the non-null one gives the
		/// unit.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SECONDS() { return GetToken(TSqlParser.SECONDS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MINUTES() { return GetToken(TSqlParser.MINUTES, 0); }
		public Target_recovery_time_optionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_target_recovery_time_option; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// A listener of another type fails the cast and receives no callback.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterTarget_recovery_time_option(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitTarget_recovery_time_option(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
