/*
 * Parse-tree node for the service_broker_option rule. It offers accessors for ENABLE_BROKER,
 * DISABLE_BROKER, NEW_BROKER, ERROR_BROKER_CONVERSATIONS and HONOR_BROKER_PRIORITY, plus an
 * On_offContext child. A caller learns what was written by finding which accessors return
 * non-null, and ITSqlParserListener is notified on walker entry and exit.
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
	public partial class Service_broker_optionContext : ParserRuleContext {
		/// <summary>
		/// Each keyword accessor returns the first matching terminal child, or null, so only the
		/// keywords actually present give a value.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENABLE_BROKER() { return GetToken(TSqlParser.ENABLE_BROKER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DISABLE_BROKER() { return GetToken(TSqlParser.DISABLE_BROKER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NEW_BROKER() { return GetToken(TSqlParser.NEW_BROKER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ERROR_BROKER_CONVERSATIONS() { return GetToken(TSqlParser.ERROR_BROKER_CONVERSATIONS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HONOR_BROKER_PRIORITY() { return GetToken(TSqlParser.HONOR_BROKER_PRIORITY, 0); }
		/// <summary>
		/// Returns the first On_offContext child, or null when the written option carries no ON/OFF
		/// part.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public On_offContext on_off() {
			return GetRuleContext<On_offContext>(0);
		}
		public Service_broker_optionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_service_broker_option; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The cast gives null for listeners of other types, and those are skipped.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterService_broker_option(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitService_broker_option(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
