namespace Parsers {
using Antlr4.Runtime.Misc;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.Diagnostics.DebuggerNonUserCode]
[System.CLSCompliant(false)]
public partial class SnowflakeParserBaseListener : ISnowflakeParserListener {
	public virtual void EnterSnowflake_file([NotNull] SnowflakeParser.Snowflake_fileContext context) { }

	public virtual void ExitSnowflake_file([NotNull] SnowflakeParser.Snowflake_fileContext context) { }

	public virtual void EnterBatch([NotNull] SnowflakeParser.BatchContext context) { }

	public virtual void ExitBatch([NotNull] SnowflakeParser.BatchContext context) { }

	public virtual void EnterSql_command([NotNull] SnowflakeParser.Sql_commandContext context) { }

	public virtual void ExitSql_command([NotNull] SnowflakeParser.Sql_commandContext context) { }

	public virtual void EnterDdl_command([NotNull] SnowflakeParser.Ddl_commandContext context) { }

	public virtual void ExitDdl_command([NotNull] SnowflakeParser.Ddl_commandContext context) { }

	public virtual void EnterDml_command([NotNull] SnowflakeParser.Dml_commandContext context) { }

	public virtual void ExitDml_command([NotNull] SnowflakeParser.Dml_commandContext context) { }

	public virtual void EnterInsert_statement([NotNull] SnowflakeParser.Insert_statementContext context) { }

	public virtual void ExitInsert_statement([NotNull] SnowflakeParser.Insert_statementContext context) { }

	public virtual void EnterInsert_multi_table_statement([NotNull] SnowflakeParser.Insert_multi_table_statementContext context) { }

	public virtual void ExitInsert_multi_table_statement([NotNull] SnowflakeParser.Insert_multi_table_statementContext context) { }

	public virtual void EnterInto_clause2([NotNull] SnowflakeParser.Into_clause2Context context) { }

	public virtual void ExitInto_clause2([NotNull] SnowflakeParser.Into_clause2Context context) { }

	public virtual void EnterValues_list([NotNull] SnowflakeParser.Values_listContext context) { }

	public virtual void ExitValues_list([NotNull] SnowflakeParser.Values_listContext context) { }

	public virtual void EnterValue_item([NotNull] SnowflakeParser.Value_itemContext context) { }

	public virtual void ExitValue_item([NotNull] SnowflakeParser.Value_itemContext context) { }

	public virtual void EnterMerge_statement([NotNull] SnowflakeParser.Merge_statementContext context) { }

	public virtual void ExitMerge_statement([NotNull] SnowflakeParser.Merge_statementContext context) { }

	public virtual void EnterMerge_matches([NotNull] SnowflakeParser.Merge_matchesContext context) { }

	public virtual void ExitMerge_matches([NotNull] SnowflakeParser.Merge_matchesContext context) { }

	public virtual void EnterMerge_update_delete([NotNull] SnowflakeParser.Merge_update_deleteContext context) { }

	public virtual void ExitMerge_update_delete([NotNull] SnowflakeParser.Merge_update_deleteContext context) { }

	public virtual void EnterMerge_insert([NotNull] SnowflakeParser.Merge_insertContext context) { }

	public virtual void ExitMerge_insert([NotNull] SnowflakeParser.Merge_insertContext context) { }

	public virtual void EnterUpdate_statement([NotNull] SnowflakeParser.Update_statementContext context) { }

	public virtual void ExitUpdate_statement([NotNull] SnowflakeParser.Update_statementContext context) { }

	public virtual void EnterTable_or_query([NotNull] SnowflakeParser.Table_or_queryContext context) { }

	public virtual void ExitTable_or_query([NotNull] SnowflakeParser.Table_or_queryContext context) { }

	public virtual void EnterDelete_statement([NotNull] SnowflakeParser.Delete_statementContext context) { }

	public virtual void ExitDelete_statement([NotNull] SnowflakeParser.Delete_statementContext context) { }

	public virtual void EnterValues_builder([NotNull] SnowflakeParser.Values_builderContext context) { }

	public virtual void ExitValues_builder([NotNull] SnowflakeParser.Values_builderContext context) { }

	public virtual void EnterOther_command([NotNull] SnowflakeParser.Other_commandContext context) { }

	public virtual void ExitOther_command([NotNull] SnowflakeParser.Other_commandContext context) { }

	public virtual void EnterCopy_into_table([NotNull] SnowflakeParser.Copy_into_tableContext context) { }

	public virtual void ExitCopy_into_table([NotNull] SnowflakeParser.Copy_into_tableContext context) { }

	public virtual void EnterExternal_location([NotNull] SnowflakeParser.External_locationContext context) { }

	public virtual void ExitExternal_location([NotNull] SnowflakeParser.External_locationContext context) { }

	public virtual void EnterFiles([NotNull] SnowflakeParser.FilesContext context) { }

	public virtual void ExitFiles([NotNull] SnowflakeParser.FilesContext context) { }

	public virtual void EnterFile_format([NotNull] SnowflakeParser.File_formatContext context) { }

	public virtual void ExitFile_format([NotNull] SnowflakeParser.File_formatContext context) { }

	public virtual void EnterFormat_name([NotNull] SnowflakeParser.Format_nameContext context) { }

	public virtual void ExitFormat_name([NotNull] SnowflakeParser.Format_nameContext context) { }

	public virtual void EnterFormat_type([NotNull] SnowflakeParser.Format_typeContext context) { }

	public virtual void ExitFormat_type([NotNull] SnowflakeParser.Format_typeContext context) { }

	public virtual void EnterStage_file_format([NotNull] SnowflakeParser.Stage_file_formatContext context) { }

	public virtual void ExitStage_file_format([NotNull] SnowflakeParser.Stage_file_formatContext context) { }

	public virtual void EnterCopy_into_location([NotNull] SnowflakeParser.Copy_into_locationContext context) { }

	public virtual void ExitCopy_into_location([NotNull] SnowflakeParser.Copy_into_locationContext context) { }

	public virtual void EnterComment([NotNull] SnowflakeParser.CommentContext context) { }

	public virtual void ExitComment([NotNull] SnowflakeParser.CommentContext context) { }

	public virtual void EnterCommit([NotNull] SnowflakeParser.CommitContext context) { }

	public virtual void ExitCommit([NotNull] SnowflakeParser.CommitContext context) { }

	public virtual void EnterExecute_immediate([NotNull] SnowflakeParser.Execute_immediateContext context) { }

	public virtual void ExitExecute_immediate([NotNull] SnowflakeParser.Execute_immediateContext context) { }

	public virtual void EnterExecute_task([NotNull] SnowflakeParser.Execute_taskContext context) { }

	public virtual void ExitExecute_task([NotNull] SnowflakeParser.Execute_taskContext context) { }

	public virtual void EnterExplain([NotNull] SnowflakeParser.ExplainContext context) { }

	public virtual void ExitExplain([NotNull] SnowflakeParser.ExplainContext context) { }

	public virtual void EnterParallel([NotNull] SnowflakeParser.ParallelContext context) { }

	public virtual void ExitParallel([NotNull] SnowflakeParser.ParallelContext context) { }

	public virtual void EnterGet_dml([NotNull] SnowflakeParser.Get_dmlContext context) { }

	public virtual void ExitGet_dml([NotNull] SnowflakeParser.Get_dmlContext context) { }

	public virtual void EnterGrant_ownership([NotNull] SnowflakeParser.Grant_ownershipContext context) { }

	public virtual void ExitGrant_ownership([NotNull] SnowflakeParser.Grant_ownershipContext context) { }

	public virtual void EnterGrant_to_role([NotNull] SnowflakeParser.Grant_to_roleContext context) { }

	public virtual void ExitGrant_to_role([NotNull] SnowflakeParser.Grant_to_roleContext context) { }

	public virtual void EnterGlobal_privileges([NotNull] SnowflakeParser.Global_privilegesContext context) { }

	public virtual void ExitGlobal_privileges([NotNull] SnowflakeParser.Global_privilegesContext context) { }

	public virtual void EnterGlobal_privilege([NotNull] SnowflakeParser.Global_privilegeContext context) { }

	public virtual void ExitGlobal_privilege([NotNull] SnowflakeParser.Global_privilegeContext context) { }

	public virtual void EnterAccount_object_privileges([NotNull] SnowflakeParser.Account_object_privilegesContext context) { }

	public virtual void ExitAccount_object_privileges([NotNull] SnowflakeParser.Account_object_privilegesContext context) { }

	public virtual void EnterAccount_object_privilege([NotNull] SnowflakeParser.Account_object_privilegeContext context) { }

	public virtual void ExitAccount_object_privilege([NotNull] SnowflakeParser.Account_object_privilegeContext context) { }

	public virtual void EnterSchema_privileges([NotNull] SnowflakeParser.Schema_privilegesContext context) { }

	public virtual void ExitSchema_privileges([NotNull] SnowflakeParser.Schema_privilegesContext context) { }

	public virtual void EnterSchema_privilege([NotNull] SnowflakeParser.Schema_privilegeContext context) { }

	public virtual void ExitSchema_privilege([NotNull] SnowflakeParser.Schema_privilegeContext context) { }

	public virtual void EnterSchema_object_privileges([NotNull] SnowflakeParser.Schema_object_privilegesContext context) { }

	public virtual void ExitSchema_object_privileges([NotNull] SnowflakeParser.Schema_object_privilegesContext context) { }

	public virtual void EnterSchema_object_privilege([NotNull] SnowflakeParser.Schema_object_privilegeContext context) { }

	public virtual void ExitSchema_object_privilege([NotNull] SnowflakeParser.Schema_object_privilegeContext context) { }

	public virtual void EnterGrant_to_share([NotNull] SnowflakeParser.Grant_to_shareContext context) { }

	public virtual void ExitGrant_to_share([NotNull] SnowflakeParser.Grant_to_shareContext context) { }

	public virtual void EnterObject_privilege([NotNull] SnowflakeParser.Object_privilegeContext context) { }

	public virtual void ExitObject_privilege([NotNull] SnowflakeParser.Object_privilegeContext context) { }

	public virtual void EnterGrant_role([NotNull] SnowflakeParser.Grant_roleContext context) { }

	public virtual void ExitGrant_role([NotNull] SnowflakeParser.Grant_roleContext context) { }

	public virtual void EnterRole_name([NotNull] SnowflakeParser.Role_nameContext context) { }

	public virtual void ExitRole_name([NotNull] SnowflakeParser.Role_nameContext context) { }

	public virtual void EnterSystem_defined_role([NotNull] SnowflakeParser.System_defined_roleContext context) { }

	public virtual void ExitSystem_defined_role([NotNull] SnowflakeParser.System_defined_roleContext context) { }

	public virtual void EnterList([NotNull] SnowflakeParser.ListContext context) { }

	public virtual void ExitList([NotNull] SnowflakeParser.ListContext context) { }

	public virtual void EnterInternal_stage([NotNull] SnowflakeParser.Internal_stageContext context) { }

	public virtual void ExitInternal_stage([NotNull] SnowflakeParser.Internal_stageContext context) { }

	public virtual void EnterExternal_stage([NotNull] SnowflakeParser.External_stageContext context) { }

	public virtual void ExitExternal_stage([NotNull] SnowflakeParser.External_stageContext context) { }

	public virtual void EnterPut([NotNull] SnowflakeParser.PutContext context) { }

	public virtual void ExitPut([NotNull] SnowflakeParser.PutContext context) { }

	public virtual void EnterRemove([NotNull] SnowflakeParser.RemoveContext context) { }

	public virtual void ExitRemove([NotNull] SnowflakeParser.RemoveContext context) { }

	public virtual void EnterRevoke_from_role([NotNull] SnowflakeParser.Revoke_from_roleContext context) { }

	public virtual void ExitRevoke_from_role([NotNull] SnowflakeParser.Revoke_from_roleContext context) { }

	public virtual void EnterRevoke_from_share([NotNull] SnowflakeParser.Revoke_from_shareContext context) { }

	public virtual void ExitRevoke_from_share([NotNull] SnowflakeParser.Revoke_from_shareContext context) { }

	public virtual void EnterRevoke_role([NotNull] SnowflakeParser.Revoke_roleContext context) { }

	public virtual void ExitRevoke_role([NotNull] SnowflakeParser.Revoke_roleContext context) { }

	public virtual void EnterRollback([NotNull] SnowflakeParser.RollbackContext context) { }

	public virtual void ExitRollback([NotNull] SnowflakeParser.RollbackContext context) { }

	public virtual void EnterSet([NotNull] SnowflakeParser.SetContext context) { }

	public virtual void ExitSet([NotNull] SnowflakeParser.SetContext context) { }

	public virtual void EnterTruncate_materialized_view([NotNull] SnowflakeParser.Truncate_materialized_viewContext context) { }

	public virtual void ExitTruncate_materialized_view([NotNull] SnowflakeParser.Truncate_materialized_viewContext context) { }

	public virtual void EnterTruncate_table([NotNull] SnowflakeParser.Truncate_tableContext context) { }

	public virtual void ExitTruncate_table([NotNull] SnowflakeParser.Truncate_tableContext context) { }

	public virtual void EnterUnset([NotNull] SnowflakeParser.UnsetContext context) { }

	public virtual void ExitUnset([NotNull] SnowflakeParser.UnsetContext context) { }

	public virtual void EnterAlter_command([NotNull] SnowflakeParser.Alter_commandContext context) { }

	public virtual void ExitAlter_command([NotNull] SnowflakeParser.Alter_commandContext context) { }

	public virtual void EnterAccount_params([NotNull] SnowflakeParser.Account_paramsContext context) { }

	public virtual void ExitAccount_params([NotNull] SnowflakeParser.Account_paramsContext context) { }

	public virtual void EnterObject_params([NotNull] SnowflakeParser.Object_paramsContext context) { }

	public virtual void ExitObject_params([NotNull] SnowflakeParser.Object_paramsContext context) { }

	public virtual void EnterDefault_ddl_collation([NotNull] SnowflakeParser.Default_ddl_collationContext context) { }

	public virtual void ExitDefault_ddl_collation([NotNull] SnowflakeParser.Default_ddl_collationContext context) { }

	public virtual void EnterObject_properties([NotNull] SnowflakeParser.Object_propertiesContext context) { }

	public virtual void ExitObject_properties([NotNull] SnowflakeParser.Object_propertiesContext context) { }

	public virtual void EnterSession_params([NotNull] SnowflakeParser.Session_paramsContext context) { }

	public virtual void ExitSession_params([NotNull] SnowflakeParser.Session_paramsContext context) { }

	public virtual void EnterAlter_account([NotNull] SnowflakeParser.Alter_accountContext context) { }

	public virtual void ExitAlter_account([NotNull] SnowflakeParser.Alter_accountContext context) { }

	public virtual void EnterEnabled_true_false([NotNull] SnowflakeParser.Enabled_true_falseContext context) { }

	public virtual void ExitEnabled_true_false([NotNull] SnowflakeParser.Enabled_true_falseContext context) { }

	public virtual void EnterAlter_alert([NotNull] SnowflakeParser.Alter_alertContext context) { }

	public virtual void ExitAlter_alert([NotNull] SnowflakeParser.Alter_alertContext context) { }

	public virtual void EnterResume_suspend([NotNull] SnowflakeParser.Resume_suspendContext context) { }

	public virtual void ExitResume_suspend([NotNull] SnowflakeParser.Resume_suspendContext context) { }

	public virtual void EnterAlert_set_clause([NotNull] SnowflakeParser.Alert_set_clauseContext context) { }

	public virtual void ExitAlert_set_clause([NotNull] SnowflakeParser.Alert_set_clauseContext context) { }

	public virtual void EnterAlert_unset_clause([NotNull] SnowflakeParser.Alert_unset_clauseContext context) { }

	public virtual void ExitAlert_unset_clause([NotNull] SnowflakeParser.Alert_unset_clauseContext context) { }

	public virtual void EnterAlter_api_integration([NotNull] SnowflakeParser.Alter_api_integrationContext context) { }

	public virtual void ExitAlter_api_integration([NotNull] SnowflakeParser.Alter_api_integrationContext context) { }

	public virtual void EnterApi_integration_property([NotNull] SnowflakeParser.Api_integration_propertyContext context) { }

	public virtual void ExitApi_integration_property([NotNull] SnowflakeParser.Api_integration_propertyContext context) { }

	public virtual void EnterAlter_connection([NotNull] SnowflakeParser.Alter_connectionContext context) { }

	public virtual void ExitAlter_connection([NotNull] SnowflakeParser.Alter_connectionContext context) { }

	public virtual void EnterAlter_database([NotNull] SnowflakeParser.Alter_databaseContext context) { }

	public virtual void ExitAlter_database([NotNull] SnowflakeParser.Alter_databaseContext context) { }

	public virtual void EnterDatabase_property([NotNull] SnowflakeParser.Database_propertyContext context) { }

	public virtual void ExitDatabase_property([NotNull] SnowflakeParser.Database_propertyContext context) { }

	public virtual void EnterAccount_id_list([NotNull] SnowflakeParser.Account_id_listContext context) { }

	public virtual void ExitAccount_id_list([NotNull] SnowflakeParser.Account_id_listContext context) { }

	public virtual void EnterAlter_external_table([NotNull] SnowflakeParser.Alter_external_tableContext context) { }

	public virtual void ExitAlter_external_table([NotNull] SnowflakeParser.Alter_external_tableContext context) { }

	public virtual void EnterIgnore_edition_check([NotNull] SnowflakeParser.Ignore_edition_checkContext context) { }

	public virtual void ExitIgnore_edition_check([NotNull] SnowflakeParser.Ignore_edition_checkContext context) { }

	public virtual void EnterReplication_schedule([NotNull] SnowflakeParser.Replication_scheduleContext context) { }

	public virtual void ExitReplication_schedule([NotNull] SnowflakeParser.Replication_scheduleContext context) { }

	public virtual void EnterDb_name_list([NotNull] SnowflakeParser.Db_name_listContext context) { }

	public virtual void ExitDb_name_list([NotNull] SnowflakeParser.Db_name_listContext context) { }

	public virtual void EnterShare_name_list([NotNull] SnowflakeParser.Share_name_listContext context) { }

	public virtual void ExitShare_name_list([NotNull] SnowflakeParser.Share_name_listContext context) { }

	public virtual void EnterFull_acct_list([NotNull] SnowflakeParser.Full_acct_listContext context) { }

	public virtual void ExitFull_acct_list([NotNull] SnowflakeParser.Full_acct_listContext context) { }

	public virtual void EnterAlter_failover_group([NotNull] SnowflakeParser.Alter_failover_groupContext context) { }

	public virtual void ExitAlter_failover_group([NotNull] SnowflakeParser.Alter_failover_groupContext context) { }

	public virtual void EnterAlter_file_format([NotNull] SnowflakeParser.Alter_file_formatContext context) { }

	public virtual void ExitAlter_file_format([NotNull] SnowflakeParser.Alter_file_formatContext context) { }

	public virtual void EnterAlter_function([NotNull] SnowflakeParser.Alter_functionContext context) { }

	public virtual void ExitAlter_function([NotNull] SnowflakeParser.Alter_functionContext context) { }

	public virtual void EnterAlter_function_signature([NotNull] SnowflakeParser.Alter_function_signatureContext context) { }

	public virtual void ExitAlter_function_signature([NotNull] SnowflakeParser.Alter_function_signatureContext context) { }

	public virtual void EnterData_type_list([NotNull] SnowflakeParser.Data_type_listContext context) { }

	public virtual void ExitData_type_list([NotNull] SnowflakeParser.Data_type_listContext context) { }

	public virtual void EnterAlter_masking_policy([NotNull] SnowflakeParser.Alter_masking_policyContext context) { }

	public virtual void ExitAlter_masking_policy([NotNull] SnowflakeParser.Alter_masking_policyContext context) { }

	public virtual void EnterAlter_materialized_view([NotNull] SnowflakeParser.Alter_materialized_viewContext context) { }

	public virtual void ExitAlter_materialized_view([NotNull] SnowflakeParser.Alter_materialized_viewContext context) { }

	public virtual void EnterAlter_network_policy([NotNull] SnowflakeParser.Alter_network_policyContext context) { }

	public virtual void ExitAlter_network_policy([NotNull] SnowflakeParser.Alter_network_policyContext context) { }

	public virtual void EnterAlter_notification_integration([NotNull] SnowflakeParser.Alter_notification_integrationContext context) { }

	public virtual void ExitAlter_notification_integration([NotNull] SnowflakeParser.Alter_notification_integrationContext context) { }

	public virtual void EnterAlter_pipe([NotNull] SnowflakeParser.Alter_pipeContext context) { }

	public virtual void ExitAlter_pipe([NotNull] SnowflakeParser.Alter_pipeContext context) { }

	public virtual void EnterAlter_procedure([NotNull] SnowflakeParser.Alter_procedureContext context) { }

	public virtual void ExitAlter_procedure([NotNull] SnowflakeParser.Alter_procedureContext context) { }

	public virtual void EnterAlter_replication_group([NotNull] SnowflakeParser.Alter_replication_groupContext context) { }

	public virtual void ExitAlter_replication_group([NotNull] SnowflakeParser.Alter_replication_groupContext context) { }

	public virtual void EnterCredit_quota([NotNull] SnowflakeParser.Credit_quotaContext context) { }

	public virtual void ExitCredit_quota([NotNull] SnowflakeParser.Credit_quotaContext context) { }

	public virtual void EnterFrequency([NotNull] SnowflakeParser.FrequencyContext context) { }

	public virtual void ExitFrequency([NotNull] SnowflakeParser.FrequencyContext context) { }

	public virtual void EnterNotify_users([NotNull] SnowflakeParser.Notify_usersContext context) { }

	public virtual void ExitNotify_users([NotNull] SnowflakeParser.Notify_usersContext context) { }

	public virtual void EnterTriggerDefinition([NotNull] SnowflakeParser.TriggerDefinitionContext context) { }

	public virtual void ExitTriggerDefinition([NotNull] SnowflakeParser.TriggerDefinitionContext context) { }

	public virtual void EnterAlter_resource_monitor([NotNull] SnowflakeParser.Alter_resource_monitorContext context) { }

	public virtual void ExitAlter_resource_monitor([NotNull] SnowflakeParser.Alter_resource_monitorContext context) { }

	public virtual void EnterAlter_role([NotNull] SnowflakeParser.Alter_roleContext context) { }

	public virtual void ExitAlter_role([NotNull] SnowflakeParser.Alter_roleContext context) { }

	public virtual void EnterAlter_row_access_policy([NotNull] SnowflakeParser.Alter_row_access_policyContext context) { }

	public virtual void ExitAlter_row_access_policy([NotNull] SnowflakeParser.Alter_row_access_policyContext context) { }

	public virtual void EnterAlter_schema([NotNull] SnowflakeParser.Alter_schemaContext context) { }

	public virtual void ExitAlter_schema([NotNull] SnowflakeParser.Alter_schemaContext context) { }

	public virtual void EnterSchema_property([NotNull] SnowflakeParser.Schema_propertyContext context) { }

	public virtual void ExitSchema_property([NotNull] SnowflakeParser.Schema_propertyContext context) { }

	public virtual void EnterAlter_security_integration([NotNull] SnowflakeParser.Alter_security_integrationContext context) { }

	public virtual void ExitAlter_security_integration([NotNull] SnowflakeParser.Alter_security_integrationContext context) { }

	public virtual void EnterAlter_security_integration_external_oauth([NotNull] SnowflakeParser.Alter_security_integration_external_oauthContext context) { }

	public virtual void ExitAlter_security_integration_external_oauth([NotNull] SnowflakeParser.Alter_security_integration_external_oauthContext context) { }

	public virtual void EnterSecurity_integration_external_oauth_property([NotNull] SnowflakeParser.Security_integration_external_oauth_propertyContext context) { }

	public virtual void ExitSecurity_integration_external_oauth_property([NotNull] SnowflakeParser.Security_integration_external_oauth_propertyContext context) { }

	public virtual void EnterAlter_security_integration_snowflake_oauth([NotNull] SnowflakeParser.Alter_security_integration_snowflake_oauthContext context) { }

	public virtual void ExitAlter_security_integration_snowflake_oauth([NotNull] SnowflakeParser.Alter_security_integration_snowflake_oauthContext context) { }

	public virtual void EnterSecurity_integration_snowflake_oauth_property([NotNull] SnowflakeParser.Security_integration_snowflake_oauth_propertyContext context) { }

	public virtual void ExitSecurity_integration_snowflake_oauth_property([NotNull] SnowflakeParser.Security_integration_snowflake_oauth_propertyContext context) { }

	public virtual void EnterAlter_security_integration_saml2([NotNull] SnowflakeParser.Alter_security_integration_saml2Context context) { }

	public virtual void ExitAlter_security_integration_saml2([NotNull] SnowflakeParser.Alter_security_integration_saml2Context context) { }

	public virtual void EnterAlter_security_integration_scim([NotNull] SnowflakeParser.Alter_security_integration_scimContext context) { }

	public virtual void ExitAlter_security_integration_scim([NotNull] SnowflakeParser.Alter_security_integration_scimContext context) { }

	public virtual void EnterSecurity_integration_scim_property([NotNull] SnowflakeParser.Security_integration_scim_propertyContext context) { }

	public virtual void ExitSecurity_integration_scim_property([NotNull] SnowflakeParser.Security_integration_scim_propertyContext context) { }

	public virtual void EnterAlter_sequence([NotNull] SnowflakeParser.Alter_sequenceContext context) { }

	public virtual void ExitAlter_sequence([NotNull] SnowflakeParser.Alter_sequenceContext context) { }

	public virtual void EnterAlter_session([NotNull] SnowflakeParser.Alter_sessionContext context) { }

	public virtual void ExitAlter_session([NotNull] SnowflakeParser.Alter_sessionContext context) { }

	public virtual void EnterAlter_session_policy([NotNull] SnowflakeParser.Alter_session_policyContext context) { }

	public virtual void ExitAlter_session_policy([NotNull] SnowflakeParser.Alter_session_policyContext context) { }

	public virtual void EnterAlter_share([NotNull] SnowflakeParser.Alter_shareContext context) { }

	public virtual void ExitAlter_share([NotNull] SnowflakeParser.Alter_shareContext context) { }

	public virtual void EnterAlter_stage([NotNull] SnowflakeParser.Alter_stageContext context) { }

	public virtual void ExitAlter_stage([NotNull] SnowflakeParser.Alter_stageContext context) { }

	public virtual void EnterAlter_storage_integration([NotNull] SnowflakeParser.Alter_storage_integrationContext context) { }

	public virtual void ExitAlter_storage_integration([NotNull] SnowflakeParser.Alter_storage_integrationContext context) { }

	public virtual void EnterAlter_stream([NotNull] SnowflakeParser.Alter_streamContext context) { }

	public virtual void ExitAlter_stream([NotNull] SnowflakeParser.Alter_streamContext context) { }

	public virtual void EnterAlter_table([NotNull] SnowflakeParser.Alter_tableContext context) { }

	public virtual void ExitAlter_table([NotNull] SnowflakeParser.Alter_tableContext context) { }

	public virtual void EnterClustering_action([NotNull] SnowflakeParser.Clustering_actionContext context) { }

	public virtual void ExitClustering_action([NotNull] SnowflakeParser.Clustering_actionContext context) { }

	public virtual void EnterTable_column_action([NotNull] SnowflakeParser.Table_column_actionContext context) { }

	public virtual void ExitTable_column_action([NotNull] SnowflakeParser.Table_column_actionContext context) { }

	public virtual void EnterInline_constraint([NotNull] SnowflakeParser.Inline_constraintContext context) { }

	public virtual void ExitInline_constraint([NotNull] SnowflakeParser.Inline_constraintContext context) { }

	public virtual void EnterConstraint_properties([NotNull] SnowflakeParser.Constraint_propertiesContext context) { }

	public virtual void ExitConstraint_properties([NotNull] SnowflakeParser.Constraint_propertiesContext context) { }

	public virtual void EnterExt_table_column_action([NotNull] SnowflakeParser.Ext_table_column_actionContext context) { }

	public virtual void ExitExt_table_column_action([NotNull] SnowflakeParser.Ext_table_column_actionContext context) { }

	public virtual void EnterConstraint_action([NotNull] SnowflakeParser.Constraint_actionContext context) { }

	public virtual void ExitConstraint_action([NotNull] SnowflakeParser.Constraint_actionContext context) { }

	public virtual void EnterSearch_optimization_action([NotNull] SnowflakeParser.Search_optimization_actionContext context) { }

	public virtual void ExitSearch_optimization_action([NotNull] SnowflakeParser.Search_optimization_actionContext context) { }

	public virtual void EnterSearch_method_with_target([NotNull] SnowflakeParser.Search_method_with_targetContext context) { }

	public virtual void ExitSearch_method_with_target([NotNull] SnowflakeParser.Search_method_with_targetContext context) { }

	public virtual void EnterAlter_table_alter_column([NotNull] SnowflakeParser.Alter_table_alter_columnContext context) { }

	public virtual void ExitAlter_table_alter_column([NotNull] SnowflakeParser.Alter_table_alter_columnContext context) { }

	public virtual void EnterAlter_column_decl_list([NotNull] SnowflakeParser.Alter_column_decl_listContext context) { }

	public virtual void ExitAlter_column_decl_list([NotNull] SnowflakeParser.Alter_column_decl_listContext context) { }

	public virtual void EnterAlter_column_decl([NotNull] SnowflakeParser.Alter_column_declContext context) { }

	public virtual void ExitAlter_column_decl([NotNull] SnowflakeParser.Alter_column_declContext context) { }

	public virtual void EnterAlter_column_opts([NotNull] SnowflakeParser.Alter_column_optsContext context) { }

	public virtual void ExitAlter_column_opts([NotNull] SnowflakeParser.Alter_column_optsContext context) { }

	public virtual void EnterColumn_set_tags([NotNull] SnowflakeParser.Column_set_tagsContext context) { }

	public virtual void ExitColumn_set_tags([NotNull] SnowflakeParser.Column_set_tagsContext context) { }

	public virtual void EnterColumn_unset_tags([NotNull] SnowflakeParser.Column_unset_tagsContext context) { }

	public virtual void ExitColumn_unset_tags([NotNull] SnowflakeParser.Column_unset_tagsContext context) { }

	public virtual void EnterAlter_tag([NotNull] SnowflakeParser.Alter_tagContext context) { }

	public virtual void ExitAlter_tag([NotNull] SnowflakeParser.Alter_tagContext context) { }

	public virtual void EnterAlter_task([NotNull] SnowflakeParser.Alter_taskContext context) { }

	public virtual void ExitAlter_task([NotNull] SnowflakeParser.Alter_taskContext context) { }

	public virtual void EnterAlter_user([NotNull] SnowflakeParser.Alter_userContext context) { }

	public virtual void ExitAlter_user([NotNull] SnowflakeParser.Alter_userContext context) { }

	public virtual void EnterAlter_view([NotNull] SnowflakeParser.Alter_viewContext context) { }

	public virtual void ExitAlter_view([NotNull] SnowflakeParser.Alter_viewContext context) { }

	public virtual void EnterAlter_modify([NotNull] SnowflakeParser.Alter_modifyContext context) { }

	public virtual void ExitAlter_modify([NotNull] SnowflakeParser.Alter_modifyContext context) { }

	public virtual void EnterAlter_warehouse([NotNull] SnowflakeParser.Alter_warehouseContext context) { }

	public virtual void ExitAlter_warehouse([NotNull] SnowflakeParser.Alter_warehouseContext context) { }

	public virtual void EnterAlter_connection_opts([NotNull] SnowflakeParser.Alter_connection_optsContext context) { }

	public virtual void ExitAlter_connection_opts([NotNull] SnowflakeParser.Alter_connection_optsContext context) { }

	public virtual void EnterAlter_user_opts([NotNull] SnowflakeParser.Alter_user_optsContext context) { }

	public virtual void ExitAlter_user_opts([NotNull] SnowflakeParser.Alter_user_optsContext context) { }

	public virtual void EnterAlter_tag_opts([NotNull] SnowflakeParser.Alter_tag_optsContext context) { }

	public virtual void ExitAlter_tag_opts([NotNull] SnowflakeParser.Alter_tag_optsContext context) { }

	public virtual void EnterAlter_network_policy_opts([NotNull] SnowflakeParser.Alter_network_policy_optsContext context) { }

	public virtual void ExitAlter_network_policy_opts([NotNull] SnowflakeParser.Alter_network_policy_optsContext context) { }

	public virtual void EnterAlter_warehouse_opts([NotNull] SnowflakeParser.Alter_warehouse_optsContext context) { }

	public virtual void ExitAlter_warehouse_opts([NotNull] SnowflakeParser.Alter_warehouse_optsContext context) { }

	public virtual void EnterAlter_account_opts([NotNull] SnowflakeParser.Alter_account_optsContext context) { }

	public virtual void ExitAlter_account_opts([NotNull] SnowflakeParser.Alter_account_optsContext context) { }

	public virtual void EnterSet_tags([NotNull] SnowflakeParser.Set_tagsContext context) { }

	public virtual void ExitSet_tags([NotNull] SnowflakeParser.Set_tagsContext context) { }

	public virtual void EnterTag_decl_list([NotNull] SnowflakeParser.Tag_decl_listContext context) { }

	public virtual void ExitTag_decl_list([NotNull] SnowflakeParser.Tag_decl_listContext context) { }

	public virtual void EnterUnset_tags([NotNull] SnowflakeParser.Unset_tagsContext context) { }

	public virtual void ExitUnset_tags([NotNull] SnowflakeParser.Unset_tagsContext context) { }

	public virtual void EnterCreate_command([NotNull] SnowflakeParser.Create_commandContext context) { }

	public virtual void ExitCreate_command([NotNull] SnowflakeParser.Create_commandContext context) { }

	public virtual void EnterCreate_account([NotNull] SnowflakeParser.Create_accountContext context) { }

	public virtual void ExitCreate_account([NotNull] SnowflakeParser.Create_accountContext context) { }

	public virtual void EnterCreate_alert([NotNull] SnowflakeParser.Create_alertContext context) { }

	public virtual void ExitCreate_alert([NotNull] SnowflakeParser.Create_alertContext context) { }

	public virtual void EnterAlert_condition([NotNull] SnowflakeParser.Alert_conditionContext context) { }

	public virtual void ExitAlert_condition([NotNull] SnowflakeParser.Alert_conditionContext context) { }

	public virtual void EnterAlert_action([NotNull] SnowflakeParser.Alert_actionContext context) { }

	public virtual void ExitAlert_action([NotNull] SnowflakeParser.Alert_actionContext context) { }

	public virtual void EnterCreate_api_integration([NotNull] SnowflakeParser.Create_api_integrationContext context) { }

	public virtual void ExitCreate_api_integration([NotNull] SnowflakeParser.Create_api_integrationContext context) { }

	public virtual void EnterCreate_object_clone([NotNull] SnowflakeParser.Create_object_cloneContext context) { }

	public virtual void ExitCreate_object_clone([NotNull] SnowflakeParser.Create_object_cloneContext context) { }

	public virtual void EnterCreate_connection([NotNull] SnowflakeParser.Create_connectionContext context) { }

	public virtual void ExitCreate_connection([NotNull] SnowflakeParser.Create_connectionContext context) { }

	public virtual void EnterCreate_database([NotNull] SnowflakeParser.Create_databaseContext context) { }

	public virtual void ExitCreate_database([NotNull] SnowflakeParser.Create_databaseContext context) { }

	public virtual void EnterClone_at_before([NotNull] SnowflakeParser.Clone_at_beforeContext context) { }

	public virtual void ExitClone_at_before([NotNull] SnowflakeParser.Clone_at_beforeContext context) { }

	public virtual void EnterAt_before1([NotNull] SnowflakeParser.At_before1Context context) { }

	public virtual void ExitAt_before1([NotNull] SnowflakeParser.At_before1Context context) { }

	public virtual void EnterHeader_decl([NotNull] SnowflakeParser.Header_declContext context) { }

	public virtual void ExitHeader_decl([NotNull] SnowflakeParser.Header_declContext context) { }

	public virtual void EnterCompression_type([NotNull] SnowflakeParser.Compression_typeContext context) { }

	public virtual void ExitCompression_type([NotNull] SnowflakeParser.Compression_typeContext context) { }

	public virtual void EnterCompression([NotNull] SnowflakeParser.CompressionContext context) { }

	public virtual void ExitCompression([NotNull] SnowflakeParser.CompressionContext context) { }

	public virtual void EnterCreate_external_function([NotNull] SnowflakeParser.Create_external_functionContext context) { }

	public virtual void ExitCreate_external_function([NotNull] SnowflakeParser.Create_external_functionContext context) { }

	public virtual void EnterCreate_external_table([NotNull] SnowflakeParser.Create_external_tableContext context) { }

	public virtual void ExitCreate_external_table([NotNull] SnowflakeParser.Create_external_tableContext context) { }

	public virtual void EnterExternal_table_column_decl([NotNull] SnowflakeParser.External_table_column_declContext context) { }

	public virtual void ExitExternal_table_column_decl([NotNull] SnowflakeParser.External_table_column_declContext context) { }

	public virtual void EnterExternal_table_column_decl_list([NotNull] SnowflakeParser.External_table_column_decl_listContext context) { }

	public virtual void ExitExternal_table_column_decl_list([NotNull] SnowflakeParser.External_table_column_decl_listContext context) { }

	public virtual void EnterFull_acct([NotNull] SnowflakeParser.Full_acctContext context) { }

	public virtual void ExitFull_acct([NotNull] SnowflakeParser.Full_acctContext context) { }

	public virtual void EnterIntegration_type_name([NotNull] SnowflakeParser.Integration_type_nameContext context) { }

	public virtual void ExitIntegration_type_name([NotNull] SnowflakeParser.Integration_type_nameContext context) { }

	public virtual void EnterCreate_failover_group([NotNull] SnowflakeParser.Create_failover_groupContext context) { }

	public virtual void ExitCreate_failover_group([NotNull] SnowflakeParser.Create_failover_groupContext context) { }

	public virtual void EnterType_fileformat([NotNull] SnowflakeParser.Type_fileformatContext context) { }

	public virtual void ExitType_fileformat([NotNull] SnowflakeParser.Type_fileformatContext context) { }

	public virtual void EnterCreate_file_format([NotNull] SnowflakeParser.Create_file_formatContext context) { }

	public virtual void ExitCreate_file_format([NotNull] SnowflakeParser.Create_file_formatContext context) { }

	public virtual void EnterArg_decl([NotNull] SnowflakeParser.Arg_declContext context) { }

	public virtual void ExitArg_decl([NotNull] SnowflakeParser.Arg_declContext context) { }

	public virtual void EnterCol_decl([NotNull] SnowflakeParser.Col_declContext context) { }

	public virtual void ExitCol_decl([NotNull] SnowflakeParser.Col_declContext context) { }

	public virtual void EnterFunction_definition([NotNull] SnowflakeParser.Function_definitionContext context) { }

	public virtual void ExitFunction_definition([NotNull] SnowflakeParser.Function_definitionContext context) { }

	public virtual void EnterCreate_function([NotNull] SnowflakeParser.Create_functionContext context) { }

	public virtual void ExitCreate_function([NotNull] SnowflakeParser.Create_functionContext context) { }

	public virtual void EnterCreate_managed_account([NotNull] SnowflakeParser.Create_managed_accountContext context) { }

	public virtual void ExitCreate_managed_account([NotNull] SnowflakeParser.Create_managed_accountContext context) { }

	public virtual void EnterCreate_masking_policy([NotNull] SnowflakeParser.Create_masking_policyContext context) { }

	public virtual void ExitCreate_masking_policy([NotNull] SnowflakeParser.Create_masking_policyContext context) { }

	public virtual void EnterTag_decl([NotNull] SnowflakeParser.Tag_declContext context) { }

	public virtual void ExitTag_decl([NotNull] SnowflakeParser.Tag_declContext context) { }

	public virtual void EnterColumn_list_in_parentheses([NotNull] SnowflakeParser.Column_list_in_parenthesesContext context) { }

	public virtual void ExitColumn_list_in_parentheses([NotNull] SnowflakeParser.Column_list_in_parenthesesContext context) { }

	public virtual void EnterCreate_materialized_view([NotNull] SnowflakeParser.Create_materialized_viewContext context) { }

	public virtual void ExitCreate_materialized_view([NotNull] SnowflakeParser.Create_materialized_viewContext context) { }

	public virtual void EnterCreate_network_policy([NotNull] SnowflakeParser.Create_network_policyContext context) { }

	public virtual void ExitCreate_network_policy([NotNull] SnowflakeParser.Create_network_policyContext context) { }

	public virtual void EnterCloud_provider_params_auto([NotNull] SnowflakeParser.Cloud_provider_params_autoContext context) { }

	public virtual void ExitCloud_provider_params_auto([NotNull] SnowflakeParser.Cloud_provider_params_autoContext context) { }

	public virtual void EnterCloud_provider_params_push([NotNull] SnowflakeParser.Cloud_provider_params_pushContext context) { }

	public virtual void ExitCloud_provider_params_push([NotNull] SnowflakeParser.Cloud_provider_params_pushContext context) { }

	public virtual void EnterCreate_notification_integration([NotNull] SnowflakeParser.Create_notification_integrationContext context) { }

	public virtual void ExitCreate_notification_integration([NotNull] SnowflakeParser.Create_notification_integrationContext context) { }

	public virtual void EnterCreate_pipe([NotNull] SnowflakeParser.Create_pipeContext context) { }

	public virtual void ExitCreate_pipe([NotNull] SnowflakeParser.Create_pipeContext context) { }

	public virtual void EnterCaller_owner([NotNull] SnowflakeParser.Caller_ownerContext context) { }

	public virtual void ExitCaller_owner([NotNull] SnowflakeParser.Caller_ownerContext context) { }

	public virtual void EnterExecuta_as([NotNull] SnowflakeParser.Executa_asContext context) { }

	public virtual void ExitExecuta_as([NotNull] SnowflakeParser.Executa_asContext context) { }

	public virtual void EnterProcedure_definition([NotNull] SnowflakeParser.Procedure_definitionContext context) { }

	public virtual void ExitProcedure_definition([NotNull] SnowflakeParser.Procedure_definitionContext context) { }

	public virtual void EnterCreate_procedure([NotNull] SnowflakeParser.Create_procedureContext context) { }

	public virtual void ExitCreate_procedure([NotNull] SnowflakeParser.Create_procedureContext context) { }

	public virtual void EnterCreate_replication_group([NotNull] SnowflakeParser.Create_replication_groupContext context) { }

	public virtual void ExitCreate_replication_group([NotNull] SnowflakeParser.Create_replication_groupContext context) { }

	public virtual void EnterCreate_resource_monitor([NotNull] SnowflakeParser.Create_resource_monitorContext context) { }

	public virtual void ExitCreate_resource_monitor([NotNull] SnowflakeParser.Create_resource_monitorContext context) { }

	public virtual void EnterCreate_role([NotNull] SnowflakeParser.Create_roleContext context) { }

	public virtual void ExitCreate_role([NotNull] SnowflakeParser.Create_roleContext context) { }

	public virtual void EnterCreate_row_access_policy([NotNull] SnowflakeParser.Create_row_access_policyContext context) { }

	public virtual void ExitCreate_row_access_policy([NotNull] SnowflakeParser.Create_row_access_policyContext context) { }

	public virtual void EnterCreate_schema([NotNull] SnowflakeParser.Create_schemaContext context) { }

	public virtual void ExitCreate_schema([NotNull] SnowflakeParser.Create_schemaContext context) { }

	public virtual void EnterCreate_security_integration_external_oauth([NotNull] SnowflakeParser.Create_security_integration_external_oauthContext context) { }

	public virtual void ExitCreate_security_integration_external_oauth([NotNull] SnowflakeParser.Create_security_integration_external_oauthContext context) { }

	public virtual void EnterImplicit_none([NotNull] SnowflakeParser.Implicit_noneContext context) { }

	public virtual void ExitImplicit_none([NotNull] SnowflakeParser.Implicit_noneContext context) { }

	public virtual void EnterCreate_security_integration_snowflake_oauth([NotNull] SnowflakeParser.Create_security_integration_snowflake_oauthContext context) { }

	public virtual void ExitCreate_security_integration_snowflake_oauth([NotNull] SnowflakeParser.Create_security_integration_snowflake_oauthContext context) { }

	public virtual void EnterCreate_security_integration_saml2([NotNull] SnowflakeParser.Create_security_integration_saml2Context context) { }

	public virtual void ExitCreate_security_integration_saml2([NotNull] SnowflakeParser.Create_security_integration_saml2Context context) { }

	public virtual void EnterCreate_security_integration_scim([NotNull] SnowflakeParser.Create_security_integration_scimContext context) { }

	public virtual void ExitCreate_security_integration_scim([NotNull] SnowflakeParser.Create_security_integration_scimContext context) { }

	public virtual void EnterNetwork_policy([NotNull] SnowflakeParser.Network_policyContext context) { }

	public virtual void ExitNetwork_policy([NotNull] SnowflakeParser.Network_policyContext context) { }

	public virtual void EnterPartner_application([NotNull] SnowflakeParser.Partner_applicationContext context) { }

	public virtual void ExitPartner_application([NotNull] SnowflakeParser.Partner_applicationContext context) { }

	public virtual void EnterStart_with([NotNull] SnowflakeParser.Start_withContext context) { }

	public virtual void ExitStart_with([NotNull] SnowflakeParser.Start_withContext context) { }

	public virtual void EnterIncrement_by([NotNull] SnowflakeParser.Increment_byContext context) { }

	public virtual void ExitIncrement_by([NotNull] SnowflakeParser.Increment_byContext context) { }

	public virtual void EnterCreate_sequence([NotNull] SnowflakeParser.Create_sequenceContext context) { }

	public virtual void ExitCreate_sequence([NotNull] SnowflakeParser.Create_sequenceContext context) { }

	public virtual void EnterCreate_session_policy([NotNull] SnowflakeParser.Create_session_policyContext context) { }

	public virtual void ExitCreate_session_policy([NotNull] SnowflakeParser.Create_session_policyContext context) { }

	public virtual void EnterCreate_share([NotNull] SnowflakeParser.Create_shareContext context) { }

	public virtual void ExitCreate_share([NotNull] SnowflakeParser.Create_shareContext context) { }

	public virtual void EnterCharacter([NotNull] SnowflakeParser.CharacterContext context) { }

	public virtual void ExitCharacter([NotNull] SnowflakeParser.CharacterContext context) { }

	public virtual void EnterFormat_type_options([NotNull] SnowflakeParser.Format_type_optionsContext context) { }

	public virtual void ExitFormat_type_options([NotNull] SnowflakeParser.Format_type_optionsContext context) { }

	public virtual void EnterCopy_options([NotNull] SnowflakeParser.Copy_optionsContext context) { }

	public virtual void ExitCopy_options([NotNull] SnowflakeParser.Copy_optionsContext context) { }

	public virtual void EnterInternal_stage_params([NotNull] SnowflakeParser.Internal_stage_paramsContext context) { }

	public virtual void ExitInternal_stage_params([NotNull] SnowflakeParser.Internal_stage_paramsContext context) { }

	public virtual void EnterStage_type([NotNull] SnowflakeParser.Stage_typeContext context) { }

	public virtual void ExitStage_type([NotNull] SnowflakeParser.Stage_typeContext context) { }

	public virtual void EnterStage_master_key([NotNull] SnowflakeParser.Stage_master_keyContext context) { }

	public virtual void ExitStage_master_key([NotNull] SnowflakeParser.Stage_master_keyContext context) { }

	public virtual void EnterStage_kms_key([NotNull] SnowflakeParser.Stage_kms_keyContext context) { }

	public virtual void ExitStage_kms_key([NotNull] SnowflakeParser.Stage_kms_keyContext context) { }

	public virtual void EnterStage_encryption_opts_aws([NotNull] SnowflakeParser.Stage_encryption_opts_awsContext context) { }

	public virtual void ExitStage_encryption_opts_aws([NotNull] SnowflakeParser.Stage_encryption_opts_awsContext context) { }

	public virtual void EnterAws_token([NotNull] SnowflakeParser.Aws_tokenContext context) { }

	public virtual void ExitAws_token([NotNull] SnowflakeParser.Aws_tokenContext context) { }

	public virtual void EnterAws_key_id([NotNull] SnowflakeParser.Aws_key_idContext context) { }

	public virtual void ExitAws_key_id([NotNull] SnowflakeParser.Aws_key_idContext context) { }

	public virtual void EnterAws_secret_key([NotNull] SnowflakeParser.Aws_secret_keyContext context) { }

	public virtual void ExitAws_secret_key([NotNull] SnowflakeParser.Aws_secret_keyContext context) { }

	public virtual void EnterAws_role([NotNull] SnowflakeParser.Aws_roleContext context) { }

	public virtual void ExitAws_role([NotNull] SnowflakeParser.Aws_roleContext context) { }

	public virtual void EnterExternal_stage_params([NotNull] SnowflakeParser.External_stage_paramsContext context) { }

	public virtual void ExitExternal_stage_params([NotNull] SnowflakeParser.External_stage_paramsContext context) { }

	public virtual void EnterTrue_false([NotNull] SnowflakeParser.True_falseContext context) { }

	public virtual void ExitTrue_false([NotNull] SnowflakeParser.True_falseContext context) { }

	public virtual void EnterEnable([NotNull] SnowflakeParser.EnableContext context) { }

	public virtual void ExitEnable([NotNull] SnowflakeParser.EnableContext context) { }

	public virtual void EnterRefresh_on_create([NotNull] SnowflakeParser.Refresh_on_createContext context) { }

	public virtual void ExitRefresh_on_create([NotNull] SnowflakeParser.Refresh_on_createContext context) { }

	public virtual void EnterAuto_refresh([NotNull] SnowflakeParser.Auto_refreshContext context) { }

	public virtual void ExitAuto_refresh([NotNull] SnowflakeParser.Auto_refreshContext context) { }

	public virtual void EnterNotification_integration([NotNull] SnowflakeParser.Notification_integrationContext context) { }

	public virtual void ExitNotification_integration([NotNull] SnowflakeParser.Notification_integrationContext context) { }

	public virtual void EnterDirectory_table_params([NotNull] SnowflakeParser.Directory_table_paramsContext context) { }

	public virtual void ExitDirectory_table_params([NotNull] SnowflakeParser.Directory_table_paramsContext context) { }

	public virtual void EnterCreate_stage([NotNull] SnowflakeParser.Create_stageContext context) { }

	public virtual void ExitCreate_stage([NotNull] SnowflakeParser.Create_stageContext context) { }

	public virtual void EnterCloud_provider_params([NotNull] SnowflakeParser.Cloud_provider_paramsContext context) { }

	public virtual void ExitCloud_provider_params([NotNull] SnowflakeParser.Cloud_provider_paramsContext context) { }

	public virtual void EnterCloud_provider_params2([NotNull] SnowflakeParser.Cloud_provider_params2Context context) { }

	public virtual void ExitCloud_provider_params2([NotNull] SnowflakeParser.Cloud_provider_params2Context context) { }

	public virtual void EnterCloud_provider_params3([NotNull] SnowflakeParser.Cloud_provider_params3Context context) { }

	public virtual void ExitCloud_provider_params3([NotNull] SnowflakeParser.Cloud_provider_params3Context context) { }

	public virtual void EnterCreate_storage_integration([NotNull] SnowflakeParser.Create_storage_integrationContext context) { }

	public virtual void ExitCreate_storage_integration([NotNull] SnowflakeParser.Create_storage_integrationContext context) { }

	public virtual void EnterCopy_grants([NotNull] SnowflakeParser.Copy_grantsContext context) { }

	public virtual void ExitCopy_grants([NotNull] SnowflakeParser.Copy_grantsContext context) { }

	public virtual void EnterAppend_only([NotNull] SnowflakeParser.Append_onlyContext context) { }

	public virtual void ExitAppend_only([NotNull] SnowflakeParser.Append_onlyContext context) { }

	public virtual void EnterInsert_only([NotNull] SnowflakeParser.Insert_onlyContext context) { }

	public virtual void ExitInsert_only([NotNull] SnowflakeParser.Insert_onlyContext context) { }

	public virtual void EnterShow_initial_rows([NotNull] SnowflakeParser.Show_initial_rowsContext context) { }

	public virtual void ExitShow_initial_rows([NotNull] SnowflakeParser.Show_initial_rowsContext context) { }

	public virtual void EnterStream_time([NotNull] SnowflakeParser.Stream_timeContext context) { }

	public virtual void ExitStream_time([NotNull] SnowflakeParser.Stream_timeContext context) { }

	public virtual void EnterCreate_stream([NotNull] SnowflakeParser.Create_streamContext context) { }

	public virtual void ExitCreate_stream([NotNull] SnowflakeParser.Create_streamContext context) { }

	public virtual void EnterTemporary([NotNull] SnowflakeParser.TemporaryContext context) { }

	public virtual void ExitTemporary([NotNull] SnowflakeParser.TemporaryContext context) { }

	public virtual void EnterTable_type([NotNull] SnowflakeParser.Table_typeContext context) { }

	public virtual void ExitTable_type([NotNull] SnowflakeParser.Table_typeContext context) { }

	public virtual void EnterWith_tags([NotNull] SnowflakeParser.With_tagsContext context) { }

	public virtual void ExitWith_tags([NotNull] SnowflakeParser.With_tagsContext context) { }

	public virtual void EnterWith_row_access_policy([NotNull] SnowflakeParser.With_row_access_policyContext context) { }

	public virtual void ExitWith_row_access_policy([NotNull] SnowflakeParser.With_row_access_policyContext context) { }

	public virtual void EnterCluster_by([NotNull] SnowflakeParser.Cluster_byContext context) { }

	public virtual void ExitCluster_by([NotNull] SnowflakeParser.Cluster_byContext context) { }

	public virtual void EnterChange_tracking([NotNull] SnowflakeParser.Change_trackingContext context) { }

	public virtual void ExitChange_tracking([NotNull] SnowflakeParser.Change_trackingContext context) { }

	public virtual void EnterWith_masking_policy([NotNull] SnowflakeParser.With_masking_policyContext context) { }

	public virtual void ExitWith_masking_policy([NotNull] SnowflakeParser.With_masking_policyContext context) { }

	public virtual void EnterCollate([NotNull] SnowflakeParser.CollateContext context) { }

	public virtual void ExitCollate([NotNull] SnowflakeParser.CollateContext context) { }

	public virtual void EnterNot_null([NotNull] SnowflakeParser.Not_nullContext context) { }

	public virtual void ExitNot_null([NotNull] SnowflakeParser.Not_nullContext context) { }

	public virtual void EnterDefault_value([NotNull] SnowflakeParser.Default_valueContext context) { }

	public virtual void ExitDefault_value([NotNull] SnowflakeParser.Default_valueContext context) { }

	public virtual void EnterForeign_key([NotNull] SnowflakeParser.Foreign_keyContext context) { }

	public virtual void ExitForeign_key([NotNull] SnowflakeParser.Foreign_keyContext context) { }

	public virtual void EnterOut_of_line_constraint([NotNull] SnowflakeParser.Out_of_line_constraintContext context) { }

	public virtual void ExitOut_of_line_constraint([NotNull] SnowflakeParser.Out_of_line_constraintContext context) { }

	public virtual void EnterFull_col_decl([NotNull] SnowflakeParser.Full_col_declContext context) { }

	public virtual void ExitFull_col_decl([NotNull] SnowflakeParser.Full_col_declContext context) { }

	public virtual void EnterColumn_decl_item([NotNull] SnowflakeParser.Column_decl_itemContext context) { }

	public virtual void ExitColumn_decl_item([NotNull] SnowflakeParser.Column_decl_itemContext context) { }

	public virtual void EnterColumn_decl_item_list([NotNull] SnowflakeParser.Column_decl_item_listContext context) { }

	public virtual void ExitColumn_decl_item_list([NotNull] SnowflakeParser.Column_decl_item_listContext context) { }

	public virtual void EnterCreate_table([NotNull] SnowflakeParser.Create_tableContext context) { }

	public virtual void ExitCreate_table([NotNull] SnowflakeParser.Create_tableContext context) { }

	public virtual void EnterCreate_table_as_select([NotNull] SnowflakeParser.Create_table_as_selectContext context) { }

	public virtual void ExitCreate_table_as_select([NotNull] SnowflakeParser.Create_table_as_selectContext context) { }

	public virtual void EnterCreate_tag([NotNull] SnowflakeParser.Create_tagContext context) { }

	public virtual void ExitCreate_tag([NotNull] SnowflakeParser.Create_tagContext context) { }

	public virtual void EnterSession_parameter([NotNull] SnowflakeParser.Session_parameterContext context) { }

	public virtual void ExitSession_parameter([NotNull] SnowflakeParser.Session_parameterContext context) { }

	public virtual void EnterSession_parameter_list([NotNull] SnowflakeParser.Session_parameter_listContext context) { }

	public virtual void ExitSession_parameter_list([NotNull] SnowflakeParser.Session_parameter_listContext context) { }

	public virtual void EnterSession_parameter_init_list([NotNull] SnowflakeParser.Session_parameter_init_listContext context) { }

	public virtual void ExitSession_parameter_init_list([NotNull] SnowflakeParser.Session_parameter_init_listContext context) { }

	public virtual void EnterSession_parameter_init([NotNull] SnowflakeParser.Session_parameter_initContext context) { }

	public virtual void ExitSession_parameter_init([NotNull] SnowflakeParser.Session_parameter_initContext context) { }

	public virtual void EnterCreate_task([NotNull] SnowflakeParser.Create_taskContext context) { }

	public virtual void ExitCreate_task([NotNull] SnowflakeParser.Create_taskContext context) { }

	public virtual void EnterSql([NotNull] SnowflakeParser.SqlContext context) { }

	public virtual void ExitSql([NotNull] SnowflakeParser.SqlContext context) { }

	public virtual void EnterCall([NotNull] SnowflakeParser.CallContext context) { }

	public virtual void ExitCall([NotNull] SnowflakeParser.CallContext context) { }

	public virtual void EnterCreate_user([NotNull] SnowflakeParser.Create_userContext context) { }

	public virtual void ExitCreate_user([NotNull] SnowflakeParser.Create_userContext context) { }

	public virtual void EnterView_col([NotNull] SnowflakeParser.View_colContext context) { }

	public virtual void ExitView_col([NotNull] SnowflakeParser.View_colContext context) { }

	public virtual void EnterCreate_view([NotNull] SnowflakeParser.Create_viewContext context) { }

	public virtual void ExitCreate_view([NotNull] SnowflakeParser.Create_viewContext context) { }

	public virtual void EnterCreate_warehouse([NotNull] SnowflakeParser.Create_warehouseContext context) { }

	public virtual void ExitCreate_warehouse([NotNull] SnowflakeParser.Create_warehouseContext context) { }

	public virtual void EnterWh_properties([NotNull] SnowflakeParser.Wh_propertiesContext context) { }

	public virtual void ExitWh_properties([NotNull] SnowflakeParser.Wh_propertiesContext context) { }

	public virtual void EnterWh_params([NotNull] SnowflakeParser.Wh_paramsContext context) { }

	public virtual void ExitWh_params([NotNull] SnowflakeParser.Wh_paramsContext context) { }

	public virtual void EnterTrigger_definition([NotNull] SnowflakeParser.Trigger_definitionContext context) { }

	public virtual void ExitTrigger_definition([NotNull] SnowflakeParser.Trigger_definitionContext context) { }

	public virtual void EnterObject_type_name([NotNull] SnowflakeParser.Object_type_nameContext context) { }

	public virtual void ExitObject_type_name([NotNull] SnowflakeParser.Object_type_nameContext context) { }

	public virtual void EnterObject_type_plural([NotNull] SnowflakeParser.Object_type_pluralContext context) { }

	public virtual void ExitObject_type_plural([NotNull] SnowflakeParser.Object_type_pluralContext context) { }

	public virtual void EnterDrop_command([NotNull] SnowflakeParser.Drop_commandContext context) { }

	public virtual void ExitDrop_command([NotNull] SnowflakeParser.Drop_commandContext context) { }

	public virtual void EnterDrop_object([NotNull] SnowflakeParser.Drop_objectContext context) { }

	public virtual void ExitDrop_object([NotNull] SnowflakeParser.Drop_objectContext context) { }

	public virtual void EnterDrop_alert([NotNull] SnowflakeParser.Drop_alertContext context) { }

	public virtual void ExitDrop_alert([NotNull] SnowflakeParser.Drop_alertContext context) { }

	public virtual void EnterDrop_connection([NotNull] SnowflakeParser.Drop_connectionContext context) { }

	public virtual void ExitDrop_connection([NotNull] SnowflakeParser.Drop_connectionContext context) { }

	public virtual void EnterDrop_database([NotNull] SnowflakeParser.Drop_databaseContext context) { }

	public virtual void ExitDrop_database([NotNull] SnowflakeParser.Drop_databaseContext context) { }

	public virtual void EnterDrop_external_table([NotNull] SnowflakeParser.Drop_external_tableContext context) { }

	public virtual void ExitDrop_external_table([NotNull] SnowflakeParser.Drop_external_tableContext context) { }

	public virtual void EnterDrop_failover_group([NotNull] SnowflakeParser.Drop_failover_groupContext context) { }

	public virtual void ExitDrop_failover_group([NotNull] SnowflakeParser.Drop_failover_groupContext context) { }

	public virtual void EnterDrop_file_format([NotNull] SnowflakeParser.Drop_file_formatContext context) { }

	public virtual void ExitDrop_file_format([NotNull] SnowflakeParser.Drop_file_formatContext context) { }

	public virtual void EnterDrop_function([NotNull] SnowflakeParser.Drop_functionContext context) { }

	public virtual void ExitDrop_function([NotNull] SnowflakeParser.Drop_functionContext context) { }

	public virtual void EnterDrop_integration([NotNull] SnowflakeParser.Drop_integrationContext context) { }

	public virtual void ExitDrop_integration([NotNull] SnowflakeParser.Drop_integrationContext context) { }

	public virtual void EnterDrop_managed_account([NotNull] SnowflakeParser.Drop_managed_accountContext context) { }

	public virtual void ExitDrop_managed_account([NotNull] SnowflakeParser.Drop_managed_accountContext context) { }

	public virtual void EnterDrop_masking_policy([NotNull] SnowflakeParser.Drop_masking_policyContext context) { }

	public virtual void ExitDrop_masking_policy([NotNull] SnowflakeParser.Drop_masking_policyContext context) { }

	public virtual void EnterDrop_materialized_view([NotNull] SnowflakeParser.Drop_materialized_viewContext context) { }

	public virtual void ExitDrop_materialized_view([NotNull] SnowflakeParser.Drop_materialized_viewContext context) { }

	public virtual void EnterDrop_network_policy([NotNull] SnowflakeParser.Drop_network_policyContext context) { }

	public virtual void ExitDrop_network_policy([NotNull] SnowflakeParser.Drop_network_policyContext context) { }

	public virtual void EnterDrop_pipe([NotNull] SnowflakeParser.Drop_pipeContext context) { }

	public virtual void ExitDrop_pipe([NotNull] SnowflakeParser.Drop_pipeContext context) { }

	public virtual void EnterDrop_procedure([NotNull] SnowflakeParser.Drop_procedureContext context) { }

	public virtual void ExitDrop_procedure([NotNull] SnowflakeParser.Drop_procedureContext context) { }

	public virtual void EnterDrop_replication_group([NotNull] SnowflakeParser.Drop_replication_groupContext context) { }

	public virtual void ExitDrop_replication_group([NotNull] SnowflakeParser.Drop_replication_groupContext context) { }

	public virtual void EnterDrop_resource_monitor([NotNull] SnowflakeParser.Drop_resource_monitorContext context) { }

	public virtual void ExitDrop_resource_monitor([NotNull] SnowflakeParser.Drop_resource_monitorContext context) { }

	public virtual void EnterDrop_role([NotNull] SnowflakeParser.Drop_roleContext context) { }

	public virtual void ExitDrop_role([NotNull] SnowflakeParser.Drop_roleContext context) { }

	public virtual void EnterDrop_row_access_policy([NotNull] SnowflakeParser.Drop_row_access_policyContext context) { }

	public virtual void ExitDrop_row_access_policy([NotNull] SnowflakeParser.Drop_row_access_policyContext context) { }

	public virtual void EnterDrop_schema([NotNull] SnowflakeParser.Drop_schemaContext context) { }

	public virtual void ExitDrop_schema([NotNull] SnowflakeParser.Drop_schemaContext context) { }

	public virtual void EnterDrop_sequence([NotNull] SnowflakeParser.Drop_sequenceContext context) { }

	public virtual void ExitDrop_sequence([NotNull] SnowflakeParser.Drop_sequenceContext context) { }

	public virtual void EnterDrop_session_policy([NotNull] SnowflakeParser.Drop_session_policyContext context) { }

	public virtual void ExitDrop_session_policy([NotNull] SnowflakeParser.Drop_session_policyContext context) { }

	public virtual void EnterDrop_share([NotNull] SnowflakeParser.Drop_shareContext context) { }

	public virtual void ExitDrop_share([NotNull] SnowflakeParser.Drop_shareContext context) { }

	public virtual void EnterDrop_stage([NotNull] SnowflakeParser.Drop_stageContext context) { }

	public virtual void ExitDrop_stage([NotNull] SnowflakeParser.Drop_stageContext context) { }

	public virtual void EnterDrop_stream([NotNull] SnowflakeParser.Drop_streamContext context) { }

	public virtual void ExitDrop_stream([NotNull] SnowflakeParser.Drop_streamContext context) { }

	public virtual void EnterDrop_table([NotNull] SnowflakeParser.Drop_tableContext context) { }

	public virtual void ExitDrop_table([NotNull] SnowflakeParser.Drop_tableContext context) { }

	public virtual void EnterDrop_tag([NotNull] SnowflakeParser.Drop_tagContext context) { }

	public virtual void ExitDrop_tag([NotNull] SnowflakeParser.Drop_tagContext context) { }

	public virtual void EnterDrop_task([NotNull] SnowflakeParser.Drop_taskContext context) { }

	public virtual void ExitDrop_task([NotNull] SnowflakeParser.Drop_taskContext context) { }

	public virtual void EnterDrop_user([NotNull] SnowflakeParser.Drop_userContext context) { }

	public virtual void ExitDrop_user([NotNull] SnowflakeParser.Drop_userContext context) { }

	public virtual void EnterDrop_view([NotNull] SnowflakeParser.Drop_viewContext context) { }

	public virtual void ExitDrop_view([NotNull] SnowflakeParser.Drop_viewContext context) { }

	public virtual void EnterDrop_warehouse([NotNull] SnowflakeParser.Drop_warehouseContext context) { }

	public virtual void ExitDrop_warehouse([NotNull] SnowflakeParser.Drop_warehouseContext context) { }

	public virtual void EnterCascade_restrict([NotNull] SnowflakeParser.Cascade_restrictContext context) { }

	public virtual void ExitCascade_restrict([NotNull] SnowflakeParser.Cascade_restrictContext context) { }

	public virtual void EnterArg_types([NotNull] SnowflakeParser.Arg_typesContext context) { }

	public virtual void ExitArg_types([NotNull] SnowflakeParser.Arg_typesContext context) { }

	public virtual void EnterUndrop_command([NotNull] SnowflakeParser.Undrop_commandContext context) { }

	public virtual void ExitUndrop_command([NotNull] SnowflakeParser.Undrop_commandContext context) { }

	public virtual void EnterUndrop_database([NotNull] SnowflakeParser.Undrop_databaseContext context) { }

	public virtual void ExitUndrop_database([NotNull] SnowflakeParser.Undrop_databaseContext context) { }

	public virtual void EnterUndrop_schema([NotNull] SnowflakeParser.Undrop_schemaContext context) { }

	public virtual void ExitUndrop_schema([NotNull] SnowflakeParser.Undrop_schemaContext context) { }

	public virtual void EnterUndrop_table([NotNull] SnowflakeParser.Undrop_tableContext context) { }

	public virtual void ExitUndrop_table([NotNull] SnowflakeParser.Undrop_tableContext context) { }

	public virtual void EnterUndrop_tag([NotNull] SnowflakeParser.Undrop_tagContext context) { }

	public virtual void ExitUndrop_tag([NotNull] SnowflakeParser.Undrop_tagContext context) { }

	public virtual void EnterUse_command([NotNull] SnowflakeParser.Use_commandContext context) { }

	public virtual void ExitUse_command([NotNull] SnowflakeParser.Use_commandContext context) { }

	public virtual void EnterUse_database([NotNull] SnowflakeParser.Use_databaseContext context) { }

	public virtual void ExitUse_database([NotNull] SnowflakeParser.Use_databaseContext context) { }

	public virtual void EnterUse_role([NotNull] SnowflakeParser.Use_roleContext context) { }

	public virtual void ExitUse_role([NotNull] SnowflakeParser.Use_roleContext context) { }

	public virtual void EnterUse_schema([NotNull] SnowflakeParser.Use_schemaContext context) { }

	public virtual void ExitUse_schema([NotNull] SnowflakeParser.Use_schemaContext context) { }

	public virtual void EnterUse_secondary_roles([NotNull] SnowflakeParser.Use_secondary_rolesContext context) { }

	public virtual void ExitUse_secondary_roles([NotNull] SnowflakeParser.Use_secondary_rolesContext context) { }

	public virtual void EnterUse_warehouse([NotNull] SnowflakeParser.Use_warehouseContext context) { }

	public virtual void ExitUse_warehouse([NotNull] SnowflakeParser.Use_warehouseContext context) { }

	public virtual void EnterComment_clause([NotNull] SnowflakeParser.Comment_clauseContext context) { }

	public virtual void ExitComment_clause([NotNull] SnowflakeParser.Comment_clauseContext context) { }

	public virtual void EnterIf_suspended([NotNull] SnowflakeParser.If_suspendedContext context) { }

	public virtual void ExitIf_suspended([NotNull] SnowflakeParser.If_suspendedContext context) { }

	public virtual void EnterIf_exists([NotNull] SnowflakeParser.If_existsContext context) { }

	public virtual void ExitIf_exists([NotNull] SnowflakeParser.If_existsContext context) { }

	public virtual void EnterIf_not_exists([NotNull] SnowflakeParser.If_not_existsContext context) { }

	public virtual void ExitIf_not_exists([NotNull] SnowflakeParser.If_not_existsContext context) { }

	public virtual void EnterOr_replace([NotNull] SnowflakeParser.Or_replaceContext context) { }

	public virtual void ExitOr_replace([NotNull] SnowflakeParser.Or_replaceContext context) { }

	public virtual void EnterDescribe([NotNull] SnowflakeParser.DescribeContext context) { }

	public virtual void ExitDescribe([NotNull] SnowflakeParser.DescribeContext context) { }

	public virtual void EnterDescribe_command([NotNull] SnowflakeParser.Describe_commandContext context) { }

	public virtual void ExitDescribe_command([NotNull] SnowflakeParser.Describe_commandContext context) { }

	public virtual void EnterDescribe_alert([NotNull] SnowflakeParser.Describe_alertContext context) { }

	public virtual void ExitDescribe_alert([NotNull] SnowflakeParser.Describe_alertContext context) { }

	public virtual void EnterDescribe_database([NotNull] SnowflakeParser.Describe_databaseContext context) { }

	public virtual void ExitDescribe_database([NotNull] SnowflakeParser.Describe_databaseContext context) { }

	public virtual void EnterDescribe_external_table([NotNull] SnowflakeParser.Describe_external_tableContext context) { }

	public virtual void ExitDescribe_external_table([NotNull] SnowflakeParser.Describe_external_tableContext context) { }

	public virtual void EnterDescribe_file_format([NotNull] SnowflakeParser.Describe_file_formatContext context) { }

	public virtual void ExitDescribe_file_format([NotNull] SnowflakeParser.Describe_file_formatContext context) { }

	public virtual void EnterDescribe_function([NotNull] SnowflakeParser.Describe_functionContext context) { }

	public virtual void ExitDescribe_function([NotNull] SnowflakeParser.Describe_functionContext context) { }

	public virtual void EnterDescribe_integration([NotNull] SnowflakeParser.Describe_integrationContext context) { }

	public virtual void ExitDescribe_integration([NotNull] SnowflakeParser.Describe_integrationContext context) { }

	public virtual void EnterDescribe_masking_policy([NotNull] SnowflakeParser.Describe_masking_policyContext context) { }

	public virtual void ExitDescribe_masking_policy([NotNull] SnowflakeParser.Describe_masking_policyContext context) { }

	public virtual void EnterDescribe_materialized_view([NotNull] SnowflakeParser.Describe_materialized_viewContext context) { }

	public virtual void ExitDescribe_materialized_view([NotNull] SnowflakeParser.Describe_materialized_viewContext context) { }

	public virtual void EnterDescribe_network_policy([NotNull] SnowflakeParser.Describe_network_policyContext context) { }

	public virtual void ExitDescribe_network_policy([NotNull] SnowflakeParser.Describe_network_policyContext context) { }

	public virtual void EnterDescribe_pipe([NotNull] SnowflakeParser.Describe_pipeContext context) { }

	public virtual void ExitDescribe_pipe([NotNull] SnowflakeParser.Describe_pipeContext context) { }

	public virtual void EnterDescribe_procedure([NotNull] SnowflakeParser.Describe_procedureContext context) { }

	public virtual void ExitDescribe_procedure([NotNull] SnowflakeParser.Describe_procedureContext context) { }

	public virtual void EnterDescribe_result([NotNull] SnowflakeParser.Describe_resultContext context) { }

	public virtual void ExitDescribe_result([NotNull] SnowflakeParser.Describe_resultContext context) { }

	public virtual void EnterDescribe_row_access_policy([NotNull] SnowflakeParser.Describe_row_access_policyContext context) { }

	public virtual void ExitDescribe_row_access_policy([NotNull] SnowflakeParser.Describe_row_access_policyContext context) { }

	public virtual void EnterDescribe_schema([NotNull] SnowflakeParser.Describe_schemaContext context) { }

	public virtual void ExitDescribe_schema([NotNull] SnowflakeParser.Describe_schemaContext context) { }

	public virtual void EnterDescribe_search_optimization([NotNull] SnowflakeParser.Describe_search_optimizationContext context) { }

	public virtual void ExitDescribe_search_optimization([NotNull] SnowflakeParser.Describe_search_optimizationContext context) { }

	public virtual void EnterDescribe_sequence([NotNull] SnowflakeParser.Describe_sequenceContext context) { }

	public virtual void ExitDescribe_sequence([NotNull] SnowflakeParser.Describe_sequenceContext context) { }

	public virtual void EnterDescribe_session_policy([NotNull] SnowflakeParser.Describe_session_policyContext context) { }

	public virtual void ExitDescribe_session_policy([NotNull] SnowflakeParser.Describe_session_policyContext context) { }

	public virtual void EnterDescribe_share([NotNull] SnowflakeParser.Describe_shareContext context) { }

	public virtual void ExitDescribe_share([NotNull] SnowflakeParser.Describe_shareContext context) { }

	public virtual void EnterDescribe_stage([NotNull] SnowflakeParser.Describe_stageContext context) { }

	public virtual void ExitDescribe_stage([NotNull] SnowflakeParser.Describe_stageContext context) { }

	public virtual void EnterDescribe_stream([NotNull] SnowflakeParser.Describe_streamContext context) { }

	public virtual void ExitDescribe_stream([NotNull] SnowflakeParser.Describe_streamContext context) { }

	public virtual void EnterDescribe_table([NotNull] SnowflakeParser.Describe_tableContext context) { }

	public virtual void ExitDescribe_table([NotNull] SnowflakeParser.Describe_tableContext context) { }

	public virtual void EnterDescribe_task([NotNull] SnowflakeParser.Describe_taskContext context) { }

	public virtual void ExitDescribe_task([NotNull] SnowflakeParser.Describe_taskContext context) { }

	public virtual void EnterDescribe_transaction([NotNull] SnowflakeParser.Describe_transactionContext context) { }

	public virtual void ExitDescribe_transaction([NotNull] SnowflakeParser.Describe_transactionContext context) { }

	public virtual void EnterDescribe_user([NotNull] SnowflakeParser.Describe_userContext context) { }

	public virtual void ExitDescribe_user([NotNull] SnowflakeParser.Describe_userContext context) { }

	public virtual void EnterDescribe_view([NotNull] SnowflakeParser.Describe_viewContext context) { }

	public virtual void ExitDescribe_view([NotNull] SnowflakeParser.Describe_viewContext context) { }

	public virtual void EnterDescribe_warehouse([NotNull] SnowflakeParser.Describe_warehouseContext context) { }

	public virtual void ExitDescribe_warehouse([NotNull] SnowflakeParser.Describe_warehouseContext context) { }

	public virtual void EnterShow_command([NotNull] SnowflakeParser.Show_commandContext context) { }

	public virtual void ExitShow_command([NotNull] SnowflakeParser.Show_commandContext context) { }

	public virtual void EnterShow_alerts([NotNull] SnowflakeParser.Show_alertsContext context) { }

	public virtual void ExitShow_alerts([NotNull] SnowflakeParser.Show_alertsContext context) { }

	public virtual void EnterShow_columns([NotNull] SnowflakeParser.Show_columnsContext context) { }

	public virtual void ExitShow_columns([NotNull] SnowflakeParser.Show_columnsContext context) { }

	public virtual void EnterShow_connections([NotNull] SnowflakeParser.Show_connectionsContext context) { }

	public virtual void ExitShow_connections([NotNull] SnowflakeParser.Show_connectionsContext context) { }

	public virtual void EnterStarts_with([NotNull] SnowflakeParser.Starts_withContext context) { }

	public virtual void ExitStarts_with([NotNull] SnowflakeParser.Starts_withContext context) { }

	public virtual void EnterLimit_rows([NotNull] SnowflakeParser.Limit_rowsContext context) { }

	public virtual void ExitLimit_rows([NotNull] SnowflakeParser.Limit_rowsContext context) { }

	public virtual void EnterShow_databases([NotNull] SnowflakeParser.Show_databasesContext context) { }

	public virtual void ExitShow_databases([NotNull] SnowflakeParser.Show_databasesContext context) { }

	public virtual void EnterShow_databases_in_failover_group([NotNull] SnowflakeParser.Show_databases_in_failover_groupContext context) { }

	public virtual void ExitShow_databases_in_failover_group([NotNull] SnowflakeParser.Show_databases_in_failover_groupContext context) { }

	public virtual void EnterShow_databases_in_replication_group([NotNull] SnowflakeParser.Show_databases_in_replication_groupContext context) { }

	public virtual void ExitShow_databases_in_replication_group([NotNull] SnowflakeParser.Show_databases_in_replication_groupContext context) { }

	public virtual void EnterShow_delegated_authorizations([NotNull] SnowflakeParser.Show_delegated_authorizationsContext context) { }

	public virtual void ExitShow_delegated_authorizations([NotNull] SnowflakeParser.Show_delegated_authorizationsContext context) { }

	public virtual void EnterShow_external_functions([NotNull] SnowflakeParser.Show_external_functionsContext context) { }

	public virtual void ExitShow_external_functions([NotNull] SnowflakeParser.Show_external_functionsContext context) { }

	public virtual void EnterShow_external_tables([NotNull] SnowflakeParser.Show_external_tablesContext context) { }

	public virtual void ExitShow_external_tables([NotNull] SnowflakeParser.Show_external_tablesContext context) { }

	public virtual void EnterShow_failover_groups([NotNull] SnowflakeParser.Show_failover_groupsContext context) { }

	public virtual void ExitShow_failover_groups([NotNull] SnowflakeParser.Show_failover_groupsContext context) { }

	public virtual void EnterShow_file_formats([NotNull] SnowflakeParser.Show_file_formatsContext context) { }

	public virtual void ExitShow_file_formats([NotNull] SnowflakeParser.Show_file_formatsContext context) { }

	public virtual void EnterShow_functions([NotNull] SnowflakeParser.Show_functionsContext context) { }

	public virtual void ExitShow_functions([NotNull] SnowflakeParser.Show_functionsContext context) { }

	public virtual void EnterShow_global_accounts([NotNull] SnowflakeParser.Show_global_accountsContext context) { }

	public virtual void ExitShow_global_accounts([NotNull] SnowflakeParser.Show_global_accountsContext context) { }

	public virtual void EnterShow_grants([NotNull] SnowflakeParser.Show_grantsContext context) { }

	public virtual void ExitShow_grants([NotNull] SnowflakeParser.Show_grantsContext context) { }

	public virtual void EnterShow_grants_opts([NotNull] SnowflakeParser.Show_grants_optsContext context) { }

	public virtual void ExitShow_grants_opts([NotNull] SnowflakeParser.Show_grants_optsContext context) { }

	public virtual void EnterShow_integrations([NotNull] SnowflakeParser.Show_integrationsContext context) { }

	public virtual void ExitShow_integrations([NotNull] SnowflakeParser.Show_integrationsContext context) { }

	public virtual void EnterShow_locks([NotNull] SnowflakeParser.Show_locksContext context) { }

	public virtual void ExitShow_locks([NotNull] SnowflakeParser.Show_locksContext context) { }

	public virtual void EnterShow_managed_accounts([NotNull] SnowflakeParser.Show_managed_accountsContext context) { }

	public virtual void ExitShow_managed_accounts([NotNull] SnowflakeParser.Show_managed_accountsContext context) { }

	public virtual void EnterShow_masking_policies([NotNull] SnowflakeParser.Show_masking_policiesContext context) { }

	public virtual void ExitShow_masking_policies([NotNull] SnowflakeParser.Show_masking_policiesContext context) { }

	public virtual void EnterIn_obj([NotNull] SnowflakeParser.In_objContext context) { }

	public virtual void ExitIn_obj([NotNull] SnowflakeParser.In_objContext context) { }

	public virtual void EnterIn_obj_2([NotNull] SnowflakeParser.In_obj_2Context context) { }

	public virtual void ExitIn_obj_2([NotNull] SnowflakeParser.In_obj_2Context context) { }

	public virtual void EnterShow_materialized_views([NotNull] SnowflakeParser.Show_materialized_viewsContext context) { }

	public virtual void ExitShow_materialized_views([NotNull] SnowflakeParser.Show_materialized_viewsContext context) { }

	public virtual void EnterShow_network_policies([NotNull] SnowflakeParser.Show_network_policiesContext context) { }

	public virtual void ExitShow_network_policies([NotNull] SnowflakeParser.Show_network_policiesContext context) { }

	public virtual void EnterShow_objects([NotNull] SnowflakeParser.Show_objectsContext context) { }

	public virtual void ExitShow_objects([NotNull] SnowflakeParser.Show_objectsContext context) { }

	public virtual void EnterShow_organization_accounts([NotNull] SnowflakeParser.Show_organization_accountsContext context) { }

	public virtual void ExitShow_organization_accounts([NotNull] SnowflakeParser.Show_organization_accountsContext context) { }

	public virtual void EnterIn_for([NotNull] SnowflakeParser.In_forContext context) { }

	public virtual void ExitIn_for([NotNull] SnowflakeParser.In_forContext context) { }

	public virtual void EnterShow_parameters([NotNull] SnowflakeParser.Show_parametersContext context) { }

	public virtual void ExitShow_parameters([NotNull] SnowflakeParser.Show_parametersContext context) { }

	public virtual void EnterShow_pipes([NotNull] SnowflakeParser.Show_pipesContext context) { }

	public virtual void ExitShow_pipes([NotNull] SnowflakeParser.Show_pipesContext context) { }

	public virtual void EnterShow_primary_keys([NotNull] SnowflakeParser.Show_primary_keysContext context) { }

	public virtual void ExitShow_primary_keys([NotNull] SnowflakeParser.Show_primary_keysContext context) { }

	public virtual void EnterShow_procedures([NotNull] SnowflakeParser.Show_proceduresContext context) { }

	public virtual void ExitShow_procedures([NotNull] SnowflakeParser.Show_proceduresContext context) { }

	public virtual void EnterShow_regions([NotNull] SnowflakeParser.Show_regionsContext context) { }

	public virtual void ExitShow_regions([NotNull] SnowflakeParser.Show_regionsContext context) { }

	public virtual void EnterShow_replication_accounts([NotNull] SnowflakeParser.Show_replication_accountsContext context) { }

	public virtual void ExitShow_replication_accounts([NotNull] SnowflakeParser.Show_replication_accountsContext context) { }

	public virtual void EnterShow_replication_databases([NotNull] SnowflakeParser.Show_replication_databasesContext context) { }

	public virtual void ExitShow_replication_databases([NotNull] SnowflakeParser.Show_replication_databasesContext context) { }

	public virtual void EnterShow_replication_groups([NotNull] SnowflakeParser.Show_replication_groupsContext context) { }

	public virtual void ExitShow_replication_groups([NotNull] SnowflakeParser.Show_replication_groupsContext context) { }

	public virtual void EnterShow_resource_monitors([NotNull] SnowflakeParser.Show_resource_monitorsContext context) { }

	public virtual void ExitShow_resource_monitors([NotNull] SnowflakeParser.Show_resource_monitorsContext context) { }

	public virtual void EnterShow_roles([NotNull] SnowflakeParser.Show_rolesContext context) { }

	public virtual void ExitShow_roles([NotNull] SnowflakeParser.Show_rolesContext context) { }

	public virtual void EnterShow_row_access_policies([NotNull] SnowflakeParser.Show_row_access_policiesContext context) { }

	public virtual void ExitShow_row_access_policies([NotNull] SnowflakeParser.Show_row_access_policiesContext context) { }

	public virtual void EnterShow_schemas([NotNull] SnowflakeParser.Show_schemasContext context) { }

	public virtual void ExitShow_schemas([NotNull] SnowflakeParser.Show_schemasContext context) { }

	public virtual void EnterShow_sequences([NotNull] SnowflakeParser.Show_sequencesContext context) { }

	public virtual void ExitShow_sequences([NotNull] SnowflakeParser.Show_sequencesContext context) { }

	public virtual void EnterShow_session_policies([NotNull] SnowflakeParser.Show_session_policiesContext context) { }

	public virtual void ExitShow_session_policies([NotNull] SnowflakeParser.Show_session_policiesContext context) { }

	public virtual void EnterShow_shares([NotNull] SnowflakeParser.Show_sharesContext context) { }

	public virtual void ExitShow_shares([NotNull] SnowflakeParser.Show_sharesContext context) { }

	public virtual void EnterShow_shares_in_failover_group([NotNull] SnowflakeParser.Show_shares_in_failover_groupContext context) { }

	public virtual void ExitShow_shares_in_failover_group([NotNull] SnowflakeParser.Show_shares_in_failover_groupContext context) { }

	public virtual void EnterShow_shares_in_replication_group([NotNull] SnowflakeParser.Show_shares_in_replication_groupContext context) { }

	public virtual void ExitShow_shares_in_replication_group([NotNull] SnowflakeParser.Show_shares_in_replication_groupContext context) { }

	public virtual void EnterShow_stages([NotNull] SnowflakeParser.Show_stagesContext context) { }

	public virtual void ExitShow_stages([NotNull] SnowflakeParser.Show_stagesContext context) { }

	public virtual void EnterShow_streams([NotNull] SnowflakeParser.Show_streamsContext context) { }

	public virtual void ExitShow_streams([NotNull] SnowflakeParser.Show_streamsContext context) { }

	public virtual void EnterShow_tables([NotNull] SnowflakeParser.Show_tablesContext context) { }

	public virtual void ExitShow_tables([NotNull] SnowflakeParser.Show_tablesContext context) { }

	public virtual void EnterShow_tags([NotNull] SnowflakeParser.Show_tagsContext context) { }

	public virtual void ExitShow_tags([NotNull] SnowflakeParser.Show_tagsContext context) { }

	public virtual void EnterShow_tasks([NotNull] SnowflakeParser.Show_tasksContext context) { }

	public virtual void ExitShow_tasks([NotNull] SnowflakeParser.Show_tasksContext context) { }

	public virtual void EnterShow_transactions([NotNull] SnowflakeParser.Show_transactionsContext context) { }

	public virtual void ExitShow_transactions([NotNull] SnowflakeParser.Show_transactionsContext context) { }

	public virtual void EnterShow_user_functions([NotNull] SnowflakeParser.Show_user_functionsContext context) { }

	public virtual void ExitShow_user_functions([NotNull] SnowflakeParser.Show_user_functionsContext context) { }

	public virtual void EnterShow_users([NotNull] SnowflakeParser.Show_usersContext context) { }

	public virtual void ExitShow_users([NotNull] SnowflakeParser.Show_usersContext context) { }

	public virtual void EnterShow_variables([NotNull] SnowflakeParser.Show_variablesContext context) { }

	public virtual void ExitShow_variables([NotNull] SnowflakeParser.Show_variablesContext context) { }

	public virtual void EnterShow_views([NotNull] SnowflakeParser.Show_viewsContext context) { }

	public virtual void ExitShow_views([NotNull] SnowflakeParser.Show_viewsContext context) { }

	public virtual void EnterShow_warehouses([NotNull] SnowflakeParser.Show_warehousesContext context) { }

	public virtual void ExitShow_warehouses([NotNull] SnowflakeParser.Show_warehousesContext context) { }

	public virtual void EnterLike_pattern([NotNull] SnowflakeParser.Like_patternContext context) { }

	public virtual void ExitLike_pattern([NotNull] SnowflakeParser.Like_patternContext context) { }

	public virtual void EnterAccount_identifier([NotNull] SnowflakeParser.Account_identifierContext context) { }

	public virtual void ExitAccount_identifier([NotNull] SnowflakeParser.Account_identifierContext context) { }

	public virtual void EnterSchema_name([NotNull] SnowflakeParser.Schema_nameContext context) { }

	public virtual void ExitSchema_name([NotNull] SnowflakeParser.Schema_nameContext context) { }

	public virtual void EnterObject_type([NotNull] SnowflakeParser.Object_typeContext context) { }

	public virtual void ExitObject_type([NotNull] SnowflakeParser.Object_typeContext context) { }

	public virtual void EnterObject_type_list([NotNull] SnowflakeParser.Object_type_listContext context) { }

	public virtual void ExitObject_type_list([NotNull] SnowflakeParser.Object_type_listContext context) { }

	public virtual void EnterTag_value([NotNull] SnowflakeParser.Tag_valueContext context) { }

	public virtual void ExitTag_value([NotNull] SnowflakeParser.Tag_valueContext context) { }

	public virtual void EnterArg_data_type([NotNull] SnowflakeParser.Arg_data_typeContext context) { }

	public virtual void ExitArg_data_type([NotNull] SnowflakeParser.Arg_data_typeContext context) { }

	public virtual void EnterArg_name([NotNull] SnowflakeParser.Arg_nameContext context) { }

	public virtual void ExitArg_name([NotNull] SnowflakeParser.Arg_nameContext context) { }

	public virtual void EnterParam_name([NotNull] SnowflakeParser.Param_nameContext context) { }

	public virtual void ExitParam_name([NotNull] SnowflakeParser.Param_nameContext context) { }

	public virtual void EnterRegion_group_id([NotNull] SnowflakeParser.Region_group_idContext context) { }

	public virtual void ExitRegion_group_id([NotNull] SnowflakeParser.Region_group_idContext context) { }

	public virtual void EnterSnowflake_region_id([NotNull] SnowflakeParser.Snowflake_region_idContext context) { }

	public virtual void ExitSnowflake_region_id([NotNull] SnowflakeParser.Snowflake_region_idContext context) { }

	public virtual void EnterString([NotNull] SnowflakeParser.StringContext context) { }

	public virtual void ExitString([NotNull] SnowflakeParser.StringContext context) { }

	public virtual void EnterString_list([NotNull] SnowflakeParser.String_listContext context) { }

	public virtual void ExitString_list([NotNull] SnowflakeParser.String_listContext context) { }

	public virtual void EnterId_([NotNull] SnowflakeParser.Id_Context context) { }

	public virtual void ExitId_([NotNull] SnowflakeParser.Id_Context context) { }

	public virtual void EnterKeyword([NotNull] SnowflakeParser.KeywordContext context) { }

	public virtual void ExitKeyword([NotNull] SnowflakeParser.KeywordContext context) { }

	public virtual void EnterNon_reserved_words([NotNull] SnowflakeParser.Non_reserved_wordsContext context) { }

	public virtual void ExitNon_reserved_words([NotNull] SnowflakeParser.Non_reserved_wordsContext context) { }

	public virtual void EnterBuiltin_function([NotNull] SnowflakeParser.Builtin_functionContext context) { }

	public virtual void ExitBuiltin_function([NotNull] SnowflakeParser.Builtin_functionContext context) { }

	public virtual void EnterList_operator([NotNull] SnowflakeParser.List_operatorContext context) { }

	public virtual void ExitList_operator([NotNull] SnowflakeParser.List_operatorContext context) { }

	public virtual void EnterBinary_builtin_function([NotNull] SnowflakeParser.Binary_builtin_functionContext context) { }

	public virtual void ExitBinary_builtin_function([NotNull] SnowflakeParser.Binary_builtin_functionContext context) { }

	public virtual void EnterBinary_or_ternary_builtin_function([NotNull] SnowflakeParser.Binary_or_ternary_builtin_functionContext context) { }

	public virtual void ExitBinary_or_ternary_builtin_function([NotNull] SnowflakeParser.Binary_or_ternary_builtin_functionContext context) { }

	public virtual void EnterTime_related_function([NotNull] SnowflakeParser.Time_related_functionContext context) { }

	public virtual void ExitTime_related_function([NotNull] SnowflakeParser.Time_related_functionContext context) { }

	public virtual void EnterPattern([NotNull] SnowflakeParser.PatternContext context) { }

	public virtual void ExitPattern([NotNull] SnowflakeParser.PatternContext context) { }

	public virtual void EnterColumn_name([NotNull] SnowflakeParser.Column_nameContext context) { }

	public virtual void ExitColumn_name([NotNull] SnowflakeParser.Column_nameContext context) { }

	public virtual void EnterColumn_list([NotNull] SnowflakeParser.Column_listContext context) { }

	public virtual void ExitColumn_list([NotNull] SnowflakeParser.Column_listContext context) { }

	public virtual void EnterObject_name([NotNull] SnowflakeParser.Object_nameContext context) { }

	public virtual void ExitObject_name([NotNull] SnowflakeParser.Object_nameContext context) { }

	public virtual void EnterNum([NotNull] SnowflakeParser.NumContext context) { }

	public virtual void ExitNum([NotNull] SnowflakeParser.NumContext context) { }

	public virtual void EnterExpr_list([NotNull] SnowflakeParser.Expr_listContext context) { }

	public virtual void ExitExpr_list([NotNull] SnowflakeParser.Expr_listContext context) { }

	public virtual void EnterExpr_list_sorted([NotNull] SnowflakeParser.Expr_list_sortedContext context) { }

	public virtual void ExitExpr_list_sorted([NotNull] SnowflakeParser.Expr_list_sortedContext context) { }

	public virtual void EnterExpr([NotNull] SnowflakeParser.ExprContext context) { }

	public virtual void ExitExpr([NotNull] SnowflakeParser.ExprContext context) { }

	public virtual void EnterFunctions([NotNull] SnowflakeParser.FunctionsContext context) { }

	public virtual void ExitFunctions([NotNull] SnowflakeParser.FunctionsContext context) { }

	public virtual void EnterDate_or_timepart([NotNull] SnowflakeParser.Date_or_timepartContext context) { }

	public virtual void ExitDate_or_timepart([NotNull] SnowflakeParser.Date_or_timepartContext context) { }

	public virtual void EnterJson_literal([NotNull] SnowflakeParser.Json_literalContext context) { }

	public virtual void ExitJson_literal([NotNull] SnowflakeParser.Json_literalContext context) { }

	public virtual void EnterKv_pair([NotNull] SnowflakeParser.Kv_pairContext context) { }

	public virtual void ExitKv_pair([NotNull] SnowflakeParser.Kv_pairContext context) { }

	public virtual void EnterArr_literal([NotNull] SnowflakeParser.Arr_literalContext context) { }

	public virtual void ExitArr_literal([NotNull] SnowflakeParser.Arr_literalContext context) { }

	public virtual void EnterData_type([NotNull] SnowflakeParser.Data_typeContext context) { }

	public virtual void ExitData_type([NotNull] SnowflakeParser.Data_typeContext context) { }

	public virtual void EnterPrimitive_expression([NotNull] SnowflakeParser.Primitive_expressionContext context) { }

	public virtual void ExitPrimitive_expression([NotNull] SnowflakeParser.Primitive_expressionContext context) { }

	public virtual void EnterOrder_by_expr([NotNull] SnowflakeParser.Order_by_exprContext context) { }

	public virtual void ExitOrder_by_expr([NotNull] SnowflakeParser.Order_by_exprContext context) { }

	public virtual void EnterAsc_desc([NotNull] SnowflakeParser.Asc_descContext context) { }

	public virtual void ExitAsc_desc([NotNull] SnowflakeParser.Asc_descContext context) { }

	public virtual void EnterOver_clause([NotNull] SnowflakeParser.Over_clauseContext context) { }

	public virtual void ExitOver_clause([NotNull] SnowflakeParser.Over_clauseContext context) { }

	public virtual void EnterFunction_call([NotNull] SnowflakeParser.Function_callContext context) { }

	public virtual void ExitFunction_call([NotNull] SnowflakeParser.Function_callContext context) { }

	public virtual void EnterRanking_windowed_function([NotNull] SnowflakeParser.Ranking_windowed_functionContext context) { }

	public virtual void ExitRanking_windowed_function([NotNull] SnowflakeParser.Ranking_windowed_functionContext context) { }

	public virtual void EnterAggregate_function([NotNull] SnowflakeParser.Aggregate_functionContext context) { }

	public virtual void ExitAggregate_function([NotNull] SnowflakeParser.Aggregate_functionContext context) { }

	public virtual void EnterLiteral([NotNull] SnowflakeParser.LiteralContext context) { }

	public virtual void ExitLiteral([NotNull] SnowflakeParser.LiteralContext context) { }

	public virtual void EnterSign([NotNull] SnowflakeParser.SignContext context) { }

	public virtual void ExitSign([NotNull] SnowflakeParser.SignContext context) { }

	public virtual void EnterFull_column_name([NotNull] SnowflakeParser.Full_column_nameContext context) { }

	public virtual void ExitFull_column_name([NotNull] SnowflakeParser.Full_column_nameContext context) { }

	public virtual void EnterCase_expression([NotNull] SnowflakeParser.Case_expressionContext context) { }

	public virtual void ExitCase_expression([NotNull] SnowflakeParser.Case_expressionContext context) { }

	public virtual void EnterElse_section([NotNull] SnowflakeParser.Else_sectionContext context) { }

	public virtual void ExitElse_section([NotNull] SnowflakeParser.Else_sectionContext context) { }

	public virtual void EnterSwitch_search_condition_section([NotNull] SnowflakeParser.Switch_search_condition_sectionContext context) { }

	public virtual void ExitSwitch_search_condition_section([NotNull] SnowflakeParser.Switch_search_condition_sectionContext context) { }

	public virtual void EnterSwitch_section([NotNull] SnowflakeParser.Switch_sectionContext context) { }

	public virtual void ExitSwitch_section([NotNull] SnowflakeParser.Switch_sectionContext context) { }

	public virtual void EnterQuery_statement([NotNull] SnowflakeParser.Query_statementContext context) { }

	public virtual void ExitQuery_statement([NotNull] SnowflakeParser.Query_statementContext context) { }

	public virtual void EnterWith_expression([NotNull] SnowflakeParser.With_expressionContext context) { }

	public virtual void ExitWith_expression([NotNull] SnowflakeParser.With_expressionContext context) { }

	public virtual void EnterCommon_table_expression([NotNull] SnowflakeParser.Common_table_expressionContext context) { }

	public virtual void ExitCommon_table_expression([NotNull] SnowflakeParser.Common_table_expressionContext context) { }

	public virtual void EnterSelect_statement([NotNull] SnowflakeParser.Select_statementContext context) { }

	public virtual void ExitSelect_statement([NotNull] SnowflakeParser.Select_statementContext context) { }

	public virtual void EnterSet_operators([NotNull] SnowflakeParser.Set_operatorsContext context) { }

	public virtual void ExitSet_operators([NotNull] SnowflakeParser.Set_operatorsContext context) { }

	public virtual void EnterSet_operator([NotNull] SnowflakeParser.Set_operatorContext context) { }

	public virtual void ExitSet_operator([NotNull] SnowflakeParser.Set_operatorContext context) { }

	public virtual void EnterSelect_list([NotNull] SnowflakeParser.Select_listContext context) { }

	public virtual void ExitSelect_list([NotNull] SnowflakeParser.Select_listContext context) { }

	public virtual void EnterSelect_list_elem([NotNull] SnowflakeParser.Select_list_elemContext context) { }

	public virtual void ExitSelect_list_elem([NotNull] SnowflakeParser.Select_list_elemContext context) { }

	public virtual void EnterExclude_rename_clause([NotNull] SnowflakeParser.Exclude_rename_clauseContext context) { }

	public virtual void ExitExclude_rename_clause([NotNull] SnowflakeParser.Exclude_rename_clauseContext context) { }

	public virtual void EnterColumn_elem([NotNull] SnowflakeParser.Column_elemContext context) { }

	public virtual void ExitColumn_elem([NotNull] SnowflakeParser.Column_elemContext context) { }

	public virtual void EnterAs_alias([NotNull] SnowflakeParser.As_aliasContext context) { }

	public virtual void ExitAs_alias([NotNull] SnowflakeParser.As_aliasContext context) { }

	public virtual void EnterColumn_position([NotNull] SnowflakeParser.Column_positionContext context) { }

	public virtual void ExitColumn_position([NotNull] SnowflakeParser.Column_positionContext context) { }

	public virtual void EnterAll_distinct([NotNull] SnowflakeParser.All_distinctContext context) { }

	public virtual void ExitAll_distinct([NotNull] SnowflakeParser.All_distinctContext context) { }

	public virtual void EnterTop_clause([NotNull] SnowflakeParser.Top_clauseContext context) { }

	public virtual void ExitTop_clause([NotNull] SnowflakeParser.Top_clauseContext context) { }

	public virtual void EnterInto_clause([NotNull] SnowflakeParser.Into_clauseContext context) { }

	public virtual void ExitInto_clause([NotNull] SnowflakeParser.Into_clauseContext context) { }

	public virtual void EnterVar_list([NotNull] SnowflakeParser.Var_listContext context) { }

	public virtual void ExitVar_list([NotNull] SnowflakeParser.Var_listContext context) { }

	public virtual void EnterVar([NotNull] SnowflakeParser.VarContext context) { }

	public virtual void ExitVar([NotNull] SnowflakeParser.VarContext context) { }

	public virtual void EnterFrom_clause([NotNull] SnowflakeParser.From_clauseContext context) { }

	public virtual void ExitFrom_clause([NotNull] SnowflakeParser.From_clauseContext context) { }

	public virtual void EnterTable_sources([NotNull] SnowflakeParser.Table_sourcesContext context) { }

	public virtual void ExitTable_sources([NotNull] SnowflakeParser.Table_sourcesContext context) { }

	public virtual void EnterTable_source([NotNull] SnowflakeParser.Table_sourceContext context) { }

	public virtual void ExitTable_source([NotNull] SnowflakeParser.Table_sourceContext context) { }

	public virtual void EnterTable_source_item_joined([NotNull] SnowflakeParser.Table_source_item_joinedContext context) { }

	public virtual void ExitTable_source_item_joined([NotNull] SnowflakeParser.Table_source_item_joinedContext context) { }

	public virtual void EnterObject_ref([NotNull] SnowflakeParser.Object_refContext context) { }

	public virtual void ExitObject_ref([NotNull] SnowflakeParser.Object_refContext context) { }

	public virtual void EnterFlatten_table_option([NotNull] SnowflakeParser.Flatten_table_optionContext context) { }

	public virtual void ExitFlatten_table_option([NotNull] SnowflakeParser.Flatten_table_optionContext context) { }

	public virtual void EnterFlatten_table([NotNull] SnowflakeParser.Flatten_tableContext context) { }

	public virtual void ExitFlatten_table([NotNull] SnowflakeParser.Flatten_tableContext context) { }

	public virtual void EnterPrior_list([NotNull] SnowflakeParser.Prior_listContext context) { }

	public virtual void ExitPrior_list([NotNull] SnowflakeParser.Prior_listContext context) { }

	public virtual void EnterPrior_item([NotNull] SnowflakeParser.Prior_itemContext context) { }

	public virtual void ExitPrior_item([NotNull] SnowflakeParser.Prior_itemContext context) { }

	public virtual void EnterOuter_join([NotNull] SnowflakeParser.Outer_joinContext context) { }

	public virtual void ExitOuter_join([NotNull] SnowflakeParser.Outer_joinContext context) { }

	public virtual void EnterJoin_type([NotNull] SnowflakeParser.Join_typeContext context) { }

	public virtual void ExitJoin_type([NotNull] SnowflakeParser.Join_typeContext context) { }

	public virtual void EnterJoin_clause([NotNull] SnowflakeParser.Join_clauseContext context) { }

	public virtual void ExitJoin_clause([NotNull] SnowflakeParser.Join_clauseContext context) { }

	public virtual void EnterJoin_object([NotNull] SnowflakeParser.Join_objectContext context) { }

	public virtual void ExitJoin_object([NotNull] SnowflakeParser.Join_objectContext context) { }

	public virtual void EnterAt_before([NotNull] SnowflakeParser.At_beforeContext context) { }

	public virtual void ExitAt_before([NotNull] SnowflakeParser.At_beforeContext context) { }

	public virtual void EnterEnd([NotNull] SnowflakeParser.EndContext context) { }

	public virtual void ExitEnd([NotNull] SnowflakeParser.EndContext context) { }

	public virtual void EnterChanges([NotNull] SnowflakeParser.ChangesContext context) { }

	public virtual void ExitChanges([NotNull] SnowflakeParser.ChangesContext context) { }

	public virtual void EnterDefault_append_only([NotNull] SnowflakeParser.Default_append_onlyContext context) { }

	public virtual void ExitDefault_append_only([NotNull] SnowflakeParser.Default_append_onlyContext context) { }

	public virtual void EnterPartition_by([NotNull] SnowflakeParser.Partition_byContext context) { }

	public virtual void ExitPartition_by([NotNull] SnowflakeParser.Partition_byContext context) { }

	public virtual void EnterAlias([NotNull] SnowflakeParser.AliasContext context) { }

	public virtual void ExitAlias([NotNull] SnowflakeParser.AliasContext context) { }

	public virtual void EnterExpr_alias_list([NotNull] SnowflakeParser.Expr_alias_listContext context) { }

	public virtual void ExitExpr_alias_list([NotNull] SnowflakeParser.Expr_alias_listContext context) { }

	public virtual void EnterMeasures([NotNull] SnowflakeParser.MeasuresContext context) { }

	public virtual void ExitMeasures([NotNull] SnowflakeParser.MeasuresContext context) { }

	public virtual void EnterMatch_opts([NotNull] SnowflakeParser.Match_optsContext context) { }

	public virtual void ExitMatch_opts([NotNull] SnowflakeParser.Match_optsContext context) { }

	public virtual void EnterRow_match([NotNull] SnowflakeParser.Row_matchContext context) { }

	public virtual void ExitRow_match([NotNull] SnowflakeParser.Row_matchContext context) { }

	public virtual void EnterFirst_last([NotNull] SnowflakeParser.First_lastContext context) { }

	public virtual void ExitFirst_last([NotNull] SnowflakeParser.First_lastContext context) { }

	public virtual void EnterSymbol([NotNull] SnowflakeParser.SymbolContext context) { }

	public virtual void ExitSymbol([NotNull] SnowflakeParser.SymbolContext context) { }

	public virtual void EnterAfter_match([NotNull] SnowflakeParser.After_matchContext context) { }

	public virtual void ExitAfter_match([NotNull] SnowflakeParser.After_matchContext context) { }

	public virtual void EnterSymbol_list([NotNull] SnowflakeParser.Symbol_listContext context) { }

	public virtual void ExitSymbol_list([NotNull] SnowflakeParser.Symbol_listContext context) { }

	public virtual void EnterDefine([NotNull] SnowflakeParser.DefineContext context) { }

	public virtual void ExitDefine([NotNull] SnowflakeParser.DefineContext context) { }

	public virtual void EnterMatch_recognize([NotNull] SnowflakeParser.Match_recognizeContext context) { }

	public virtual void ExitMatch_recognize([NotNull] SnowflakeParser.Match_recognizeContext context) { }

	public virtual void EnterPivot_unpivot([NotNull] SnowflakeParser.Pivot_unpivotContext context) { }

	public virtual void ExitPivot_unpivot([NotNull] SnowflakeParser.Pivot_unpivotContext context) { }

	public virtual void EnterColumn_alias_list_in_brackets([NotNull] SnowflakeParser.Column_alias_list_in_bracketsContext context) { }

	public virtual void ExitColumn_alias_list_in_brackets([NotNull] SnowflakeParser.Column_alias_list_in_bracketsContext context) { }

	public virtual void EnterExpr_list_in_parentheses([NotNull] SnowflakeParser.Expr_list_in_parenthesesContext context) { }

	public virtual void ExitExpr_list_in_parentheses([NotNull] SnowflakeParser.Expr_list_in_parenthesesContext context) { }

	public virtual void EnterValues([NotNull] SnowflakeParser.ValuesContext context) { }

	public virtual void ExitValues([NotNull] SnowflakeParser.ValuesContext context) { }

	public virtual void EnterValues_([NotNull] SnowflakeParser.Values_Context context) { }

	public virtual void ExitValues_([NotNull] SnowflakeParser.Values_Context context) { }

	public virtual void EnterSample_method([NotNull] SnowflakeParser.Sample_methodContext context) { }

	public virtual void ExitSample_method([NotNull] SnowflakeParser.Sample_methodContext context) { }

	public virtual void EnterRepeatable_seed([NotNull] SnowflakeParser.Repeatable_seedContext context) { }

	public virtual void ExitRepeatable_seed([NotNull] SnowflakeParser.Repeatable_seedContext context) { }

	public virtual void EnterSample_opts([NotNull] SnowflakeParser.Sample_optsContext context) { }

	public virtual void ExitSample_opts([NotNull] SnowflakeParser.Sample_optsContext context) { }

	public virtual void EnterSample([NotNull] SnowflakeParser.SampleContext context) { }

	public virtual void ExitSample([NotNull] SnowflakeParser.SampleContext context) { }

	public virtual void EnterSearch_condition([NotNull] SnowflakeParser.Search_conditionContext context) { }

	public virtual void ExitSearch_condition([NotNull] SnowflakeParser.Search_conditionContext context) { }

	public virtual void EnterJoin_search_conditions([NotNull] SnowflakeParser.Join_search_conditionsContext context) { }

	public virtual void ExitJoin_search_conditions([NotNull] SnowflakeParser.Join_search_conditionsContext context) { }

	public virtual void EnterJoin_search_condition([NotNull] SnowflakeParser.Join_search_conditionContext context) { }

	public virtual void ExitJoin_search_condition([NotNull] SnowflakeParser.Join_search_conditionContext context) { }

	public virtual void EnterComparison_operator([NotNull] SnowflakeParser.Comparison_operatorContext context) { }

	public virtual void ExitComparison_operator([NotNull] SnowflakeParser.Comparison_operatorContext context) { }

	public virtual void EnterNull_not_null([NotNull] SnowflakeParser.Null_not_nullContext context) { }

	public virtual void ExitNull_not_null([NotNull] SnowflakeParser.Null_not_nullContext context) { }

	public virtual void EnterSubquery([NotNull] SnowflakeParser.SubqueryContext context) { }

	public virtual void ExitSubquery([NotNull] SnowflakeParser.SubqueryContext context) { }

	public virtual void EnterPredicate([NotNull] SnowflakeParser.PredicateContext context) { }

	public virtual void ExitPredicate([NotNull] SnowflakeParser.PredicateContext context) { }

	public virtual void EnterWhere_clause([NotNull] SnowflakeParser.Where_clauseContext context) { }

	public virtual void ExitWhere_clause([NotNull] SnowflakeParser.Where_clauseContext context) { }

	public virtual void EnterGroup_item([NotNull] SnowflakeParser.Group_itemContext context) { }

	public virtual void ExitGroup_item([NotNull] SnowflakeParser.Group_itemContext context) { }

	public virtual void EnterGroup_by_clause([NotNull] SnowflakeParser.Group_by_clauseContext context) { }

	public virtual void ExitGroup_by_clause([NotNull] SnowflakeParser.Group_by_clauseContext context) { }

	public virtual void EnterHaving_clause([NotNull] SnowflakeParser.Having_clauseContext context) { }

	public virtual void ExitHaving_clause([NotNull] SnowflakeParser.Having_clauseContext context) { }

	public virtual void EnterQualify_clause([NotNull] SnowflakeParser.Qualify_clauseContext context) { }

	public virtual void ExitQualify_clause([NotNull] SnowflakeParser.Qualify_clauseContext context) { }

	public virtual void EnterOrder_item([NotNull] SnowflakeParser.Order_itemContext context) { }

	public virtual void ExitOrder_item([NotNull] SnowflakeParser.Order_itemContext context) { }

	public virtual void EnterOrder_by_clause([NotNull] SnowflakeParser.Order_by_clauseContext context) { }

	public virtual void ExitOrder_by_clause([NotNull] SnowflakeParser.Order_by_clauseContext context) { }

	public virtual void EnterRow_rows([NotNull] SnowflakeParser.Row_rowsContext context) { }

	public virtual void ExitRow_rows([NotNull] SnowflakeParser.Row_rowsContext context) { }

	public virtual void EnterFirst_next([NotNull] SnowflakeParser.First_nextContext context) { }

	public virtual void ExitFirst_next([NotNull] SnowflakeParser.First_nextContext context) { }

	public virtual void EnterLimit_clause([NotNull] SnowflakeParser.Limit_clauseContext context) { }

	public virtual void ExitLimit_clause([NotNull] SnowflakeParser.Limit_clauseContext context) { }

	public virtual void EnterSequenceNextval([NotNull] SnowflakeParser.SequenceNextvalContext context) { }

	public virtual void ExitSequenceNextval([NotNull] SnowflakeParser.SequenceNextvalContext context) { }

	public virtual void EnterEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }

	public virtual void ExitEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }

	public virtual void VisitTerminal([NotNull] ITerminalNode node) { }

	public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
}
} // namespace Parsers
