namespace TSQLRunner.Tests;

using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using AntlrAPI = Antlr4.Runtime;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public partial class TSqlParser : Parser {
	public partial class BackupContext : Sql_clausesContext {
		public BackupContext(Sql_clausesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterBackup(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitBackup(this);
		}
	}
	public class AnotherContext : Sql_clausesContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Another_statementContext another_statement() {
			return GetRuleContext<Another_statementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		public AnotherContext(Sql_clausesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterAnother(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitAnother(this);
		}
	}
	public class CflContext : Sql_clausesContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Cfl_statementContext cfl_statement() {
			return GetRuleContext<Cfl_statementContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		public CflContext(Sql_clausesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterCfl(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitCfl(this);
		}
	}
	public class DbccSpecialContext : Sql_clausesContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Dbcc_specialContext dbcc_special() {
			return GetRuleContext<Dbcc_specialContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		public DbccSpecialContext(Sql_clausesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDbccSpecial(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDbccSpecial(this);
		}
	}
	public class DdlContext : Sql_clausesContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Ddl_clauseContext ddl_clause() {
			return GetRuleContext<Ddl_clauseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		public DdlContext(Sql_clausesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDdl(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDdl(this);
		}
	}
	public class EmptyContext : Sql_clausesContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI() { return GetToken(TSqlParser.SEMI, 0); }
		public EmptyContext(Sql_clausesContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterEmpty(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitEmpty(this);
		}
	}

	public class Dml_clauseContext : Antlr4.Runtime.ParserRuleContext {
		public Dml_clauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dml_clause; } }
		public Dml_clauseContext() { }
		public virtual void CopyFrom(Dml_clauseContext context) {
			base.CopyFrom(context);
		}
	}
	public class SelectDmlContext : Dml_clauseContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Select_statement_standaloneContext select_statement_standalone() {
			return GetRuleContext<Select_statement_standaloneContext>(0);
		}
		public SelectDmlContext(Dml_clauseContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterSelectDml(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitSelectDml(this);
		}
	}
	public class MergeDmlContext : Dml_clauseContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Merge_statementContext merge_statement() {
			return GetRuleContext<Merge_statementContext>(0);
		}
		public MergeDmlContext(Dml_clauseContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterMergeDml(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitMergeDml(this);
		}
	}
	public class DeleteDmlContext : Dml_clauseContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Delete_statementContext delete_statement() {
			return GetRuleContext<Delete_statementContext>(0);
		}
		public DeleteDmlContext(Dml_clauseContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDeleteDml(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDeleteDml(this);
		}
	}
	public class BulkInsertDmlContext : Dml_clauseContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Bulk_insert_statementContext bulk_insert_statement() {
			return GetRuleContext<Bulk_insert_statementContext>(0);
		}
		public BulkInsertDmlContext(Dml_clauseContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterBulkInsertDml(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitBulkInsertDml(this);
		}
	}
	public class UpdateDmlContext : Dml_clauseContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Update_statementContext update_statement() {
			return GetRuleContext<Update_statementContext>(0);
		}
		public UpdateDmlContext(Dml_clauseContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterUpdateDml(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitUpdateDml(this);
		}
	}
	public class CopyDmlContext : Dml_clauseContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Copy_statementContext copy_statement() {
			return GetRuleContext<Copy_statementContext>(0);
		}
		public CopyDmlContext(Dml_clauseContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterCopyDml(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitCopyDml(this);
		}
	}
	public class InsertDmlContext : Dml_clauseContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Insert_statementContext insert_statement() {
			return GetRuleContext<Insert_statementContext>(0);
		}
		public InsertDmlContext(Dml_clauseContext context) { CopyFrom(context); }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterInsertDml(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitInsertDml(this);
		}
	}

	public class Ddl_clauseContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterContext alter() {
			return GetRuleContext<AlterContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_databaseContext alter_database() {
			return GetRuleContext<Alter_databaseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_schema_sqlContext alter_schema_sql() {
			return GetRuleContext<Alter_schema_sqlContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_tableContext alter_table() {
			return GetRuleContext<Alter_tableContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_or_alterContext create_or_alter() {
			return GetRuleContext<Create_or_alterContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public CreateContext create() {
			return GetRuleContext<CreateContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_databaseContext create_database() {
			return GetRuleContext<Create_databaseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_schemaContext create_schema() {
			return GetRuleContext<Create_schemaContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_table_asContext create_table_as() {
			return GetRuleContext<Create_table_asContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_tableContext create_table() {
			return GetRuleContext<Create_tableContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public DropContext drop() {
			return GetRuleContext<DropContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_databaseContext drop_database() {
			return GetRuleContext<Drop_databaseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_functionContext drop_function() {
			return GetRuleContext<Drop_functionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_procedureContext drop_procedure() {
			return GetRuleContext<Drop_procedureContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_schemaContext drop_schema() {
			return GetRuleContext<Drop_schemaContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_tableContext drop_table() {
			return GetRuleContext<Drop_tableContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Drop_viewContext drop_view() {
			return GetRuleContext<Drop_viewContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Disable_triggerContext disable_trigger() {
			return GetRuleContext<Disable_triggerContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Enable_triggerContext enable_trigger() {
			return GetRuleContext<Enable_triggerContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Lock_tableContext lock_table() {
			return GetRuleContext<Lock_tableContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Truncate_tableContext truncate_table() {
			return GetRuleContext<Truncate_tableContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Update_statisticsContext update_statistics() {
			return GetRuleContext<Update_statisticsContext>(0);
		}
		public Ddl_clauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_ddl_clause; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDdl_clause(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDdl_clause(this);
		}
	}

	public class AlterContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_application_roleContext alter_application_role() {
			return GetRuleContext<Alter_application_roleContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_assemblyContext alter_assembly() {
			return GetRuleContext<Alter_assemblyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_asymmetric_keyContext alter_asymmetric_key() {
			return GetRuleContext<Alter_asymmetric_keyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_authorizationContext alter_authorization() {
			return GetRuleContext<Alter_authorizationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_authorization_for_azure_dwContext alter_authorization_for_azure_dw() {
			return GetRuleContext<Alter_authorization_for_azure_dwContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_authorization_for_parallel_dwContext alter_authorization_for_parallel_dw() {
			return GetRuleContext<Alter_authorization_for_parallel_dwContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_authorization_for_sql_databaseContext alter_authorization_for_sql_database() {
			return GetRuleContext<Alter_authorization_for_sql_databaseContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_availability_groupContext alter_availability_group() {
			return GetRuleContext<Alter_availability_groupContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_certificateContext alter_certificate() {
			return GetRuleContext<Alter_certificateContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_column_encryption_keyContext alter_column_encryption_key() {
			return GetRuleContext<Alter_column_encryption_keyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_credentialContext alter_credential() {
			return GetRuleContext<Alter_credentialContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_cryptographic_providerContext alter_cryptographic_provider() {
			return GetRuleContext<Alter_cryptographic_providerContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_db_roleContext alter_db_role() {
			return GetRuleContext<Alter_db_roleContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_endpointContext alter_endpoint() {
			return GetRuleContext<Alter_endpointContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_external_data_sourceContext alter_external_data_source() {
			return GetRuleContext<Alter_external_data_sourceContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_external_libraryContext alter_external_library() {
			return GetRuleContext<Alter_external_libraryContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_external_resource_poolContext alter_external_resource_pool() {
			return GetRuleContext<Alter_external_resource_poolContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_fulltext_catalogContext alter_fulltext_catalog() {
			return GetRuleContext<Alter_fulltext_catalogContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_fulltext_stoplistContext alter_fulltext_stoplist() {
			return GetRuleContext<Alter_fulltext_stoplistContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_indexContext alter_index() {
			return GetRuleContext<Alter_indexContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_login_azure_sqlContext alter_login_azure_sql() {
			return GetRuleContext<Alter_login_azure_sqlContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_login_azure_sql_dw_and_pdwContext alter_login_azure_sql_dw_and_pdw() {
			return GetRuleContext<Alter_login_azure_sql_dw_and_pdwContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_login_sql_serverContext alter_login_sql_server() {
			return GetRuleContext<Alter_login_sql_serverContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_master_key_azure_sqlContext alter_master_key_azure_sql() {
			return GetRuleContext<Alter_master_key_azure_sqlContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_master_key_sql_serverContext alter_master_key_sql_server() {
			return GetRuleContext<Alter_master_key_sql_serverContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_message_typeContext alter_message_type() {
			return GetRuleContext<Alter_message_typeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_partition_functionContext alter_partition_function() {
			return GetRuleContext<Alter_partition_functionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_partition_schemeContext alter_partition_scheme() {
			return GetRuleContext<Alter_partition_schemeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_remote_service_bindingContext alter_remote_service_binding() {
			return GetRuleContext<Alter_remote_service_bindingContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_resource_governorContext alter_resource_governor() {
			return GetRuleContext<Alter_resource_governorContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_schema_azure_sql_dw_and_pdwContext alter_schema_azure_sql_dw_and_pdw() {
			return GetRuleContext<Alter_schema_azure_sql_dw_and_pdwContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_sequenceContext alter_sequence() {
			return GetRuleContext<Alter_sequenceContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_server_auditContext alter_server_audit() {
			return GetRuleContext<Alter_server_auditContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_server_audit_specificationContext alter_server_audit_specification() {
			return GetRuleContext<Alter_server_audit_specificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_server_configurationContext alter_server_configuration() {
			return GetRuleContext<Alter_server_configurationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_server_roleContext alter_server_role() {
			return GetRuleContext<Alter_server_roleContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_server_role_pdwContext alter_server_role_pdw() {
			return GetRuleContext<Alter_server_role_pdwContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_serviceContext alter_service() {
			return GetRuleContext<Alter_serviceContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_service_master_keyContext alter_service_master_key() {
			return GetRuleContext<Alter_service_master_keyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_symmetric_keyContext alter_symmetric_key() {
			return GetRuleContext<Alter_symmetric_keyContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_userContext alter_user() {
			return GetRuleContext<Alter_userContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_user_azure_sqlContext alter_user_azure_sql() {
			return GetRuleContext<Alter_user_azure_sqlContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_workload_groupContext alter_workload_group() {
			return GetRuleContext<Alter_workload_groupContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Alter_queueContext alter_queue() {
			return GetRuleContext<Alter_queueContext>(0);
		}
		public AlterContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterAlter(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitAlter(this);
		}
	}

	public class Create_or_alterContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_or_alter_broker_priorityContext create_or_alter_broker_priority() {
			return GetRuleContext<Create_or_alter_broker_priorityContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_or_alter_event_sessionContext create_or_alter_event_session() {
			return GetRuleContext<Create_or_alter_event_sessionContext>(0);
		}
		public Create_or_alterContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_or_alter; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterCreate_or_alter(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitCreate_or_alter(this);
		}
	}

	public partial class CreateContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Create_application_roleContext create_application_role() {
			return GetRuleContext<Create_application_roleContext>(0);
		}
	}
}
