using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using System.Diagnostics;
using System.CodeDom.Compiler;
using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;
using Antlr4.Runtime.Tree;
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
	public partial class Create_contractContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONTRACT() { return GetToken(TSqlParser.CONTRACT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Contract_nameContext contract_name() {
			return GetRuleContext<Contract_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTHORIZATION() { return GetToken(TSqlParser.AUTHORIZATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] SENT() { return GetTokens(TSqlParser.SENT); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SENT(int i) {
			return GetToken(TSqlParser.SENT, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] BY() { return GetTokens(TSqlParser.BY); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BY(int i) {
			return GetToken(TSqlParser.BY, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] INITIATOR() { return GetTokens(TSqlParser.INITIATOR); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INITIATOR(int i) {
			return GetToken(TSqlParser.INITIATOR, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] TARGET() { return GetTokens(TSqlParser.TARGET); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TARGET(int i) {
			return GetToken(TSqlParser.TARGET, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] ANY() { return GetTokens(TSqlParser.ANY); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ANY(int i) {
			return GetToken(TSqlParser.ANY, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DEFAULT() { return GetTokens(TSqlParser.DEFAULT); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT(int i) {
			return GetToken(TSqlParser.DEFAULT, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Create_contractContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_contract; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_contract(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_contract(this);
		}
	}

	public class Conversation_statementContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Begin_conversation_timerContext begin_conversation_timer() {
			return GetRuleContext<Begin_conversation_timerContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Begin_conversation_dialogContext begin_conversation_dialog() {
			return GetRuleContext<Begin_conversation_dialogContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public End_conversationContext end_conversation() {
			return GetRuleContext<End_conversationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Get_conversationContext get_conversation() {
			return GetRuleContext<Get_conversationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Send_conversationContext send_conversation() {
			return GetRuleContext<Send_conversationContext>(0);
		}
		public Conversation_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_conversation_statement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterConversation_statement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitConversation_statement(this);
		}
	}

	public class Message_statementContext : Antlr4.Runtime.ParserRuleContext {
		public Id_Context message_type_name;
		public Id_Context owner_name;
		public Id_Context schema_collection_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MESSAGE() { return GetToken(TSqlParser.MESSAGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TYPE() { return GetToken(TSqlParser.TYPE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode VALIDATION() { return GetToken(TSqlParser.VALIDATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AUTHORIZATION() { return GetToken(TSqlParser.AUTHORIZATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NONE() { return GetToken(TSqlParser.NONE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EMPTY() { return GetToken(TSqlParser.EMPTY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WELL_FORMED_XML() { return GetToken(TSqlParser.WELL_FORMED_XML, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode VALID_XML() { return GetToken(TSqlParser.VALID_XML, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SCHEMA() { return GetToken(TSqlParser.SCHEMA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COLLECTION() { return GetToken(TSqlParser.COLLECTION, 0); }
		public Message_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_message_statement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterMessage_statement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitMessage_statement(this);
		}
	}

	public class Merge_statementContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MERGE() { return GetToken(TSqlParser.MERGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Ddl_objectContext ddl_object() {
			return GetRuleContext<Ddl_objectContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode USING() { return GetToken(TSqlParser.USING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_sourcesContext table_sources() {
			return GetRuleContext<Table_sourcesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Search_conditionContext search_condition() {
			return GetRuleContext<Search_conditionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public With_expressionContext with_expression() {
			return GetRuleContext<With_expressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TOP() { return GetToken(TSqlParser.TOP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INTO() { return GetToken(TSqlParser.INTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Insert_with_table_hintsContext insert_with_table_hints() {
			return GetRuleContext<Insert_with_table_hintsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public As_table_aliasContext as_table_alias() {
			return GetRuleContext<As_table_aliasContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public When_matchesContext[] when_matches() {
			return GetRuleContexts<When_matchesContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public When_matchesContext when_matches(int i) {
			return GetRuleContext<When_matchesContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Output_clauseContext output_clause() {
			return GetRuleContext<Output_clauseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Option_clauseContext option_clause() {
			return GetRuleContext<Option_clauseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PERCENT() { return GetToken(TSqlParser.PERCENT, 0); }
		public Merge_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_merge_statement; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterMerge_statement(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitMerge_statement(this);
		}
	}

	public class When_matchesContext : Antlr4.Runtime.ParserRuleContext {
		public When_matchesContext() { }
		public virtual void CopyFrom(When_matchesContext context) {
			base.CopyFrom(context);
		}

		public When_matchesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_when_matches; } }
	}
	public class When_not_matched_by_targetContext : When_matchesContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WHEN() { return GetToken(TSqlParser.WHEN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NOT() { return GetToken(TSqlParser.NOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MATCHED() { return GetToken(TSqlParser.MATCHED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode THEN() { return GetToken(TSqlParser.THEN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Merge_not_matchedContext merge_not_matched() {
			return GetRuleContext<Merge_not_matchedContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BY() { return GetToken(TSqlParser.BY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TARGET() { return GetToken(TSqlParser.TARGET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AND() { return GetToken(TSqlParser.AND, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Search_conditionContext search_condition() {
			return GetRuleContext<Search_conditionContext>(0);
		}
		public When_not_matched_by_targetContext(When_matchesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterWhen_not_matched_by_target(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitWhen_not_matched_by_target(this);
		}
	}
	public class When_matchedContext : When_matchesContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] WHEN() { return GetTokens(TSqlParser.WHEN); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WHEN(int i) {
			return GetToken(TSqlParser.WHEN, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] MATCHED() { return GetTokens(TSqlParser.MATCHED); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MATCHED(int i) {
			return GetToken(TSqlParser.MATCHED, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] THEN() { return GetTokens(TSqlParser.THEN); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode THEN(int i) {
			return GetToken(TSqlParser.THEN, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Merge_matchedContext[] merge_matched() {
			return GetRuleContexts<Merge_matchedContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Merge_matchedContext merge_matched(int i) {
			return GetRuleContext<Merge_matchedContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] AND() { return GetTokens(TSqlParser.AND); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AND(int i) {
			return GetToken(TSqlParser.AND, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Search_conditionContext[] search_condition() {
			return GetRuleContexts<Search_conditionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Search_conditionContext search_condition(int i) {
			return GetRuleContext<Search_conditionContext>(i);
		}
		public When_matchedContext(When_matchesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterWhen_matched(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitWhen_matched(this);
		}
	}
	public class When_not_matched_by_sourceContext : When_matchesContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] WHEN() { return GetTokens(TSqlParser.WHEN); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WHEN(int i) {
			return GetToken(TSqlParser.WHEN, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] NOT() { return GetTokens(TSqlParser.NOT); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NOT(int i) {
			return GetToken(TSqlParser.NOT, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] MATCHED() { return GetTokens(TSqlParser.MATCHED); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MATCHED(int i) {
			return GetToken(TSqlParser.MATCHED, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] BY() { return GetTokens(TSqlParser.BY); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BY(int i) {
			return GetToken(TSqlParser.BY, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] SOURCE() { return GetTokens(TSqlParser.SOURCE); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SOURCE(int i) {
			return GetToken(TSqlParser.SOURCE, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] THEN() { return GetTokens(TSqlParser.THEN); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode THEN(int i) {
			return GetToken(TSqlParser.THEN, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Merge_matchedContext[] merge_matched() {
			return GetRuleContexts<Merge_matchedContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Merge_matchedContext merge_matched(int i) {
			return GetRuleContext<Merge_matchedContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] AND() { return GetTokens(TSqlParser.AND); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AND(int i) {
			return GetToken(TSqlParser.AND, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Search_conditionContext[] search_condition() {
			return GetRuleContexts<Search_conditionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Search_conditionContext search_condition(int i) {
			return GetRuleContext<Search_conditionContext>(i);
		}
		public When_not_matched_by_sourceContext(When_matchesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterWhen_not_matched_by_source(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitWhen_not_matched_by_source(this);
		}
	}

	public class Merge_matchedContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode UPDATE() { return GetToken(TSqlParser.UPDATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SET() { return GetToken(TSqlParser.SET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Update_elemContext[] update_elem() {
			return GetRuleContexts<Update_elemContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Update_elemContext update_elem(int i) {
			return GetRuleContext<Update_elemContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELETE() { return GetToken(TSqlParser.DELETE, 0); }
		public Merge_matchedContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_merge_matched; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterMerge_matched(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitMerge_matched(this);
		}
	}

	public class Merge_not_matchedContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INSERT() { return GetToken(TSqlParser.INSERT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_value_constructorContext table_value_constructor() {
			return GetRuleContext<Table_value_constructorContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT() { return GetToken(TSqlParser.DEFAULT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode VALUES() { return GetToken(TSqlParser.VALUES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Column_name_listContext column_name_list() {
			return GetRuleContext<Column_name_listContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public Merge_not_matchedContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_merge_not_matched; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterMerge_not_matched(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitMerge_not_matched(this);
		}
	}

	public partial class Delete_statementContext : Antlr4.Runtime.ParserRuleContext {
		public IToken cursor_var;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELETE() { return GetToken(TSqlParser.DELETE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Delete_statement_fromContext delete_statement_from() {
			return GetRuleContext<Delete_statement_fromContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public With_expressionContext with_expression() {
			return GetRuleContext<With_expressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TOP() { return GetToken(TSqlParser.TOP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
	}
}
