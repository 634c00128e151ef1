/*
 * Defines the parse-tree node classes for T-SQL built-in function calls and for the XML data type
 * methods value, query, exist, modify and nodes. Each node class holds label fields that the
 * parser fills in while it matches a rule, plus accessors that search the node's direct children
 * by token type or by context type. EnterRule and ExitRule hand the node to a typed listener while
 * a tree walker visits it. Xml_data_type_methodsContext wraps the value, query, exist and modify
 * method nodes. Each of those pairs a target (variable token, identifier or parenthesised
 * subquery) with a call node that holds the string argument. Built_in_functionsContext serves
 * every function alternative, so on any given node most of its accessors and fields are null.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	public partial class Freetext_predicateContext : ParserRuleContext {
		/// <summary>
		/// A tree walker calls EnterRule before it visits this node's children. The `as` cast gives
		/// null for listeners that do not implement ITSqlParserListener, so those listeners get no
		/// callback for this node and no exception is thrown.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterFreetext_predicate(this);
		}
		/// <summary>
		/// A walker calls ExitRule after all children have been visited. Enter and Exit callbacks
		/// therefore nest like brackets, and a listener sees the inner nodes' exits before this
		/// one.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitFreetext_predicate(this);
		}
	}

	public partial class Built_in_functionsContext : ParserRuleContext {
		/// <summary>
		/// A label field is assigned only while the parser matches the alternative that carries
		/// that label, so most of these stay null on any one node. Check a field for null before
		/// you use it, rather than assuming it is set because of the function name.
		/// </summary>
		public Data_typeContext convert_data_type;
		public ExpressionContext convert_expression;
		public ExpressionContext style;
		/// <summary>
		/// Some labels are typed IToken rather than a context. They hold a raw lexer token, so read
		/// their Text instead of walking a subtree. Unlike the accessor methods below, they are not
		/// looked up among the children.
		/// </summary>
		public IToken datepart;
		public ExpressionContext number;
		public ExpressionContext date;
		public ExpressionContext date_first;
		public ExpressionContext date_second;
		/// <summary>
		/// seed and increment are raw tokens, not ExpressionContext, so they can only ever be a
		/// single lexed token and never a nested expression.
		/// </summary>
		public IToken seed;
		public IToken increment;
		public ExpressionContext left;
		public ExpressionContext right;
		public ExpressionContext str;
		/// <summary>
		/// from and to are also raw tokens. str_with, on the next line, is an expression, so the
		/// replacement text can be any subexpression.
		/// </summary>
		public IToken from;
		public IToken to;
		public ExpressionContext str_with;
		/// <summary>
		/// cond is the only label typed Search_conditionContext. It points to the same child that
		/// search_condition() returns when that label was assigned.
		/// </summary>
		public Search_conditionContext cond;
		public ExpressionContext expr;
		public ExpressionContext separator;
		/// <summary>
		/// linked_server is an Id_Context and query is a raw token, so they are read in different
		/// ways: walk linked_server's subtree, but read query.Text.
		/// </summary>
		public Id_Context linked_server;
		public IToken query;
		/// <summary>
		/// GetToken(type, 0) returns the first direct child terminal whose token type equals the
		/// argument, or null when this node matched another alternative. A numeric literal and a
		/// named TSqlParser constant give the same lookup when the values are equal.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BINARY_CHECKSUM() { return GetToken(256, 0); }
		/// <summary>
		/// The array overload collects every direct bracket terminal in source order. Nested
		/// brackets inside child expressions are not included, because only this node's own
		/// children are searched.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] LR_BRACKET() { return GetTokens(TSqlParser.LR_BRACKET); }
		/// <summary>
		/// The index counts only LR_BRACKET children, not all children. For example, with two
		/// opening brackets, LR_BRACKET(1) is the second and LR_BRACKET(2) returns null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET(int i) {
			return GetToken(TSqlParser.LR_BRACKET, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STAR() { return GetToken(TSqlParser.STAR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] RR_BRACKET() { return GetTokens(TSqlParser.RR_BRACKET); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET(int i) {
			return GetToken(TSqlParser.RR_BRACKET, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CAST() { return GetToken(264, 0); }
		/// <summary>
		/// Returns all direct ExpressionContext children in order. The labeled fields such as left,
		/// right or str refer to members of this same set, so prefer a label when an argument's
		/// position differs between alternatives.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		/// <summary>
		/// The index is zero-based among ExpressionContext children only. With two expression
		/// children, expression(1) is the second and expression(2) returns null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(8, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Data_typeContext data_type() {
			return GetRuleContext<Data_typeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRY_CAST() { return GetToken(265, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONVERT() { return GetToken(38, 0); }
		/// <summary>
		/// Each argument separator is its own terminal, so the commas are one fewer than the
		/// arguments in a list, for example two commas for three arguments.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECKSUM() { return GetToken(271, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COALESCE() { return GetToken(26, 0); }
		/// <summary>
		/// Returns the first Expression_listContext child, or null. A node that uses this list form
		/// has its arguments under that child, not directly under expression().
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Expression_listContext expression_list() {
			return GetRuleContext<Expression_listContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CURRENT_DATE() { return GetToken(42, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CURRENT_TIMESTAMP() { return GetToken(44, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CURRENT_USER() { return GetToken(45, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEADD() { return GetToken(297, 0); }
		/// <summary>
		/// Returns only the first ID terminal. A node with more than one identifier token needs a
		/// label or an indexed accessor to reach the others.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ID() { return GetToken(TSqlParser.ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEDIFF() { return GetToken(298, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATENAME() { return GetToken(299, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEPART() { return GetToken(300, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GETDATE() { return GetToken(369, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GETUTCDATE() { return GetToken(370, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IDENTITY() { return GetToken(89, 0); }
		/// <summary>
		/// Numeric literal tokens are kept as terminals, so their Text is the digits as written,
		/// not a parsed number.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DECIMAL() { return GetTokens(TSqlParser.DECIMAL); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL(int i) {
			return GetToken(TSqlParser.DECIMAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MIN_ACTIVE_ROWVERSION() { return GetToken(447, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NULLIF() { return GetToken(115, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STUFF() { return GetToken(TSqlParser.STUFF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SESSION_USER() { return GetToken(171, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SYSTEM_USER() { return GetToken(177, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode USER() { return GetToken(199, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SYSTEM_TIME() { return GetToken(178, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NEWID() { return GetToken(116, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ISNULL() { return GetToken(TSqlParser.ISNULL, 0); }
		/// <summary>
		/// Non-null only when this node matched the XML-method alternative. Walkers then descend
		/// into Xml_data_type_methodsContext to find which method was used.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Xml_data_type_methodsContext xml_data_type_methods() {
			return GetRuleContext<Xml_data_type_methodsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode IIF() { return GetToken(TSqlParser.IIF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Search_conditionContext search_condition() {
			return GetRuleContext<Search_conditionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING_AGG() { return GetToken(TSqlParser.STRING_AGG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITHIN() { return GetToken(209, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GROUP() { return GetToken(86, 0); }
		/// <summary>
		/// order_by_clause() finds a direct Order_by_clauseContext child, so it is only non-null
		/// for an alternative that includes one.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Order_by_clauseContext order_by_clause() {
			return GetRuleContext<Order_by_clauseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OPENQUERY() { return GetToken(123, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		/// <summary>
		/// parent links the node into the tree, and invokingState records the parser state that
		/// called this rule. The runtime uses that state for error reporting and prediction, so
		/// pass it through unchanged.
		/// </summary>
		public Built_in_functionsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// RuleIndex identifies this node's rule in the parser's rule tables. Tools and tree
		/// printers use it to name the node, so it must stay in step with those tables.
		/// </summary>
		public override int RuleIndex { get { return 487; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterBuilt_in_functions(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitBuilt_in_functions(this);
		}
	}

	public partial class Xml_data_type_methodsContext : ParserRuleContext {
		/// <summary>
		/// The four accessors each search for their own context type and return the first match or
		/// null. Test each one in turn to find which XML method this node holds.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Value_methodContext value_method() {
			return GetRuleContext<Value_methodContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Query_methodContext query_method() {
			return GetRuleContext<Query_methodContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Exist_methodContext exist_method() {
			return GetRuleContext<Exist_methodContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Modify_methodContext modify_method() {
			return GetRuleContext<Modify_methodContext>(0);
		}
		/// <summary>
		/// The constructor only forwards to the base class. Children and labels are attached later,
		/// while the parser matches the rule.
		/// </summary>
		public Xml_data_type_methodsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// The rule indices from Built_in_functionsContext through Modify_callContext run
		/// consecutively, one per class in this file.
		/// </summary>
		public override int RuleIndex { get { return 488; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterXml_data_type_methods(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitXml_data_type_methods(this);
		}
	}

	public partial class Value_methodContext : ParserRuleContext {
		/// <summary>
		/// Targets of a value call: loc_id and eventdata are raw tokens, value_id is an identifier
		/// subtree and query is a nested query-method node. Only the target of the matched
		/// alternative is assigned.
		/// </summary>
		public IToken loc_id;
		public Id_Context value_id;
		public IToken eventdata;
		/// <summary>
		/// Because query is a Query_methodContext, the target of a value call can itself be a
		/// query-method node, so a walker reaches both nodes' callbacks.
		/// </summary>
		public Query_methodContext query;
		/// <summary>
		/// call holds the Value_callContext child. It is the same object value_call() returns once
		/// the label has been assigned.
		/// </summary>
		public Value_callContext call;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Value_callContext value_call() {
			return GetRuleContext<Value_callContext>(0);
		}
		/// <summary>
		/// The bracket accessors here are singular because a method node holds at most the one pair
		/// of brackets that surrounds a subquery target.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public SubqueryContext subquery() {
			return GetRuleContext<SubqueryContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID() { return GetToken(TSqlParser.LOCAL_ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EVENTDATA() { return GetToken(TSqlParser.EVENTDATA, 0); }
		/// <summary>
		/// query_method() looks the child up by type, while the query label is only set on the
		/// alternative that names it. The two agree when both are non-null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Query_methodContext query_method() {
			return GetRuleContext<Query_methodContext>(0);
		}
		public Value_methodContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 489; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterValue_method(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitValue_method(this);
		}
	}

	public partial class Value_callContext : ParserRuleContext {
		/// <summary>
		/// Both arguments of a value call are raw tokens, so their Text holds the text exactly as
		/// lexed, with no nested parse tree.
		/// </summary>
		public IToken xquery;
		public IToken sqltype;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode VALUE() { return GetToken(TSqlParser.VALUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		/// <summary>
		/// Returns every STRING terminal child in order. STRING(i) gives positional access when the
		/// labels were not assigned.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] STRING() { return GetTokens(TSqlParser.STRING); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING(int i) {
			return GetToken(TSqlParser.STRING, i);
		}
		public Value_callContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 490; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterValue_call(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitValue_call(this);
		}
	}

	public partial class Query_methodContext : ParserRuleContext {
		/// <summary>
		/// Query-method targets add table, a Full_table_nameContext, to the local-variable and
		/// identifier forms shared with the other method nodes.
		/// </summary>
		public IToken loc_id;
		public Id_Context value_id;
		public Full_table_nameContext table;
		/// <summary>
		/// call is the Query_callContext child that holds the XQuery string token.
		/// </summary>
		public Query_callContext call;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Query_callContext query_call() {
			return GetRuleContext<Query_callContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public SubqueryContext subquery() {
			return GetRuleContext<SubqueryContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID() { return GetToken(TSqlParser.LOCAL_ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Full_table_nameContext full_table_name() {
			return GetRuleContext<Full_table_nameContext>(0);
		}
		public Query_methodContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 491; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterQuery_method(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitQuery_method(this);
		}
	}

	public partial class Query_callContext : ParserRuleContext {
		/// <summary>
		/// xquery holds the single string argument as a raw token. STRING() returns the same
		/// terminal's node form.
		/// </summary>
		public IToken xquery;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode QUERY() { return GetToken(521, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Query_callContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 492; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterQuery_call(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitQuery_call(this);
		}
	}

	public partial class Exist_methodContext : ParserRuleContext {
		/// <summary>
		/// Exist-method targets are a variable token or an identifier subtree. Subquery targets are
		/// reached through subquery() instead of a label.
		/// </summary>
		public IToken loc_id;
		public Id_Context value_id;
		public Exist_callContext call;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Exist_callContext exist_call() {
			return GetRuleContext<Exist_callContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public SubqueryContext subquery() {
			return GetRuleContext<SubqueryContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID() { return GetToken(TSqlParser.LOCAL_ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Exist_methodContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 493; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterExist_method(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitExist_method(this);
		}
	}

	public partial class Exist_callContext : ParserRuleContext {
		/// <summary>
		/// xquery is the exist call's only argument. Read its Text rather than expecting a child
		/// context.
		/// </summary>
		public IToken xquery;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXIST() { return GetToken(340, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Exist_callContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 494; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterExist_call(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitExist_call(this);
		}
	}

	public partial class Modify_methodContext : ParserRuleContext {
		/// <summary>
		/// Same target shape as the exist-method node. call links to the Modify_callContext child,
		/// which carries the DML string.
		/// </summary>
		public IToken loc_id;
		public Id_Context value_id;
		public Modify_callContext call;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Modify_callContext modify_call() {
			return GetRuleContext<Modify_callContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public SubqueryContext subquery() {
			return GetRuleContext<SubqueryContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID() { return GetToken(TSqlParser.LOCAL_ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Modify_methodContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 495; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterModify_method(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitModify_method(this);
		}
	}

	public partial class Modify_callContext : ParserRuleContext {
		/// <summary>
		/// xml_dml holds the modify argument as one raw string token. Its content is not parsed
		/// further into a subtree here.
		/// </summary>
		public IToken xml_dml;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MODIFY() { return GetToken(455, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Modify_callContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 496; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterModify_call(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitModify_call(this);
		}
	}

	public partial class Nodes_methodContext : ParserRuleContext {
		/// <summary>
		/// The nodes-method node has the same loc_id and value_id target labels, and it keeps its
		/// XQuery argument directly as xquery rather than in a separate call node.
		/// </summary>
		public IToken loc_id;
		public Id_Context value_id;
		public IToken xquery;
		/// <summary>
		/// Returns the first DOT terminal child, which separates the target from the method name,
		/// or null when none was matched.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
	}
}
