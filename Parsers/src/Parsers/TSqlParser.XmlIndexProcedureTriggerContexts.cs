using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime.Tree;

#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 1591
#pragma warning disable 419
#pragma warning disable CA1861
#pragma warning disable CS0168

namespace Parsers {
using IToken = Antlr4.Runtime.IToken;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
	public partial class Create_xml_indexContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_nameContext table_name() {
			return GetRuleContext<Table_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PRIMARY() { return GetToken(TSqlParser.PRIMARY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode USING() { return GetToken(TSqlParser.USING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Index_optionsContext index_options() {
			return GetRuleContext<Index_optionsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FOR() { return GetToken(TSqlParser.FOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode VALUE() { return GetToken(TSqlParser.VALUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PATH() { return GetToken(TSqlParser.PATH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PROPERTY() { return GetToken(TSqlParser.PROPERTY, 0); }
		public Create_xml_indexContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_xml_index; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_xml_index(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_xml_index(this);
		}
	}

	public class Create_or_alter_procedureContext : ParserRuleContext {
		public IToken proc;
		public Func_proc_name_schemaContext procName;
		[System.Diagnostics.DebuggerNonUserCode]
		public Func_proc_name_schemaContext func_proc_name_schema() {
			return GetRuleContext<Func_proc_name_schemaContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PROC() { return GetToken(TSqlParser.PROC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PROCEDURE() { return GetToken(TSqlParser.PROCEDURE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BEGIN() { return GetToken(TSqlParser.BEGIN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ATOMIC() { return GetToken(TSqlParser.ATOMIC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] WITH() { return GetTokens(TSqlParser.WITH); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH(int i) {
			return GetToken(TSqlParser.WITH, i);
		}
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
		public ITerminalNode END() { return GetToken(TSqlParser.END, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public As_external_nameContext as_external_name() {
			return GetRuleContext<As_external_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] SEMI() { return GetTokens(TSqlParser.SEMI); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI(int i) {
			return GetToken(TSqlParser.SEMI, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Procedure_optionContext[] procedure_option() {
			return GetRuleContexts<Procedure_optionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Procedure_optionContext procedure_option(int i) {
			return GetRuleContext<Procedure_optionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FOR() { return GetToken(TSqlParser.FOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REPLICATION() { return GetToken(TSqlParser.REPLICATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(TSqlParser.AS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Procedure_paramContext[] procedure_param() {
			return GetRuleContexts<Procedure_paramContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Procedure_paramContext procedure_param(int i) {
			return GetRuleContext<Procedure_paramContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Atomic_set_optionContext[] atomic_set_option() {
			return GetRuleContexts<Atomic_set_optionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Atomic_set_optionContext atomic_set_option(int i) {
			return GetRuleContext<Atomic_set_optionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Sql_clausesContext[] sql_clauses() {
			return GetRuleContexts<Sql_clausesContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Sql_clausesContext sql_clauses(int i) {
			return GetRuleContext<Sql_clausesContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OR() { return GetToken(TSqlParser.OR, 0); }
		public Create_or_alter_procedureContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_or_alter_procedure; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_or_alter_procedure(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_or_alter_procedure(this);
		}
	}

	public class Atomic_set_optionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LANGUAGE() { return GetToken(TSqlParser.LANGUAGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ID() { return GetToken(TSqlParser.ID, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRANSACTION() { return GetToken(TSqlParser.TRANSACTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ISOLATION() { return GetToken(TSqlParser.ISOLATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LEVEL() { return GetToken(TSqlParser.LEVEL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SNAPSHOT() { return GetToken(TSqlParser.SNAPSHOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REPEATABLE() { return GetToken(TSqlParser.REPEATABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode READ() { return GetToken(TSqlParser.READ, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SERIALIZABLE() { return GetToken(TSqlParser.SERIALIZABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEFIRST() { return GetToken(TSqlParser.DATEFIRST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATEFORMAT() { return GetToken(TSqlParser.DATEFORMAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELAYED_DURABILITY() { return GetToken(TSqlParser.DELAYED_DURABILITY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF() { return GetToken(TSqlParser.OFF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		public Atomic_set_optionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_atomic_set_option; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAtomic_set_option(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAtomic_set_option(this);
		}
	}

	public class As_external_nameContext : ParserRuleContext {
		public Id_Context assembly_name;
		public Id_Context class_name;
		public Id_Context method_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EXTERNAL() { return GetToken(TSqlParser.EXTERNAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NAME() { return GetToken(TSqlParser.NAME, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		public As_external_nameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_as_external_name; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAs_external_name(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAs_external_name(this);
		}
	}

	public class Create_or_alter_triggerContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_or_alter_dml_triggerContext create_or_alter_dml_trigger() {
			return GetRuleContext<Create_or_alter_dml_triggerContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_or_alter_ddl_triggerContext create_or_alter_ddl_trigger() {
			return GetRuleContext<Create_or_alter_ddl_triggerContext>(0);
		}
		public Create_or_alter_triggerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_or_alter_trigger; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_or_alter_trigger(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_or_alter_trigger(this);
		}
	}

	public class Create_or_alter_dml_triggerContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRIGGER() { return GetToken(TSqlParser.TRIGGER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Simple_nameContext simple_name() {
			return GetRuleContext<Simple_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_nameContext table_name() {
			return GetRuleContext<Table_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Dml_trigger_operationContext[] dml_trigger_operation() {
			return GetRuleContexts<Dml_trigger_operationContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Dml_trigger_operationContext dml_trigger_operation(int i) {
			return GetRuleContext<Dml_trigger_operationContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(TSqlParser.AS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] FOR() { return GetTokens(TSqlParser.FOR); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FOR(int i) {
			return GetToken(TSqlParser.FOR, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AFTER() { return GetToken(TSqlParser.AFTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INSTEAD() { return GetToken(TSqlParser.INSTEAD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OF() { return GetToken(TSqlParser.OF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] WITH() { return GetTokens(TSqlParser.WITH); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH(int i) {
			return GetToken(TSqlParser.WITH, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Dml_trigger_optionContext[] dml_trigger_option() {
			return GetRuleContexts<Dml_trigger_optionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Dml_trigger_optionContext dml_trigger_option(int i) {
			return GetRuleContext<Dml_trigger_optionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode APPEND() { return GetToken(TSqlParser.APPEND, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NOT() { return GetToken(TSqlParser.NOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REPLICATION() { return GetToken(TSqlParser.REPLICATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Sql_clausesContext[] sql_clauses() {
			return GetRuleContexts<Sql_clausesContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Sql_clausesContext sql_clauses(int i) {
			return GetRuleContext<Sql_clausesContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OR() { return GetToken(TSqlParser.OR, 0); }
		public Create_or_alter_dml_triggerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_or_alter_dml_trigger; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_or_alter_dml_trigger(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_or_alter_dml_trigger(this);
		}
	}

	public class Dml_trigger_optionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENCRYPTION() { return GetToken(TSqlParser.ENCRYPTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Execute_clauseContext execute_clause() {
			return GetRuleContext<Execute_clauseContext>(0);
		}
		public Dml_trigger_optionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dml_trigger_option; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDml_trigger_option(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDml_trigger_option(this);
		}
	}

	public class Dml_trigger_operationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode INSERT() { return GetToken(TSqlParser.INSERT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode UPDATE() { return GetToken(TSqlParser.UPDATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELETE() { return GetToken(TSqlParser.DELETE, 0); }
		public Dml_trigger_operationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dml_trigger_operation; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDml_trigger_operation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDml_trigger_operation(this);
		}
	}

	public class Create_or_alter_ddl_triggerContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRIGGER() { return GetToken(TSqlParser.TRIGGER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Simple_nameContext simple_name() {
			return GetRuleContext<Simple_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Ddl_trigger_operationContext[] ddl_trigger_operation() {
			return GetRuleContexts<Ddl_trigger_operationContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Ddl_trigger_operationContext ddl_trigger_operation(int i) {
			return GetRuleContext<Ddl_trigger_operationContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AS() { return GetToken(TSqlParser.AS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FOR() { return GetToken(TSqlParser.FOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AFTER() { return GetToken(TSqlParser.AFTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALL() { return GetToken(TSqlParser.ALL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SERVER() { return GetToken(TSqlParser.SERVER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATABASE() { return GetToken(TSqlParser.DATABASE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Dml_trigger_optionContext[] dml_trigger_option() {
			return GetRuleContexts<Dml_trigger_optionContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Dml_trigger_optionContext dml_trigger_option(int i) {
			return GetRuleContext<Dml_trigger_optionContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Sql_clausesContext[] sql_clauses() {
			return GetRuleContexts<Sql_clausesContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Sql_clausesContext sql_clauses(int i) {
			return GetRuleContext<Sql_clausesContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OR() { return GetToken(TSqlParser.OR, 0); }
		public Create_or_alter_ddl_triggerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_or_alter_ddl_trigger; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_or_alter_ddl_trigger(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_or_alter_ddl_trigger(this);
		}
	}
}
} // namespace Parsers
