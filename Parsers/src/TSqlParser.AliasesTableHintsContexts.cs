/*
 * Defines the parse-tree nodes the TSqlParser builds for node methods, switch sections, column and
 * table aliases, table hints, index values, VALUES row constructors and expression lists. Each
 * node answers questions about itself by scanning its own direct children: it returns the first or
 * i-th child token of a given token type, or the first or i-th child node of a given context type,
 * and null when there is no such child. A parse-tree walker drives the EnterRule and ExitRule
 * overrides, which forward to the rule's callback only when the listener implements
 * ITSqlParserListener. RuleIndex ties each node type to its entry in the parser's rule tables.
 */
using System.Diagnostics;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser
{
	public partial class Nodes_methodContext : ParserRuleContext
	{
		/// <summary>
		/// The DebuggerNonUserCode attribute lets a debugger running with Just My Code step over
		/// these accessors. NODES looks its token up by a literal type number rather than a named
		/// constant. Like every single-token accessor in this file, it returns the first matching
		/// child or null when the node has none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NODES() { return GetToken(470, 0); }
		/// <summary>
		/// The array form returns every matching bracket in source order, so its length tells how
		/// many left brackets this node holds directly. It is empty rather than null when there are
		/// none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] LR_BRACKET() { return GetTokens(TSqlParser.LR_BRACKET); }
		/// <summary>
		/// Index i counts only left-bracket children, so LR_BRACKET(1) is the second '(' even when
		/// other tokens or nodes sit between them. An index past the last bracket yields null
		/// instead of throwing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET(int i) {
			return GetToken(TSqlParser.LR_BRACKET, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] RR_BRACKET() { return GetTokens(TSqlParser.RR_BRACKET); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET(int i) {
			return GetToken(TSqlParser.RR_BRACKET, i);
		}
		/// <summary>
		/// STRING, subquery, LOCAL_ID and id_ are independent lookups, each null when absent. A
		/// consumer works out which of them this node holds by testing each for null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public SubqueryContext subquery() {
			return GetRuleContext<SubqueryContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID() { return GetToken(TSqlParser.LOCAL_ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		/// <summary>
		/// The base class keeps the parent link and the invoking state number. The parent link lets
		/// a walker or error reporter climb the tree, and this constructor adds no state of its
		/// own.
		/// </summary>
		public Nodes_methodContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		/// <summary>
		/// RuleIndex is fixed per node type and serves as the index into the parser's rule-name
		/// table, for example when a tree is printed. Each class here returns a different value, so
		/// a copied class left with the same number would mislabel its nodes.
		/// </summary>
		public override int RuleIndex { get { return 497; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			// The 'as' cast yields null for a listener that does not implement
			// ITSqlParserListener, so such a listener is skipped silently rather than raising an
			// exception. A walker calls this before visiting the node's children.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterNodes_method(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			// A walker calls this after all children have been walked, so a listener sees this
			// node's entry, then its whole subtree, then this exit.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitNodes_method(this);
		}
	}

	/// <summary>
	/// The expression accessors index only expression children, so expression(0) is the first in
	/// source order and expression(1) the next, whatever tokens lie between them. A missing index
	/// returns null.
	/// </summary>
	public class Switch_sectionContext : ParserRuleContext
	{
		/// <summary>
		/// WHEN and THEN use literal type numbers and return only the first such token, so a node
		/// holding two of either would expose just the first.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WHEN() { return GetToken(205, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode THEN() { return GetToken(183, 0); }
		public Switch_sectionContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 498; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterSwitch_section(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitSwitch_section(this);
		}
	}

	/// <summary>
	/// This node has the same shape as Switch_sectionContext but holds a search-condition child in
	/// place of the first expression. Its expression() takes no index and returns only the first
	/// expression child.
	/// </summary>
	public class Switch_search_condition_sectionContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WHEN() { return GetToken(205, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Search_conditionContext search_condition() {
			return GetRuleContext<Search_conditionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode THEN() { return GetToken(183, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public Switch_search_condition_sectionContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		/// <summary>
		/// The value is distinct from Switch_sectionContext's, so listeners get separate Enter and
		/// Exit callbacks for the two section kinds and must handle both.
		/// </summary>
		public override int RuleIndex { get { return 499; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterSwitch_search_condition_section(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitSwitch_search_condition_section(this);
		}
	}

	/// <summary>
	/// column_alias() and AS() are looked up independently, so either may be null without affecting
	/// the other. A consumer that needs the keyword's presence must test AS() itself.
	/// </summary>
	public class As_column_aliasContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public Column_aliasContext column_alias() {
			return GetRuleContext<Column_aliasContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(8, 0); }
		public As_column_aliasContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 500; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAs_column_alias(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAs_column_alias(this);
		}
	}

	/// <summary>
	/// As in As_column_aliasContext, the AS token and the table_alias node are separate lookups,
	/// each null when absent.
	/// </summary>
	public class As_table_aliasContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_aliasContext table_alias() {
			return GetRuleContext<Table_aliasContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(8, 0); }
		public As_table_aliasContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 501; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAs_table_alias(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAs_table_alias(this);
		}
	}

	/// <summary>
	/// The alias field and id_() are unrelated. id_() always searches the child list, while alias
	/// is a public field that no member here reads or writes. Code that reads alias therefore
	/// depends on whatever assigned it.
	/// </summary>
	public class Table_aliasContext : ParserRuleContext
	{
		public Id_Context alias;
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		/// <summary>
		/// This returns null when the alias node has no hint-list child, so callers must check
		/// before walking hints.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public With_table_hintsContext with_table_hints() {
			return GetRuleContext<With_table_hintsContext>(0);
		}
		public Table_aliasContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 502; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterTable_alias(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitTable_alias(this);
		}
	}

	/// <summary>
	/// The hints are reached through table_hint(), which builds its result from the children on
	/// each call.
	/// </summary>
	public class With_table_hintsContext : ParserRuleContext
	{
		public Table_hintContext _table_hint;
		/// <summary>
		/// The list is created per instance, so nodes never share it. No accessor here reads it, so
		/// it and table_hint() are independent views that need not agree.
		/// </summary>
		public IList<Table_hintContext> _hint = new List<Table_hintContext>();
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		/// <summary>
		/// A new array is allocated on every call, so a loop over hints should call this once and
		/// keep the result. For example, with three hint children and two comma tokens,
		/// table_hint() has length 3, COMMA() has length 2, and table_hint(3) is null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_hintContext[] table_hint() {
			return GetRuleContexts<Table_hintContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_hintContext table_hint(int i) {
			return GetRuleContext<Table_hintContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public With_table_hintsContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 503; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterWith_table_hints(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitWith_table_hints(this);
		}
	}

	/// <summary>
	/// This has the same accessors as With_table_hintsContext in a different order, but a distinct
	/// RuleIndex. Listeners therefore receive separate callbacks for the two kinds and must handle
	/// both to cover every hint list.
	/// </summary>
	public class Insert_with_table_hintsContext : ParserRuleContext
	{
		public Table_hintContext _table_hint;
		/// <summary>
		/// Like _hint in With_table_hintsContext, this starts empty per instance and is not read by
		/// any accessor below.
		/// </summary>
		public IList<Table_hintContext> _hint = new List<Table_hintContext>();
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_hintContext[] table_hint() {
			return GetRuleContexts<Table_hintContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_hintContext table_hint(int i) {
			return GetRuleContext<Table_hintContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Insert_with_table_hintsContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 504; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterInsert_with_table_hints(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitInsert_with_table_hints(this);
		}
	}

	/// <summary>
	/// Each keyword accessor returns null unless that token is a direct child, so a consumer finds
	/// which hint this node holds by testing them in turn. The array accessors for brackets, index
	/// values, commas and IDs cover hints that carry several parts.
	/// </summary>
	public class Table_hintContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEEPIDENTITY() { return GetToken(404, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEEPDEFAULTS() { return GetToken(405, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IGNORE_CONSTRAINTS() { return GetToken(385, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IGNORE_TRIGGERS() { return GetToken(386, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NOEXPAND() { return GetToken(471, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INDEX() { return GetToken(94, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] LR_BRACKET() { return GetTokens(TSqlParser.LR_BRACKET); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET(int i) {
			return GetToken(TSqlParser.LR_BRACKET, i);
		}
		/// <summary>
		/// index_value(i) counts only Index_valueContext children. With two of them, index_value(0)
		/// and index_value(1) return them in source order and index_value(2) is null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Index_valueContext[] index_value() {
			return GetRuleContexts<Index_valueContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Index_valueContext index_value(int i) {
			return GetRuleContext<Index_valueContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] RR_BRACKET() { return GetTokens(TSqlParser.RR_BRACKET); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET(int i) {
			return GetToken(TSqlParser.RR_BRACKET, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		/// <summary>
		/// EQUAL, FORCESEEK and DECIMAL have only single-token forms, which return the first match.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORCESEEK() { return GetToken(TSqlParser.FORCESEEK, 0); }
		/// <summary>
		/// ID(i) indexes only ID tokens. With two IDs, ID() has length 2 and ID(1) is the second in
		/// source order.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] ID() { return GetTokens(TSqlParser.ID); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ID(int i) {
			return GetToken(TSqlParser.ID, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORCESCAN() { return GetToken(363, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HOLDLOCK() { return GetToken(88, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NOLOCK() { return GetToken(477, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NOWAIT() { return GetToken(476, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PAGLOCK() { return GetToken(496, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode READCOMMITTED() { return GetToken(537, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode READCOMMITTEDLOCK() { return GetToken(538, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode READPAST() { return GetToken(539, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode READUNCOMMITTED() { return GetToken(540, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REPEATABLEREAD() { return GetToken(553, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ROWLOCK() { return GetToken(569, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SERIALIZABLE() { return GetToken(TSqlParser.SERIALIZABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SNAPSHOT() { return GetToken(TSqlParser.SNAPSHOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SPATIAL_WINDOW_MAX_CELLS() { return GetToken(TSqlParser.SPATIAL_WINDOW_MAX_CELLS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TABLOCK() { return GetToken(TSqlParser.TABLOCK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TABLOCKX() { return GetToken(TSqlParser.TABLOCKX, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode UPDLOCK() { return GetToken(TSqlParser.UPDLOCK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode XLOCK() { return GetToken(TSqlParser.XLOCK, 0); }
		public Table_hintContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 505; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterTable_hint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitTable_hint(this);
		}
	}

	/// <summary>
	/// The identifier node and the DECIMAL token are independent lookups, each null when absent.
	/// Checking which one is non-null tells the consumer which form the value took.
	/// </summary>
	public class Index_valueContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		public Index_valueContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 506; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterIndex_value(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitIndex_value(this);
		}
	}

	/// <summary>
	/// Accessors read the child list on every call, so column_alias(i) reflects the tree regardless
	/// of what the fields below contain.
	/// </summary>
	public class Column_alias_listContext : ParserRuleContext
	{
		public Column_aliasContext _column_alias;
		/// <summary>
		/// The list starts empty per instance and _column_alias is a single slot; no member of this
		/// class reads either.
		/// </summary>
		public IList<Column_aliasContext> _alias = new List<Column_aliasContext>();
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Column_aliasContext[] column_alias() {
			return GetRuleContexts<Column_aliasContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Column_aliasContext column_alias(int i) {
			return GetRuleContext<Column_aliasContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Column_alias_listContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 507; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterColumn_alias_list(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitColumn_alias_list(this);
		}
	}

	/// <summary>
	/// id_() and STRING() are separate lookups returning the first match or null. A consumer
	/// deciding how to render the alias branches on which one is present.
	/// </summary>
	public class Column_aliasContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Column_aliasContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 508; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterColumn_alias(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitColumn_alias(this);
		}
	}

	/// <summary>
	/// Rows are reached through expression_list(i) in source order. For example, with two rows each
	/// in brackets, LR_BRACKET() and RR_BRACKET() each have length 2 and expression_list(1) is the
	/// second row. COMMA() counts only commas that are direct children of this node, not those
	/// inside a row's own node.
	/// </summary>
	public class Table_value_constructorContext : ParserRuleContext
	{
		public Expression_listContext _expression_list;
		/// <summary>
		/// The list is created empty for each instance and is not consulted by expression_list(),
		/// which reads the children instead.
		/// </summary>
		public IList<Expression_listContext> _exps = new List<Expression_listContext>();
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode VALUES() { return GetToken(200, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] LR_BRACKET() { return GetTokens(TSqlParser.LR_BRACKET); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET(int i) {
			return GetToken(TSqlParser.LR_BRACKET, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] RR_BRACKET() { return GetTokens(TSqlParser.RR_BRACKET); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET(int i) {
			return GetToken(TSqlParser.RR_BRACKET, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Expression_listContext[] expression_list() {
			return GetRuleContexts<Expression_listContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Expression_listContext expression_list(int i) {
			return GetRuleContext<Expression_listContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Table_value_constructorContext(ParserRuleContext parent, int invokingState)
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return 509; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterTable_value_constructor(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitTable_value_constructor(this);
		}
	}

	public partial class Expression_listContext : ParserRuleContext
	{
		/// <summary>
		/// This is a single slot that no member below reads; expression() and expression(i) always
		/// go to the child list.
		/// </summary>
		public ExpressionContext _expression;
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		/// <summary>
		/// The search covers direct children only. If three expressions are separated by commas,
		/// COMMA() returns those two commas, while a comma nested inside an expression belongs to
		/// that expression's own node and is not counted.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
	}
}
