/*
 * Parse-tree node for the snapshot_option rule. It exposes ALLOW_SNAPSHOT_ISOLATION and
 * READ_COMMITTED_SNAPSHOT, an On_offContext child, direct ON and OFF terminals, and a
 * keyword-named label field. Listener entry and exit are forwarded to ITSqlParserListener.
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
	public partial class Snapshot_optionContext : ParserRuleContext {
		/// <summary>
		/// Label field named after a keyword. Unlike the accessor methods, it is not looked up in
		/// the children and stays null unless assigned.
		/// </summary>
		public IToken MEMORY_OPTIMIZED_ELEVATE_TO_SNAPSHOT;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALLOW_SNAPSHOT_ISOLATION() { return GetToken(TSqlParser.ALLOW_SNAPSHOT_ISOLATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public On_offContext on_off() {
			return GetRuleContext<On_offContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode READ_COMMITTED_SNAPSHOT() { return GetToken(TSqlParser.READ_COMMITTED_SNAPSHOT, 0); }
		/// <summary>
		/// ON() and OFF() are direct terminal children, separate from the On_offContext that
		/// on_off() returns, so a caller must check both paths to find the value.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF() { return GetToken(TSqlParser.OFF, 0); }
		public Snapshot_optionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_snapshot_option; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// A listener that is not an ITSqlParserListener fails the cast and receives nothing.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterSnapshot_option(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitSnapshot_option(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
