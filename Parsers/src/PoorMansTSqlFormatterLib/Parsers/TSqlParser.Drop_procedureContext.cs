/*
 * Parse-tree node for a DROP PROC or DROP PROCEDURE statement. It gives on-demand access to the
 * keywords, the optional IF, EXISTS and SEMI tokens, and a comma-separated list of
 * Func_proc_name_schemaContext names, all found by searching the node's children. EnterRule and
 * ExitRule pass the node to the typed listener when a walker visits it.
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
	public partial class Drop_procedureContext : ParserRuleContext {
		/// <summary>
		/// Label field for the keyword. It is a plain field that stays null unless assigned,
		/// whereas PROC() and PROCEDURE() search the children on each call.
		/// </summary>
		public IToken proc;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Func_proc_name_schemaContext[] func_proc_name_schema() {
			return GetRuleContexts<Func_proc_name_schemaContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Func_proc_name_schemaContext func_proc_name_schema(int i) {
			return GetRuleContext<Func_proc_name_schemaContext>(i);
		}
		/// <summary>
		/// Test both PROC() and PROCEDURE() for null to find which spelling appears among this
		/// node's children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PROC() { return GetToken(TSqlParser.PROC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PROCEDURE() { return GetToken(TSqlParser.PROCEDURE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IF() { return GetToken(TSqlParser.IF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXISTS() { return GetToken(TSqlParser.EXISTS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		public Drop_procedureContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_procedure; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// A listener that lacks ITSqlParserListener fails the as-cast and is ignored.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_procedure(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_procedure(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
