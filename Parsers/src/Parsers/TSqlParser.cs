namespace Parsers;

using System;
using System.Diagnostics;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
    public partial class Create_workload_groupContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] REQUEST_MAX_CPU_TIME_SEC() { return GetTokens(555); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REQUEST_MAX_CPU_TIME_SEC(int i) {
			return GetToken(555, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] REQUEST_MEMORY_GRANT_TIMEOUT_SEC() { return GetTokens(557); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REQUEST_MEMORY_GRANT_TIMEOUT_SEC(int i) {
			return GetToken(557, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] MAX_DOP() { return GetTokens(432); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MAX_DOP(int i) {
			return GetToken(432, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] GROUP_MAX_REQUESTS() { return GetTokens(374); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GROUP_MAX_REQUESTS(int i) {
			return GetToken(374, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DEFAULT_DOUBLE_QUOTE() { return GetTokens(305); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT_DOUBLE_QUOTE(int i) {
			return GetToken(305, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXTERNAL() { return GetToken(73, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] LOW() { return GetTokens(426); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOW(int i) {
			return GetToken(426, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] MEDIUM() { return GetTokens(443); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MEDIUM(int i) {
			return GetToken(443, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] HIGH() { return GetTokens(380); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HIGH(int i) {
			return GetToken(380, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DECIMAL() { return GetTokens(TSqlParser.DECIMAL); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL(int i) {
			return GetToken(TSqlParser.DECIMAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Create_workload_groupContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 211; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_workload_group(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_workload_group(this);
		}
	}

	public class Create_xml_schema_collectionContext : ParserRuleContext {
		public Id_Context relational_schema;
		public Id_Context sql_identifier;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode XML() { return GetToken(TSqlParser.XML, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SCHEMA() { return GetToken(163, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COLLECTION() { return GetToken(274, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(8, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID() { return GetToken(TSqlParser.LOCAL_ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		public Create_xml_schema_collectionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 212; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_xml_schema_collection(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_xml_schema_collection(this);
		}
	}

	public class Create_partition_functionContext : ParserRuleContext {
		public Id_Context partition_function_name;
		public Data_typeContext input_parameter_type;
		public Expression_listContext boundary_values;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PARTITION() { return GetToken(498, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FUNCTION() { return GetToken(83, 0); }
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
		public ITerminalNode AS() { return GetToken(8, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RANGE() { return GetToken(526, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FOR() { return GetToken(77, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode VALUES() { return GetToken(200, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Data_typeContext data_type() {
			return GetRuleContext<Data_typeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Expression_listContext expression_list() {
			return GetRuleContext<Expression_listContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LEFT() { return GetToken(104, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RIGHT() { return GetToken(157, 0); }
		public Create_partition_functionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 213; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_partition_function(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_partition_function(this);
		}
	}

	public class Create_partition_schemeContext : ParserRuleContext {
		public Id_Context partition_scheme_name;
		public Id_Context partition_function_name;
		public Id_Context _id_;
		public IList<Id_Context> _file_group_names = new List<Id_Context>();
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] PARTITION() { return GetTokens(498); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PARTITION(int i) {
			return GetToken(498, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SCHEME() { return GetToken(TSqlParser.SCHEME, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(8, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TO() { return GetToken(184, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALL() { return GetToken(3, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Create_partition_schemeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 214; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_partition_scheme(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_partition_scheme(this);
		}
	}

	public class Create_queueContext : ParserRuleContext {
		public Id_Context queue_name;
		public Id_Context filegroup;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode QUEUE() { return GetToken(522, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Full_table_nameContext full_table_name() {
			return GetRuleContext<Full_table_nameContext>(0);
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
		public Queue_settingsContext queue_settings() {
			return GetRuleContext<Queue_settingsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(120, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT() { return GetToken(52, 0); }
		public Create_queueContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 215; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_queue(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_queue(this);
		}
	}

	public class Queue_settingsContext : ParserRuleContext {
		public IToken max_readers;
		public IToken user_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] STATUS() { return GetTokens(TSqlParser.STATUS); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STATUS(int i) {
			return GetToken(TSqlParser.STATUS, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] EQUAL() { return GetTokens(TSqlParser.EQUAL); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL(int i) {
			return GetToken(TSqlParser.EQUAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RETENTION() { return GetToken(563, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ACTIVATION() { return GetToken(217, 0); }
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
		public ITerminalNode POISON_MESSAGE_HANDLING() { return GetToken(506, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] ON() { return GetTokens(120); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON(int i) {
			return GetToken(120, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] OFF() { return GetTokens(118); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF(int i) {
			return GetToken(118, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DROP() { return GetToken(62, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PROCEDURE_NAME() { return GetToken(517, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Func_proc_name_database_schemaContext func_proc_name_database_schema() {
			return GetRuleContext<Func_proc_name_database_schemaContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MAX_QUEUE_READERS() { return GetToken(437, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXECUTE() { return GetToken(69, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(8, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SELF() { return GetToken(TSqlParser.SELF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OWNER() { return GetToken(494, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Queue_settingsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 216; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterQueue_settings(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitQueue_settings(this);
		}
	}

	public class Alter_queueContext : ParserRuleContext {
		public Id_Context queue_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALTER() { return GetToken(5, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode QUEUE() { return GetToken(522, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Full_table_nameContext full_table_name() {
			return GetRuleContext<Full_table_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Queue_settingsContext queue_settings() {
			return GetRuleContext<Queue_settingsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Queue_actionContext queue_action() {
			return GetRuleContext<Queue_actionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Alter_queueContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 217; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_queue(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_queue(this);
		}
	}

	public class Queue_actionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REBUILD() { return GetToken(541, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Queue_rebuild_optionsContext queue_rebuild_options() {
			return GetRuleContext<Queue_rebuild_optionsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REORGANIZE() { return GetToken(551, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOB_COMPACTION() { return GetToken(419, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(120, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF() { return GetToken(118, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MOVE() { return GetToken(457, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TO() { return GetToken(184, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT() { return GetToken(52, 0); }
		public Queue_actionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 218; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterQueue_action(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitQueue_action(this);
		}
	}

	public class Queue_rebuild_optionsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MAXDOP() { return GetToken(439, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		public Queue_rebuild_optionsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 219; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterQueue_rebuild_options(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitQueue_rebuild_options(this);
		}
	}

	public partial class Create_contractContext : ParserRuleContext {
		public Id_Context owner_name;
		public Id_Context message_type_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
	}
}
