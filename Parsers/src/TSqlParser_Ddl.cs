/*
 * Defines the parse-tree node classes for a group of T-SQL grammar rules, each nested in the
 * partial TSqlParser class and derived from ParserRuleContext. Each node exposes its children
 * through typed accessors that search its own child list either by token type or by context type,
 * in source order. A tree walker calls EnterRule before visiting a node's children and ExitRule
 * after them, and every override forwards to the matching ITSqlParserListener method. Public label
 * fields and lists name parts of a match; they start null or empty and hold only what something
 * assigns to them.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

using Antlr4.Runtime;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Sharpen;
using Antlr4.Runtime.Tree;

public partial class TSqlParser : Parser {
	public partial class Ddl_objectContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// A walker calls this before visiting the node's children. The `as` cast yields null for
		/// any listener that does not implement ITSqlParserListener, so such a listener gets no
		/// callback instead of an InvalidCastException.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDdl_object(this);
		}
		/// <summary>
		/// Counterpart of EnterRule, called after every child has been visited, so a listener sees
		/// the whole subtree finished by the time this runs.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDdl_object(this);
		}
	}

	public partial class Full_column_nameContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// The four labeled identifiers are kept apart from the child list. Each stays null until
		/// assigned, so code reading them must null-check any that a given input may not fill.
		/// </summary>
		public Id_Context server;
		public Id_Context schema;
		public Id_Context tablename;
		public Id_Context column_name;
		/// <summary>
		/// Returns every DOT terminal among the direct children, in source order. With no dots the
		/// result is an empty array, not null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		/// <summary>
		/// Index i counts only DOT terminals, not all children. An index past the last dot returns
		/// null instead of throwing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		/// <summary>
		/// Lists only Id_Context children, in source order. For a name written in three dotted
		/// parts the array has three entries, and index 0 is the leftmost part whichever label it
		/// carries.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		/// <summary>
		/// Both arguments go straight to the base class, which links this node under parent and
		/// stores invokingState, the parser state from which this rule was entered.
		/// </summary>
		public Full_column_nameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Fixed rule index that ties this context to its entry in the parser's rule tables, such
		/// as RuleNames. Each class shown returns a distinct value, so two contexts never report
		/// the same rule.
		/// </summary>
		public override int RuleIndex { get { return 538; } }
		/// <summary>
		/// Same dispatch pattern as Ddl_objectContext: a listener of another interface type is
		/// skipped silently.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterFull_column_name(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitFull_column_name(this);
		}
	}

	public partial class Output_columnContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label field that is null until set. id_() below does not read it; it searches the
		/// children on its own.
		/// </summary>
		public Id_Context column_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELETED() { return GetToken(311, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INSERTED() { return GetToken(395, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Output_columnContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 539; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterOutput_column(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitOutput_column(this);
		}
	}

	public partial class Column_name_list_with_orderContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Returns all identifier children in source order, one per listed column.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		/// <summary>
		/// Commas are children too, so a walker that visits every child sees them between the
		/// identifiers.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		/// <summary>
		/// ASC() and DESC() return only the tokens actually present, so their indices do not line
		/// up with id_(). For columns written as "a ASC, b, c DESC", id_() has three entries while
		/// ASC() and DESC() have one each, and DESC(0) belongs to the third column. To pair a
		/// direction with its column, walk the children in order using ChildCount and GetChild.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] ASC() { return GetTokens(9); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ASC(int i) {
			return GetToken(9, i);
		}
		/// <summary>
		/// Same lookup as ASC() with a different token type. A column written with neither keyword
		/// adds nothing to either array.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DESC() { return GetTokens(55); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DESC(int i) {
			return GetToken(55, i);
		}
		public Column_name_list_with_orderContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index, one above the preceding context's value.
		/// </summary>
		public override int RuleIndex { get { return 540; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterColumn_name_list_with_order(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitColumn_name_list_with_order(this);
		}
	}

	public partial class Insert_column_name_listContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Single-valued label: it can refer to at most one element. Code that needs every column
		/// should read _col or insert_column_id() instead.
		/// </summary>
		public Insert_column_idContext _insert_column_id;
		/// <summary>
		/// Created empty along with the object, so enumerating it never fails on null even when
		/// nothing was added. insert_column_id() does not read this list; it searches the child
		/// nodes directly.
		/// </summary>
		public IList<Insert_column_idContext> _col = new List<Insert_column_idContext>();
		[System.Diagnostics.DebuggerNonUserCode]
		public Insert_column_idContext[] insert_column_id() {
			return GetRuleContexts<Insert_column_idContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Insert_column_idContext insert_column_id(int i) {
			return GetRuleContext<Insert_column_idContext>(i);
		}
		/// <summary>
		/// Separators between column entries; their count does not depend on the label fields
		/// above.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Insert_column_name_listContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 541; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterInsert_column_name_list(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitInsert_column_name_list(this);
		}
	}

	public partial class Insert_column_idContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Single-valued label for an identifier. It stays null until assigned and does not change
		/// what id_() returns.
		/// </summary>
		public Id_Context _id_;
		/// <summary>
		/// List label, created empty so it is always safe to enumerate. id_() below searches the
		/// children instead of reading this list.
		/// </summary>
		public IList<Id_Context> _ignore = new List<Id_Context>();
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		/// <summary>
		/// DOT terminals among the direct children. Their count is independent of the identifier
		/// count that id_() reports.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		public Insert_column_idContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 542; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterInsert_column_id(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitInsert_column_id(this);
		}
	}

	public partial class Column_name_listContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Holds one Id_Context at most; code that needs the whole list should use _col or id_().
		/// </summary>
		public Id_Context _id_;
		/// <summary>
		/// Created empty with the object, so a reader can enumerate it without a null check.
		/// </summary>
		public IList<Id_Context> _col = new List<Id_Context>();
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Column_name_listContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 543; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterColumn_name_list(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitColumn_name_list(this);
		}
	}

	public partial class Cursor_nameContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// id_() and LOCAL_ID() are looked up independently. Either may return null, so a caller
		/// tests both to learn which form the node holds.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		/// <summary>
		/// Returns the first LOCAL_ID terminal child, or null when there is none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID() { return GetToken(TSqlParser.LOCAL_ID, 0); }
		public Cursor_nameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 544; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCursor_name(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCursor_name(this);
		}
	}

	public partial class On_offContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// ON() and OFF() search for different token types, so on a node holding one keyword the
		/// other accessor returns null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(120, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF() { return GetToken(118, 0); }
		public On_offContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 545; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterOn_off(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitOn_off(this);
		}
	}

	public partial class ClusteredContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// As with On_offContext, at most the keyword actually present is found and the other
		/// accessor returns null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CLUSTERED() { return GetToken(25, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NONCLUSTERED() { return GetToken(112, 0); }
		public ClusteredContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 546; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterClustered(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitClustered(this);
		}
	}

	public partial class Null_notnullContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// NULL_() and NOT() are looked up separately. A listener can tell the two forms apart by
		/// whether NOT() is null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NULL_() { return GetToken(114, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NOT() { return GetToken(113, 0); }
		public Null_notnullContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 547; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterNull_notnull(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitNull_notnull(this);
		}
	}

	public partial class Null_or_defaultContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Every accessor in this class may return null. The set of non-null results shows which
		/// parts of the input this node covers.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Null_notnullContext null_notnull() {
			return GetRuleContext<Null_notnullContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT() { return GetToken(52, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Constant_expressionContext constant_expression() {
			return GetRuleContext<Constant_expressionContext>(0);
		}
		/// <summary>
		/// COLLATE() and id_() are separate lookups; id_() returns the first identifier child
		/// wherever it appears among the children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COLLATE() { return GetToken(27, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		/// <summary>
		/// WITH() and VALUES() are looked up by their own token types and do not depend on
		/// DEFAULT() being present.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode VALUES() { return GetToken(200, 0); }
		public Null_or_defaultContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 548; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterNull_or_default(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitNull_or_default(this);
		}
	}

	public partial class Scalar_function_nameContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Returns the qualified-name child or null. The keyword accessors below are searched
		/// independently of it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Func_proc_name_server_database_schemaContext func_proc_name_server_database_schema() {
			return GetRuleContext<Func_proc_name_server_database_schemaContext>(0);
		}
		/// <summary>
		/// Each keyword accessor searches by a fixed numeric token type and returns null when that
		/// token is absent from the children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RIGHT() { return GetToken(157, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LEFT() { return GetToken(104, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BINARY_CHECKSUM() { return GetToken(256, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECKSUM() { return GetToken(271, 0); }
		public Scalar_function_nameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 549; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterScalar_function_name(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitScalar_function_name(this);
		}
	}

	public partial class Begin_conversation_timerContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Each accessor in this class uses index 0, so it returns the first child of its type or
		/// null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BEGIN() { return GetToken(14, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONVERSATION() { return GetToken(TSqlParser.CONVERSATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TIMER() { return GetToken(TSqlParser.TIMER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID() { return GetToken(TSqlParser.LOCAL_ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TIMEOUT() { return GetToken(TSqlParser.TIMEOUT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		/// <summary>
		/// Returns the TimeContext child or null. Its own accessors give the parts of the time
		/// value.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public TimeContext time() {
			return GetRuleContext<TimeContext>(0);
		}
		/// <summary>
		/// Returns the first SEMI terminal child, or null when the node has none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		public Begin_conversation_timerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 550; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterBegin_conversation_timer(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitBegin_conversation_timer(this);
		}
	}

	public partial class Begin_conversation_dialogContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Token labels hold an IToken rather than a tree node: they give text, type and position
		/// directly, but they cannot be handed to a walker. They are null until assigned.
		/// </summary>
		public IToken dialog_handle;
		/// <summary>
		/// Two labels of the same context type let code tell the initiator from the target without
		/// relying on position in service_name().
		/// </summary>
		public Service_nameContext initiator_service_name;
		public Service_nameContext target_service_name;
		/// <summary>
		/// Token label, null until assigned. Unlike STRING(), it does not search the children.
		/// </summary>
		public IToken service_broker_guid;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BEGIN() { return GetToken(14, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DIALOG() { return GetToken(319, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FROM() { return GetToken(81, 0); }
		/// <summary>
		/// Returns every SERVICE terminal child in source order; SERVICE(i) picks one by position
		/// among those terminals only.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] SERVICE() { return GetTokens(TSqlParser.SERVICE); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SERVICE(int i) {
			return GetToken(TSqlParser.SERVICE, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TO() { return GetToken(184, 0); }
		/// <summary>
		/// ON occurs more than once here, so the array form exists; ON(i) counts only ON terminals.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] ON() { return GetTokens(120); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON(int i) {
			return GetToken(120, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONTRACT() { return GetToken(TSqlParser.CONTRACT, 0); }
		/// <summary>
		/// Returns the Contract_nameContext child or null. Its id_() and expression() accessors
		/// give the contents.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Contract_nameContext contract_name() {
			return GetRuleContext<Contract_nameContext>(0);
		}
		/// <summary>
		/// LOCAL_ID(i) counts every LOCAL_ID terminal among the direct children, so the index of a
		/// given variable depends on how many came before it. The token labels above give direct
		/// access without that counting.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] LOCAL_ID() { return GetTokens(TSqlParser.LOCAL_ID); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID(int i) {
			return GetToken(TSqlParser.LOCAL_ID, i);
		}
		/// <summary>
		/// Returns both service-name contexts in source order, so service_name(0) is the first one
		/// written. The labeled fields name them by role instead.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Service_nameContext[] service_name() {
			return GetRuleContexts<Service_nameContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Service_nameContext service_name(int i) {
			return GetRuleContext<Service_nameContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONVERSATION() { return GetToken(TSqlParser.CONVERSATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		/// <summary>
		/// EQUAL(i) indexes only the equal-sign terminals, in source order; the result is empty
		/// when there are none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] EQUAL() { return GetTokens(TSqlParser.EQUAL); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL(int i) {
			return GetToken(TSqlParser.EQUAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LIFETIME() { return GetToken(TSqlParser.LIFETIME, 0); }
		/// <summary>
		/// ENCRYPTION() and OFF() are separate lookups by numeric token type and return null when
		/// absent.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENCRYPTION() { return GetToken(334, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RELATED_CONVERSATION() { return GetToken(TSqlParser.RELATED_CONVERSATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RELATED_CONVERSATION_GROUP() { return GetToken(TSqlParser.RELATED_CONVERSATION_GROUP, 0); }
		/// <summary>
		/// Returns the first DECIMAL terminal child or null. Its text is the raw token, not a
		/// parsed number.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF() { return GetToken(118, 0); }
		/// <summary>
		/// The base constructor attaches this node to parent; this class adds no setup of its own.
		/// </summary>
		public Begin_conversation_dialogContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index for this context, used for rule-name lookup in the parser's tables.
		/// </summary>
		public override int RuleIndex { get { return 551; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterBegin_conversation_dialog(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitBegin_conversation_dialog(this);
		}
	}

	public partial class Contract_nameContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// id_() and expression() are separate lookups, and each returns null when the node has no
		/// child of its type, so callers test both.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public Contract_nameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index for this context, one above Begin_conversation_dialogContext's value.
		/// </summary>
		public override int RuleIndex { get { return 552; } }
		/// <summary>
		/// Forwards to EnterContract_name only when the listener implements ITSqlParserListener;
		/// any other listener type receives nothing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterContract_name(this);
		}
		/// <summary>
		/// Called after the children have been walked; it forwards to ExitContract_name in the same
		/// way.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitContract_name(this);
		}
	}
}
