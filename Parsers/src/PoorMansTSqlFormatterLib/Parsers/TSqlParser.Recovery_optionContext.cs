/*
 * Parse-tree node for the recovery_option rule, which covers several settings in one context.
 * There are keyword accessors for RECOVERY, FULL, BULK_LOGGED, SIMPLE, TORN_PAGE_DETECTION,
 * ACCELERATED_DATABASE_RECOVERY, PAGE_VERIFY, CHECKSUM, NONE and EQUAL, plus an On_offContext
 * child. A caller finds out which setting and value were written by testing which accessors return
 * non-null. Listener entry and exit go to ITSqlParserListener.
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
	public partial class Recovery_optionContext : ParserRuleContext {
		/// <summary>
		/// RECOVERY() returns null unless that keyword is a direct child. Check it before reading
		/// FULL(), BULK_LOGGED() or SIMPLE() as its value.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RECOVERY() { return GetToken(TSqlParser.RECOVERY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FULL() { return GetToken(TSqlParser.FULL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BULK_LOGGED() { return GetToken(TSqlParser.BULK_LOGGED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SIMPLE() { return GetToken(TSqlParser.SIMPLE, 0); }
		/// <summary>
		/// Returns only the first TORN_PAGE_DETECTION terminal (index 0). If the word appears more
		/// than once among the children, the later ones are not reachable through this accessor.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TORN_PAGE_DETECTION() { return GetToken(TSqlParser.TORN_PAGE_DETECTION, 0); }
		/// <summary>
		/// Returns the first On_offContext child, or null if the written setting had none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public On_offContext on_off() {
			return GetRuleContext<On_offContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ACCELERATED_DATABASE_RECOVERY() { return GetToken(TSqlParser.ACCELERATED_DATABASE_RECOVERY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		/// <summary>
		/// When PAGE_VERIFY() is non-null, CHECKSUM(), NONE() and TORN_PAGE_DETECTION() are the
		/// accessors to test for the chosen value.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PAGE_VERIFY() { return GetToken(TSqlParser.PAGE_VERIFY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECKSUM() { return GetToken(TSqlParser.CHECKSUM, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NONE() { return GetToken(TSqlParser.NONE, 0); }
		public Recovery_optionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_recovery_option; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// A listener that is not an ITSqlParserListener fails the cast and gets no call.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterRecovery_option(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitRecovery_option(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
