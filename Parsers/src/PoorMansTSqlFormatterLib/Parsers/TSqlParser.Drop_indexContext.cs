/*
 * Parse-tree nodes for a DROP INDEX statement, written as three nested context types of TSqlParser
 * that read their parts back out of the tree. Drop_indexContext holds the DROP and INDEX keywords,
 * the optional IF, EXISTS and SEMI tokens, and a comma-separated list. Each item of that list is
 * either a Drop_relational_or_xml_or_spatial_indexContext or a
 * Drop_backward_compatible_indexContext child. Every accessor searches the node's children when it
 * is called, so nothing is cached and results match the tree as it stands. EnterRule and ExitRule
 * on each type pass the node to the matching ITSqlParserListener callbacks while a tree walker
 * visits it.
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
	public partial class Drop_indexContext : ParserRuleContext {
		/// <summary>
		/// Returns the first DROP terminal among the children, or null if there is none. Index 0
		/// means the first match of that token type, not the first child overall.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INDEX() { return GetToken(TSqlParser.INDEX, 0); }
		/// <summary>
		/// Returns every item of this form in child order, or an empty array if there are none.
		/// Positions count only children of this type, so when both forms appear they do not line
		/// up with positions in the whole comma-separated list.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_relational_or_xml_or_spatial_indexContext[] drop_relational_or_xml_or_spatial_index() {
			return GetRuleContexts<Drop_relational_or_xml_or_spatial_indexContext>();
		}
		/// <summary>
		/// Returns the i-th child of this type, counting from 0, or null once i is past the last
		/// one. For example, with two such items, i = 2 gives null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_relational_or_xml_or_spatial_indexContext drop_relational_or_xml_or_spatial_index(int i) {
			return GetRuleContext<Drop_relational_or_xml_or_spatial_indexContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_backward_compatible_indexContext[] drop_backward_compatible_index() {
			return GetRuleContexts<Drop_backward_compatible_indexContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_backward_compatible_indexContext drop_backward_compatible_index(int i) {
			return GetRuleContext<Drop_backward_compatible_indexContext>(i);
		}
		/// <summary>
		/// Returns null if no IF token is a direct child. Read it together with EXISTS() to see
		/// whether the guard was written.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IF() { return GetToken(TSqlParser.IF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXISTS() { return GetToken(TSqlParser.EXISTS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		/// <summary>
		/// Returns all COMMA terminals in order, or an empty array if there are none. COMMA(i)
		/// picks one by zero-based position and returns null when i is out of range.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		/// <summary>
		/// The constructor only links the node to its parent and records the invoking state. It
		/// adds no children, so every accessor returns null or an empty array until children are
		/// attached.
		/// </summary>
		public Drop_indexContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Lets code that holds a plain ParserRuleContext tell which grammar rule this node came
		/// from.
		/// </summary>
		public override int RuleIndex { get { return RULE_drop_index; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The as-cast gives null for a listener that does not implement ITSqlParserListener.
			// Such a listener is skipped rather than causing an exception.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_index(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			// Mirrors EnterRule for the walker's exit event, which comes after the node's children
			// have been visited.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_index(this);
		}
	}
	public partial class Drop_relational_or_xml_or_spatial_indexContext : ParserRuleContext {
		/// <summary>
		/// Label field for the index name. Unlike id_(), it is not read from the children, so it
		/// stays null unless something assigns it.
		/// </summary>
		public Id_Context index_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Full_table_nameContext full_table_name() {
			return GetRuleContext<Full_table_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_relational_or_xml_or_spatial_indexContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_relational_or_xml_or_spatial_index; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_relational_or_xml_or_spatial_index(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_relational_or_xml_or_spatial_index(this);
		}
	}
	public partial class Drop_backward_compatible_indexContext : ParserRuleContext {
		/// <summary>
		/// Three label fields for the dotted parts of the name. Each is a plain field that stays
		/// null unless assigned, separate from the id_() accessors that search the children.
		/// </summary>
		public Id_Context owner_name;
		public Id_Context table_or_view_name;
		public Id_Context index_name;
		/// <summary>
		/// Returns the DOT terminals among the direct children, in order. DOT(i) is zero-based, and
		/// an index past the last dot returns null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		/// <summary>
		/// Returns every Id_Context child from left to right, so id_(0), id_(1) and so on follow
		/// the order of the name parts. An out-of-range index returns null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		public Drop_backward_compatible_indexContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_backward_compatible_index; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// A listener that is not an ITSqlParserListener fails the cast and receives no
			// callback.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_backward_compatible_index(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_backward_compatible_index(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
