/*
 * Parse-tree node classes for T-SQL queries: SELECT specifications, set-operator chains, TOP,
 * ORDER BY with OFFSET/FETCH, FOR XML/JSON clauses and a predicate alternative. Each node has
 * typed accessors that search only its direct children, by token type or by context type. Public
 * label fields are left for the parser to fill, so callers can tell apart children of the same
 * type. A Query_expressionContext can hold a bracketed inner Query_expressionContext or a
 * Query_specificationContext followed by Sql_unionContext arms, and each arm can hold another
 * bracketed query expression, so trees nest recursively. EnterRule and ExitRule route a tree walk
 * to ITSqlParserListener callbacks.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	public partial class Regular_predicateContext : PredicateContext {
		/// <summary>
		/// Returns the first direct STRING child, or null when there is none. Every single-token
		/// accessor here returns null for a missing token instead of throwing, so test for null
		/// before reading Text.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode IS() { return GetToken(TSqlParser.IS, 0); }
		/// <summary>
		/// Returns the first direct Null_notnullContext child, or null when this predicate has
		/// none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Null_notnullContext null_notnull() {
			return GetRuleContext<Null_notnullContext>(0);
		}
		/// <summary>
		/// Builds this alternative from an already-parsed PredicateContext. CopyFrom takes over its
		/// parent, invoking state, start and stop tokens and children, so the accessors above see
		/// the same children. RuleIndex is not overridden here, so the inherited value is reported.
		/// </summary>
		public Regular_predicateContext(PredicateContext context) { CopyFrom(context); }
		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over the marked member when Just My Code is
		/// enabled.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The as-cast yields null for a listener that does not implement ITSqlParserListener,
			// so such a listener is skipped without error and gets no callback.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterRegular_predicate(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitRegular_predicate(this);
		}
	}

	public partial class Query_expressionContext : ParserRuleContext {
		/// <summary>
		/// Label slot for one sql_union child. Nothing in this class assigns it, so it stays null
		/// unless the parser stores a value.
		/// </summary>
		public Sql_unionContext _sql_union;
		/// <summary>
		/// Starts as an empty list on every node. It holds the labeled sql_union children so
		/// callers can iterate them without scanning Children.
		/// </summary>
		public IList<Sql_unionContext> _unions = new List<Sql_unionContext>();
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		/// <summary>
		/// Returns only a direct child, which is the query expression inside this node's own
		/// brackets. Query expressions nested inside union arms belong to their Sql_unionContext
		/// and are not found here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Query_expressionContext query_expression() {
			return GetRuleContext<Query_expressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		/// <summary>
		/// Returns all direct Sql_unionContext children in source order. The result is an empty
		/// array, not null, when no set operator follows.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Sql_unionContext[] sql_union() {
			return GetRuleContexts<Sql_unionContext>();
		}
		/// <summary>
		/// The index counts Sql_unionContext children only, and an index out of range gives null.
		/// For "A UNION B EXCEPT C", sql_union(0) is the UNION B arm, sql_union(1) is the EXCEPT C
		/// arm, and sql_union(2) is null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Sql_unionContext sql_union(int i) {
			return GetRuleContext<Sql_unionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public Query_specificationContext query_specification() {
			return GetRuleContext<Query_specificationContext>(0);
		}
		/// <summary>
		/// Finds only a direct ORDER BY child. An ORDER BY inside a bracketed inner expression is
		/// found on that inner node.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Order_by_clauseContext order_by_clause() {
			return GetRuleContext<Order_by_clauseContext>(0);
		}
		public Query_expressionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Ties this node to its rule constant, which is used to print rule names and by code that
		/// switches on rule type.
		/// </summary>
		public override int RuleIndex { get { return RULE_query_expression; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterQuery_expression(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitQuery_expression(this);
		}
	}

	public partial class Sql_unionContext : ParserRuleContext {
		/// <summary>
		/// Label slots for the two operand forms an arm can carry after its set operator: spec for
		/// a plain specification and op for a bracketed query expression. Check each for null.
		/// </summary>
		public Query_specificationContext spec;
		public Query_expressionContext op;
		/// <summary>
		/// Returns the arm's set-operator child, or null if there is none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Set_operatorContext set_operator() {
			return GetRuleContext<Set_operatorContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public Query_specificationContext query_specification() {
			return GetRuleContext<Query_specificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public Query_expressionContext query_expression() {
			return GetRuleContext<Query_expressionContext>(0);
		}
		public Sql_unionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_sql_union; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterSql_union(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitSql_union(this);
		}
	}

	public partial class Query_specificationContext : ParserRuleContext {
		/// <summary>
		/// Holds the ALL or DISTINCT token written after SELECT, or null when neither appears.
		/// Compare its Type with TSqlParser.ALL or TSqlParser.DISTINCT.
		/// </summary>
		public IToken allOrDistinct;
		public Top_clauseContext top;
		public Select_listContext columns;
		/// <summary>
		/// Label for the INTO target table. It is null when the query has no INTO.
		/// </summary>
		public Full_table_nameContext into;
		public Table_sourcesContext from;
		/// <summary>
		/// where and having both hold Search_conditionContext nodes, so these labels are the
		/// dependable way to tell the two clauses apart.
		/// </summary>
		public Search_conditionContext where;
		/// <summary>
		/// Holds the ALL token written after GROUP BY, or null when none appears.
		/// </summary>
		public IToken groupByAll;
		public Group_by_itemContext _group_by_item;
		/// <summary>
		/// Single label slot plus a list that starts empty for the labeled group-by items, in the
		/// order they are stored.
		/// </summary>
		public IList<Group_by_itemContext> _groupBys = new List<Group_by_itemContext>();
		public Search_conditionContext having;
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode SELECT() { return GetToken(TSqlParser.SELECT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public Select_listContext select_list() {
			return GetRuleContext<Select_listContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode INTO() { return GetToken(TSqlParser.INTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode FROM() { return GetToken(TSqlParser.FROM, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode WHERE() { return GetToken(TSqlParser.WHERE, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode GROUP() { return GetToken(TSqlParser.GROUP, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode BY() { return GetToken(TSqlParser.BY, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode HAVING() { return GetToken(TSqlParser.HAVING, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public Top_clauseContext top_clause() {
			return GetRuleContext<Top_clauseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public Full_table_nameContext full_table_name() {
			return GetRuleContext<Full_table_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public Table_sourcesContext table_sources() {
			return GetRuleContext<Table_sourcesContext>(0);
		}
		/// <summary>
		/// Returns all direct Search_conditionContext children in source order, which covers WHERE
		/// and HAVING together.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Search_conditionContext[] search_condition() {
			return GetRuleContexts<Search_conditionContext>();
		}
		/// <summary>
		/// The index is a position among search conditions and is not tied to a clause. With "WHERE
		/// a=1 HAVING b&gt;2", index 0 is the WHERE condition and index 1 the HAVING condition.
		/// With only HAVING present, index 0 is the HAVING condition, so prefer the where and
		/// having labels.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Search_conditionContext search_condition(int i) {
			return GetRuleContext<Search_conditionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public Group_by_itemContext[] group_by_item() {
			return GetRuleContexts<Group_by_itemContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode] public Group_by_itemContext group_by_item(int i) {
			return GetRuleContext<Group_by_itemContext>(i);
		}
		/// <summary>
		/// ALL can appear more than once, so these accessors are indexed. In "SELECT ALL ... GROUP
		/// BY ALL x", ALL(0) is the one after SELECT and ALL(1) the one after GROUP BY. With only
		/// GROUP BY ALL, ALL(0) is that one, which is why allOrDistinct and groupByAll exist.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] ALL() { return GetTokens(TSqlParser.ALL); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ALL(int i) {
			return GetToken(TSqlParser.ALL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode DISTINCT() { return GetToken(TSqlParser.DISTINCT, 0); }
		/// <summary>
		/// Counts only commas that are direct children. Separators inside child contexts, such as
		/// the select list, are not included.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		/// <summary>
		/// Stores the parent and the invoking state. The label fields start null and _groupBys
		/// starts empty.
		/// </summary>
		public Query_specificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_query_specification; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterQuery_specification(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitQuery_specification(this);
		}
	}

	public partial class Top_clauseContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode TOP() { return GetToken(TSqlParser.TOP, 0); }
		/// <summary>
		/// Check which of top_percent and top_count returns non-null to tell which form the TOP
		/// clause took.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Top_percentContext top_percent() {
			return GetRuleContext<Top_percentContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public Top_countContext top_count() {
			return GetRuleContext<Top_countContext>(0);
		}
		/// <summary>
		/// WITH and TIES are separate tokens. Test each for null rather than assuming that one
		/// implies the other.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode TIES() { return GetToken(TSqlParser.TIES, 0); }
		public Top_clauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_top_clause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterTop_clause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitTop_clause(this);
		}
	}

	public partial class Top_percentContext : ParserRuleContext {
		/// <summary>
		/// percent_constant holds a literal token and topper_expression an expression node. Test
		/// which one is non-null to read the amount.
		/// </summary>
		public IToken percent_constant;
		public ExpressionContext topper_expression;
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode PERCENT() { return GetToken(TSqlParser.PERCENT, 0); }
		/// <summary>
		/// Only the accessor that matches the literal's token type returns non-null.
		/// percent_constant gives the token whatever its type.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode REAL() { return GetToken(TSqlParser.REAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode FLOAT() { return GetToken(TSqlParser.FLOAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		/// <summary>
		/// Bracket tokens sit directly in this node around the expression form; they are null when
		/// the literal form is used.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public Top_percentContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_top_percent; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterTop_percent(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitTop_percent(this);
		}
	}

	public partial class Top_countContext : ParserRuleContext {
		/// <summary>
		/// Same shape as the percent form: count_constant holds a literal token and
		/// topcount_expression an expression. Only one of them is expected to be set.
		/// </summary>
		public IToken count_constant;
		public ExpressionContext topcount_expression;
		/// <summary>
		/// Only a DECIMAL accessor exists for the literal count, whereas the percent form also has
		/// REAL and FLOAT accessors.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public Top_countContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_top_count; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterTop_count(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitTop_count(this);
		}
	}

	public partial class Order_by_clauseContext : ParserRuleContext {
		/// <summary>
		/// Single label slot, plus a list that starts empty for the ordered sort keys. The list
		/// order is the sort priority.
		/// </summary>
		public Order_by_expressionContext _order_by_expression;
		public IList<Order_by_expressionContext> _order_bys = new List<Order_by_expressionContext>();
		/// <summary>
		/// offset_exp and fetch_exp separate the two ExpressionContext children. offset_rows and
		/// fetch_rows keep the ROW or ROWS token of each part, and fetch_offset keeps FIRST or
		/// NEXT.
		/// </summary>
		public ExpressionContext offset_exp;
		public IToken offset_rows;
		public IToken fetch_offset;
		public ExpressionContext fetch_exp;
		public IToken fetch_rows;
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ORDER() { return GetToken(TSqlParser.ORDER, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode BY() { return GetToken(TSqlParser.BY, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public Order_by_expressionContext[] order_by_expression() {
			return GetRuleContexts<Order_by_expressionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode] public Order_by_expressionContext order_by_expression(int i) {
			return GetRuleContext<Order_by_expressionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode OFFSET() { return GetToken(TSqlParser.OFFSET, 0); }
		/// <summary>
		/// Returns direct ExpressionContext children only. Sort keys are nested inside
		/// Order_by_expressionContext, so this holds just the OFFSET and FETCH amounts, with
		/// expression(0) the offset and expression(1) the fetch count when both appear.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode] public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		/// <summary>
		/// ROW and ROWS are indexed separately, not by clause. In "OFFSET 10 ROWS FETCH NEXT 1 ROW
		/// ONLY", ROWS(0) belongs to OFFSET and ROW(0) to FETCH, so use offset_rows and fetch_rows
		/// to tell them apart.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] ROW() { return GetTokens(TSqlParser.ROW); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ROW(int i) {
			return GetToken(TSqlParser.ROW, i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] ROWS() { return GetTokens(TSqlParser.ROWS); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ROWS(int i) {
			return GetToken(TSqlParser.ROWS, i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode FETCH() { return GetToken(TSqlParser.FETCH, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ONLY() { return GetToken(TSqlParser.ONLY, 0); }
		/// <summary>
		/// FIRST and NEXT are separate accessors; fetch_offset holds whichever one was written.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode FIRST() { return GetToken(TSqlParser.FIRST, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode NEXT() { return GetToken(TSqlParser.NEXT, 0); }
		public Order_by_clauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_order_by_clause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterOrder_by_clause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitOrder_by_clause(this);
		}
	}

	public partial class For_clauseContext : ParserRuleContext {
		/// <summary>
		/// Tell the clause's form by which of the keyword accessors returns non-null: BROWSE, XML
		/// with RAW, AUTO, EXPLICIT or PATH, or JSON.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode FOR() { return GetToken(TSqlParser.FOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode BROWSE() { return GetToken(TSqlParser.BROWSE, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode XML() { return GetToken(TSqlParser.XML, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RAW() { return GetToken(TSqlParser.RAW, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode AUTO() { return GetToken(TSqlParser.AUTO, 0); }
		/// <summary>
		/// Returns the directive children in source order, or an empty array when there are none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public Xml_common_directivesContext[] xml_common_directives() {
			return GetRuleContexts<Xml_common_directivesContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode] public Xml_common_directivesContext xml_common_directives(int i) {
			return GetRuleContext<Xml_common_directivesContext>(i);
		}
		/// <summary>
		/// Counts only direct commas. A comma held inside an Xml_common_directivesContext child is
		/// not included.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ELEMENTS() { return GetToken(TSqlParser.ELEMENTS, 0); }
		/// <summary>
		/// Brackets and strings written directly in this node are indexed in source order.
		/// STRING(i) sits between LR_BRACKET(i) and RR_BRACKET(i) only while each bracket pair
		/// encloses exactly one string.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] LR_BRACKET() { return GetTokens(TSqlParser.LR_BRACKET); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LR_BRACKET(int i) {
			return GetToken(TSqlParser.LR_BRACKET, i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] STRING() { return GetTokens(TSqlParser.STRING); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode STRING(int i) {
			return GetToken(TSqlParser.STRING, i);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode[] RR_BRACKET() { return GetTokens(TSqlParser.RR_BRACKET); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RR_BRACKET(int i) {
			return GetToken(TSqlParser.RR_BRACKET, i);
		}
		/// <summary>
		/// XMLDATA, XMLSCHEMA, XSINIL and ABSENT are option keywords, and each accessor is null
		/// unless that keyword appears directly in this node.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode XMLDATA() { return GetToken(TSqlParser.XMLDATA, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode XMLSCHEMA() { return GetToken(TSqlParser.XMLSCHEMA, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode XSINIL() { return GetToken(TSqlParser.XSINIL, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ABSENT() { return GetToken(TSqlParser.ABSENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode EXPLICIT() { return GetToken(TSqlParser.EXPLICIT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode PATH() { return GetToken(TSqlParser.PATH, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode JSON() { return GetToken(TSqlParser.JSON, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ROOT() { return GetToken(TSqlParser.ROOT, 0); }
		/// <summary>
		/// These JSON option tokens are each null unless written.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode INCLUDE_NULL_VALUES() { return GetToken(TSqlParser.INCLUDE_NULL_VALUES, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode WITHOUT_ARRAY_WRAPPER() { return GetToken(TSqlParser.WITHOUT_ARRAY_WRAPPER, 0); }
		public For_clauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_for_clause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterFor_clause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitFor_clause(this);
		}
	}

	public partial class Xml_common_directivesContext : ParserRuleContext {
		/// <summary>
		/// Each directive node holds its own COMMA, so that comma is not counted by
		/// For_clauseContext.COMMA().
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode BINARY_BASE64() { return GetToken(TSqlParser.BINARY_BASE64, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode TYPE() { return GetToken(TSqlParser.TYPE, 0); }
		/// <summary>
		/// A ROOT written inside a directive is found here and not on the parent For_clauseContext.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ROOT() { return GetToken(TSqlParser.ROOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public Xml_common_directivesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_xml_common_directives; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterXml_common_directives(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitXml_common_directives(this);
		}
	}

	public partial class Order_by_expressionContext : ParserRuleContext {
		/// <summary>
		/// order_by labels the sort key. ascending and descending keep the direction token, and
		/// both are null when no direction was written.
		/// </summary>
		public ExpressionContext order_by;
		public IToken ascending;
		public IToken descending;
		/// <summary>
		/// Returns the first direct ExpressionContext child, which is the same node the order_by
		/// label refers to once it is set.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode ASC() { return GetToken(TSqlParser.ASC, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode DESC() { return GetToken(TSqlParser.DESC, 0); }
		public Order_by_expressionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_order_by_expression; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterOrder_by_expression(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitOrder_by_expression(this);
		}
	}

	public partial class Group_by_itemContext : ParserRuleContext {
		/// <summary>
		/// Returns all direct ExpressionContext children in source order, or an empty array when
		/// there are none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
	}
}
