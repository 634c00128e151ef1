/*
 * Parse-tree nodes for DROP TRIGGER statements. Drop_triggerContext offers accessors for a
 * Drop_dml_triggerContext child and a Drop_ddl_triggerContext child, and a caller checks which one
 * is non-null. Drop_dml_triggerContext exposes the DROP and TRIGGER keywords, the optional IF,
 * EXISTS and SEMI tokens, and the Simple_nameContext names and commas of its list. Lookups search
 * the children on each call and return null or an empty array when nothing matches. The listener
 * overrides hand the node to the matching ITSqlParserListener callbacks during a tree walk.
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
	public partial class Drop_triggerContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_dml_triggerContext drop_dml_trigger() {
			return GetRuleContext<Drop_dml_triggerContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_ddl_triggerContext drop_ddl_trigger() {
			return GetRuleContext<Drop_ddl_triggerContext>(0);
		}
		public Drop_triggerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Lets code that holds a base context tell which rule built this node.
		/// </summary>
		public override int RuleIndex { get { return RULE_drop_trigger; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_trigger(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_trigger(this);
		}
	}
	public partial class Drop_dml_triggerContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRIGGER() { return GetToken(TSqlParser.TRIGGER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Simple_nameContext[] simple_name() {
			return GetRuleContexts<Simple_nameContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Simple_nameContext simple_name(int i) {
			return GetRuleContext<Simple_nameContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IF() { return GetToken(TSqlParser.IF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXISTS() { return GetToken(TSqlParser.EXISTS, 0); }
		/// <summary>
		/// Returns the COMMA terminals in order, or an empty array if no commas are among the
		/// children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		/// <summary>
		/// Adds no children, so the accessors return null or empty arrays until the node is filled.
		/// </summary>
		public Drop_dml_triggerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_dml_trigger; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// A listener without ITSqlParserListener makes the cast return null, and no callback
			// runs.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_dml_trigger(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
