using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using IToken = Antlr4.Runtime.IToken;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.Diagnostics.DebuggerNonUserCode]
[System.CLSCompliant(false)]
public class MySqlParserBaseListener : IMySqlParserListener {

	public virtual void EnterRoot([NotNull] MySqlParser.RootContext context) { }

	public virtual void ExitRoot([NotNull] MySqlParser.RootContext context) { }

	public virtual void EnterSqlStatements([NotNull] MySqlParser.SqlStatementsContext context) { }

	public virtual void ExitSqlStatements([NotNull] MySqlParser.SqlStatementsContext context) { }

	public virtual void EnterSqlStatement([NotNull] MySqlParser.SqlStatementContext context) { }

	public virtual void ExitSqlStatement([NotNull] MySqlParser.SqlStatementContext context) { }

	public virtual void EnterEmptyStatement_([NotNull] MySqlParser.EmptyStatement_Context context) { }

	public virtual void ExitEmptyStatement_([NotNull] MySqlParser.EmptyStatement_Context context) { }

	public virtual void EnterDelimiterStatement([NotNull] MySqlParser.DelimiterStatementContext context) { }

	public virtual void ExitDelimiterStatement([NotNull] MySqlParser.DelimiterStatementContext context) { }

	public virtual void EnterDdlStatement([NotNull] MySqlParser.DdlStatementContext context) { }

	public virtual void ExitDdlStatement([NotNull] MySqlParser.DdlStatementContext context) { }

	public virtual void EnterAlter([NotNull] MySqlParser.AlterContext context) { }

	public virtual void ExitAlter([NotNull] MySqlParser.AlterContext context) { }

	public virtual void EnterCreate([NotNull] MySqlParser.CreateContext context) { }

	public virtual void ExitCreate([NotNull] MySqlParser.CreateContext context) { }

	public virtual void EnterDrop([NotNull] MySqlParser.DropContext context) { }

	public virtual void ExitDrop([NotNull] MySqlParser.DropContext context) { }

	public virtual void EnterDmlStatement([NotNull] MySqlParser.DmlStatementContext context) { }

	public virtual void ExitDmlStatement([NotNull] MySqlParser.DmlStatementContext context) { }

	public virtual void EnterTransactionStatement([NotNull] MySqlParser.TransactionStatementContext context) { }

	public virtual void ExitTransactionStatement([NotNull] MySqlParser.TransactionStatementContext context) { }

	public virtual void EnterReplicationStatement([NotNull] MySqlParser.ReplicationStatementContext context) { }

	public virtual void ExitReplicationStatement([NotNull] MySqlParser.ReplicationStatementContext context) { }

	public virtual void EnterPreparedStatement([NotNull] MySqlParser.PreparedStatementContext context) { }

	public virtual void ExitPreparedStatement([NotNull] MySqlParser.PreparedStatementContext context) { }

	public virtual void EnterCompoundStatement([NotNull] MySqlParser.CompoundStatementContext context) { }

	public virtual void ExitCompoundStatement([NotNull] MySqlParser.CompoundStatementContext context) { }

	public virtual void EnterAdministrationStatement([NotNull] MySqlParser.AdministrationStatementContext context) { }

	public virtual void ExitAdministrationStatement([NotNull] MySqlParser.AdministrationStatementContext context) { }

	public virtual void EnterUtilityStatement([NotNull] MySqlParser.UtilityStatementContext context) { }

	public virtual void ExitUtilityStatement([NotNull] MySqlParser.UtilityStatementContext context) { }

	public virtual void EnterCreateDatabase([NotNull] MySqlParser.CreateDatabaseContext context) { }

	public virtual void ExitCreateDatabase([NotNull] MySqlParser.CreateDatabaseContext context) { }

	public virtual void EnterCreateEvent([NotNull] MySqlParser.CreateEventContext context) { }

	public virtual void ExitCreateEvent([NotNull] MySqlParser.CreateEventContext context) { }

	public virtual void EnterCreateIndex([NotNull] MySqlParser.CreateIndexContext context) { }

	public virtual void ExitCreateIndex([NotNull] MySqlParser.CreateIndexContext context) { }

	public virtual void EnterCreateLogfileGroup([NotNull] MySqlParser.CreateLogfileGroupContext context) { }

	public virtual void ExitCreateLogfileGroup([NotNull] MySqlParser.CreateLogfileGroupContext context) { }

	public virtual void EnterCreateProcedure([NotNull] MySqlParser.CreateProcedureContext context) { }

	public virtual void ExitCreateProcedure([NotNull] MySqlParser.CreateProcedureContext context) { }

	public virtual void EnterCreateFunction([NotNull] MySqlParser.CreateFunctionContext context) { }

	public virtual void ExitCreateFunction([NotNull] MySqlParser.CreateFunctionContext context) { }

	public virtual void EnterCreateRole([NotNull] MySqlParser.CreateRoleContext context) { }

	public virtual void ExitCreateRole([NotNull] MySqlParser.CreateRoleContext context) { }

	public virtual void EnterCreateServer([NotNull] MySqlParser.CreateServerContext context) { }

	public virtual void ExitCreateServer([NotNull] MySqlParser.CreateServerContext context) { }

	public virtual void EnterCreateTable([NotNull] MySqlParser.CreateTableContext context) { }

	public virtual void ExitCreateTable([NotNull] MySqlParser.CreateTableContext context) { }

	public virtual void EnterCopyCreateTable([NotNull] MySqlParser.CopyCreateTableContext context) { }

	public virtual void ExitCopyCreateTable([NotNull] MySqlParser.CopyCreateTableContext context) { }

	public virtual void EnterQueryCreateTable([NotNull] MySqlParser.QueryCreateTableContext context) { }

	public virtual void ExitQueryCreateTable([NotNull] MySqlParser.QueryCreateTableContext context) { }

	public virtual void EnterColumnCreateTable([NotNull] MySqlParser.ColumnCreateTableContext context) { }

	public virtual void ExitColumnCreateTable([NotNull] MySqlParser.ColumnCreateTableContext context) { }

	public virtual void EnterCreateTablespaceInnodb([NotNull] MySqlParser.CreateTablespaceInnodbContext context) { }

	public virtual void ExitCreateTablespaceInnodb([NotNull] MySqlParser.CreateTablespaceInnodbContext context) { }

	public virtual void EnterCreateTablespaceNdb([NotNull] MySqlParser.CreateTablespaceNdbContext context) { }

	public virtual void ExitCreateTablespaceNdb([NotNull] MySqlParser.CreateTablespaceNdbContext context) { }

	public virtual void EnterCreateTrigger([NotNull] MySqlParser.CreateTriggerContext context) { }

	public virtual void ExitCreateTrigger([NotNull] MySqlParser.CreateTriggerContext context) { }

	public virtual void EnterCommonTableExpressions([NotNull] MySqlParser.CommonTableExpressionsContext context) { }

	public virtual void ExitCommonTableExpressions([NotNull] MySqlParser.CommonTableExpressionsContext context) { }

	public virtual void EnterCommonTableExpression([NotNull] MySqlParser.CommonTableExpressionContext context) { }

	public virtual void ExitCommonTableExpression([NotNull] MySqlParser.CommonTableExpressionContext context) { }

	public virtual void EnterCreateView([NotNull] MySqlParser.CreateViewContext context) { }

	public virtual void ExitCreateView([NotNull] MySqlParser.CreateViewContext context) { }

	public virtual void EnterCreateDatabaseOption([NotNull] MySqlParser.CreateDatabaseOptionContext context) { }

	public virtual void ExitCreateDatabaseOption([NotNull] MySqlParser.CreateDatabaseOptionContext context) { }

	public virtual void EnterCharSet([NotNull] MySqlParser.CharSetContext context) { }

	public virtual void ExitCharSet([NotNull] MySqlParser.CharSetContext context) { }

	public virtual void EnterOwnerStatement([NotNull] MySqlParser.OwnerStatementContext context) { }

	public virtual void ExitOwnerStatement([NotNull] MySqlParser.OwnerStatementContext context) { }

	public virtual void EnterPreciseSchedule([NotNull] MySqlParser.PreciseScheduleContext context) { }

	public virtual void ExitPreciseSchedule([NotNull] MySqlParser.PreciseScheduleContext context) { }

	public virtual void EnterIntervalSchedule([NotNull] MySqlParser.IntervalScheduleContext context) { }

	public virtual void ExitIntervalSchedule([NotNull] MySqlParser.IntervalScheduleContext context) { }

	public virtual void EnterTimestampValue([NotNull] MySqlParser.TimestampValueContext context) { }

	public virtual void ExitTimestampValue([NotNull] MySqlParser.TimestampValueContext context) { }

	public virtual void EnterIntervalExpr([NotNull] MySqlParser.IntervalExprContext context) { }

	public virtual void ExitIntervalExpr([NotNull] MySqlParser.IntervalExprContext context) { }

	public virtual void EnterIntervalType([NotNull] MySqlParser.IntervalTypeContext context) { }

	public virtual void ExitIntervalType([NotNull] MySqlParser.IntervalTypeContext context) { }

	public virtual void EnterEnableType([NotNull] MySqlParser.EnableTypeContext context) { }

	public virtual void ExitEnableType([NotNull] MySqlParser.EnableTypeContext context) { }

	public virtual void EnterIndexType([NotNull] MySqlParser.IndexTypeContext context) { }

	public virtual void ExitIndexType([NotNull] MySqlParser.IndexTypeContext context) { }

	public virtual void EnterIndexOption([NotNull] MySqlParser.IndexOptionContext context) { }

	public virtual void ExitIndexOption([NotNull] MySqlParser.IndexOptionContext context) { }

	public virtual void EnterProcedureParameter([NotNull] MySqlParser.ProcedureParameterContext context) { }

	public virtual void ExitProcedureParameter([NotNull] MySqlParser.ProcedureParameterContext context) { }

	public virtual void EnterFunctionParameter([NotNull] MySqlParser.FunctionParameterContext context) { }

	public virtual void ExitFunctionParameter([NotNull] MySqlParser.FunctionParameterContext context) { }

	public virtual void EnterRoutineComment([NotNull] MySqlParser.RoutineCommentContext context) { }

	public virtual void ExitRoutineComment([NotNull] MySqlParser.RoutineCommentContext context) { }

	public virtual void EnterRoutineLanguage([NotNull] MySqlParser.RoutineLanguageContext context) { }

	public virtual void ExitRoutineLanguage([NotNull] MySqlParser.RoutineLanguageContext context) { }

	public virtual void EnterRoutineBehavior([NotNull] MySqlParser.RoutineBehaviorContext context) { }

	public virtual void ExitRoutineBehavior([NotNull] MySqlParser.RoutineBehaviorContext context) { }

	public virtual void EnterRoutineData([NotNull] MySqlParser.RoutineDataContext context) { }

	public virtual void ExitRoutineData([NotNull] MySqlParser.RoutineDataContext context) { }

	public virtual void EnterRoutineSecurity([NotNull] MySqlParser.RoutineSecurityContext context) { }

	public virtual void ExitRoutineSecurity([NotNull] MySqlParser.RoutineSecurityContext context) { }

	public virtual void EnterServerOption([NotNull] MySqlParser.ServerOptionContext context) { }

	public virtual void ExitServerOption([NotNull] MySqlParser.ServerOptionContext context) { }

	public virtual void EnterCreateDefinitions([NotNull] MySqlParser.CreateDefinitionsContext context) { }

	public virtual void ExitCreateDefinitions([NotNull] MySqlParser.CreateDefinitionsContext context) { }

	public virtual void EnterCreateDefinition([NotNull] MySqlParser.CreateDefinitionContext context) { }

	public virtual void ExitCreateDefinition([NotNull] MySqlParser.CreateDefinitionContext context) { }

	public virtual void EnterColumnDefinition([NotNull] MySqlParser.ColumnDefinitionContext context) { }

	public virtual void ExitColumnDefinition([NotNull] MySqlParser.ColumnDefinitionContext context) { }

	public virtual void EnterColumnConstraint([NotNull] MySqlParser.ColumnConstraintContext context) { }

	public virtual void ExitColumnConstraint([NotNull] MySqlParser.ColumnConstraintContext context) { }

	public virtual void EnterTableConstraint([NotNull] MySqlParser.TableConstraintContext context) { }

	public virtual void ExitTableConstraint([NotNull] MySqlParser.TableConstraintContext context) { }

	public virtual void EnterReferenceDefinition([NotNull] MySqlParser.ReferenceDefinitionContext context) { }

	public virtual void ExitReferenceDefinition([NotNull] MySqlParser.ReferenceDefinitionContext context) { }

	public virtual void EnterReferenceAction([NotNull] MySqlParser.ReferenceActionContext context) { }

	public virtual void ExitReferenceAction([NotNull] MySqlParser.ReferenceActionContext context) { }

	public virtual void EnterReferenceControlType([NotNull] MySqlParser.ReferenceControlTypeContext context) { }

	public virtual void ExitReferenceControlType([NotNull] MySqlParser.ReferenceControlTypeContext context) { }

	public virtual void EnterSimpleIndexDeclaration([NotNull] MySqlParser.SimpleIndexDeclarationContext context) { }

	public virtual void ExitSimpleIndexDeclaration([NotNull] MySqlParser.SimpleIndexDeclarationContext context) { }

	public virtual void EnterSpecialIndexDeclaration([NotNull] MySqlParser.SpecialIndexDeclarationContext context) { }

	public virtual void ExitSpecialIndexDeclaration([NotNull] MySqlParser.SpecialIndexDeclarationContext context) { }

	public virtual void EnterTableOption([NotNull] MySqlParser.TableOptionContext context) { }

	public virtual void ExitTableOption([NotNull] MySqlParser.TableOptionContext context) { }

	public virtual void EnterTableType([NotNull] MySqlParser.TableTypeContext context) { }

	public virtual void ExitTableType([NotNull] MySqlParser.TableTypeContext context) { }

	public virtual void EnterTablespaceStorage([NotNull] MySqlParser.TablespaceStorageContext context) { }

	public virtual void ExitTablespaceStorage([NotNull] MySqlParser.TablespaceStorageContext context) { }

	public virtual void EnterPartitionDefinitions([NotNull] MySqlParser.PartitionDefinitionsContext context) { }

	public virtual void ExitPartitionDefinitions([NotNull] MySqlParser.PartitionDefinitionsContext context) { }

	public virtual void EnterPartitionFunctionHash([NotNull] MySqlParser.PartitionFunctionHashContext context) { }

	public virtual void ExitPartitionFunctionHash([NotNull] MySqlParser.PartitionFunctionHashContext context) { }

	public virtual void EnterPartitionFunctionKey([NotNull] MySqlParser.PartitionFunctionKeyContext context) { }

	public virtual void ExitPartitionFunctionKey([NotNull] MySqlParser.PartitionFunctionKeyContext context) { }

	public virtual void EnterPartitionFunctionRange([NotNull] MySqlParser.PartitionFunctionRangeContext context) { }

	public virtual void ExitPartitionFunctionRange([NotNull] MySqlParser.PartitionFunctionRangeContext context) { }

	public virtual void EnterPartitionFunctionList([NotNull] MySqlParser.PartitionFunctionListContext context) { }

	public virtual void ExitPartitionFunctionList([NotNull] MySqlParser.PartitionFunctionListContext context) { }

	public virtual void EnterSubPartitionFunctionHash([NotNull] MySqlParser.SubPartitionFunctionHashContext context) { }

	public virtual void ExitSubPartitionFunctionHash([NotNull] MySqlParser.SubPartitionFunctionHashContext context) { }

	public virtual void EnterSubPartitionFunctionKey([NotNull] MySqlParser.SubPartitionFunctionKeyContext context) { }

	public virtual void ExitSubPartitionFunctionKey([NotNull] MySqlParser.SubPartitionFunctionKeyContext context) { }

	public virtual void EnterPartitionComparison([NotNull] MySqlParser.PartitionComparisonContext context) { }

	public virtual void ExitPartitionComparison([NotNull] MySqlParser.PartitionComparisonContext context) { }

	public virtual void EnterPartitionListAtom([NotNull] MySqlParser.PartitionListAtomContext context) { }

	public virtual void ExitPartitionListAtom([NotNull] MySqlParser.PartitionListAtomContext context) { }

	public virtual void EnterPartitionListVector([NotNull] MySqlParser.PartitionListVectorContext context) { }

	public virtual void ExitPartitionListVector([NotNull] MySqlParser.PartitionListVectorContext context) { }

	public virtual void EnterPartitionSimple([NotNull] MySqlParser.PartitionSimpleContext context) { }

	public virtual void ExitPartitionSimple([NotNull] MySqlParser.PartitionSimpleContext context) { }

	public virtual void EnterPartitionDefinerAtom([NotNull] MySqlParser.PartitionDefinerAtomContext context) { }

	public virtual void ExitPartitionDefinerAtom([NotNull] MySqlParser.PartitionDefinerAtomContext context) { }

	public virtual void EnterPartitionDefinerVector([NotNull] MySqlParser.PartitionDefinerVectorContext context) { }

	public virtual void ExitPartitionDefinerVector([NotNull] MySqlParser.PartitionDefinerVectorContext context) { }

	public virtual void EnterSubpartitionDefinition([NotNull] MySqlParser.SubpartitionDefinitionContext context) { }

	public virtual void ExitSubpartitionDefinition([NotNull] MySqlParser.SubpartitionDefinitionContext context) { }

	public virtual void EnterPartitionOptionEngine([NotNull] MySqlParser.PartitionOptionEngineContext context) { }

	public virtual void ExitPartitionOptionEngine([NotNull] MySqlParser.PartitionOptionEngineContext context) { }

	public virtual void EnterPartitionOptionComment([NotNull] MySqlParser.PartitionOptionCommentContext context) { }

	public virtual void ExitPartitionOptionComment([NotNull] MySqlParser.PartitionOptionCommentContext context) { }

	public virtual void EnterPartitionOptionDataDirectory([NotNull] MySqlParser.PartitionOptionDataDirectoryContext context) { }

	public virtual void ExitPartitionOptionDataDirectory([NotNull] MySqlParser.PartitionOptionDataDirectoryContext context) { }

	public virtual void EnterPartitionOptionIndexDirectory([NotNull] MySqlParser.PartitionOptionIndexDirectoryContext context) { }

	public virtual void ExitPartitionOptionIndexDirectory([NotNull] MySqlParser.PartitionOptionIndexDirectoryContext context) { }

	public virtual void EnterPartitionOptionMaxRows([NotNull] MySqlParser.PartitionOptionMaxRowsContext context) { }

	public virtual void ExitPartitionOptionMaxRows([NotNull] MySqlParser.PartitionOptionMaxRowsContext context) { }

	public virtual void EnterPartitionOptionMinRows([NotNull] MySqlParser.PartitionOptionMinRowsContext context) { }

	public virtual void ExitPartitionOptionMinRows([NotNull] MySqlParser.PartitionOptionMinRowsContext context) { }

	public virtual void EnterPartitionOptionTablespace([NotNull] MySqlParser.PartitionOptionTablespaceContext context) { }

	public virtual void ExitPartitionOptionTablespace([NotNull] MySqlParser.PartitionOptionTablespaceContext context) { }

	public virtual void EnterPartitionOptionNodeGroup([NotNull] MySqlParser.PartitionOptionNodeGroupContext context) { }

	public virtual void ExitPartitionOptionNodeGroup([NotNull] MySqlParser.PartitionOptionNodeGroupContext context) { }

	public virtual void EnterAlterSimpleDatabase([NotNull] MySqlParser.AlterSimpleDatabaseContext context) { }

	public virtual void ExitAlterSimpleDatabase([NotNull] MySqlParser.AlterSimpleDatabaseContext context) { }

	public virtual void EnterAlterUpgradeName([NotNull] MySqlParser.AlterUpgradeNameContext context) { }

	public virtual void ExitAlterUpgradeName([NotNull] MySqlParser.AlterUpgradeNameContext context) { }

	public virtual void EnterAlterEvent([NotNull] MySqlParser.AlterEventContext context) { }

	public virtual void ExitAlterEvent([NotNull] MySqlParser.AlterEventContext context) { }

	public virtual void EnterAlterFunction([NotNull] MySqlParser.AlterFunctionContext context) { }

	public virtual void ExitAlterFunction([NotNull] MySqlParser.AlterFunctionContext context) { }

	public virtual void EnterAlterInstance([NotNull] MySqlParser.AlterInstanceContext context) { }

	public virtual void ExitAlterInstance([NotNull] MySqlParser.AlterInstanceContext context) { }

	public virtual void EnterAlterLogfileGroup([NotNull] MySqlParser.AlterLogfileGroupContext context) { }

	public virtual void ExitAlterLogfileGroup([NotNull] MySqlParser.AlterLogfileGroupContext context) { }

	public virtual void EnterAlterProcedure([NotNull] MySqlParser.AlterProcedureContext context) { }

	public virtual void ExitAlterProcedure([NotNull] MySqlParser.AlterProcedureContext context) { }

	public virtual void EnterAlterServer([NotNull] MySqlParser.AlterServerContext context) { }

	public virtual void ExitAlterServer([NotNull] MySqlParser.AlterServerContext context) { }

	public virtual void EnterAlterTable([NotNull] MySqlParser.AlterTableContext context) { }

	public virtual void ExitAlterTable([NotNull] MySqlParser.AlterTableContext context) { }

	public virtual void EnterAlterTablespace([NotNull] MySqlParser.AlterTablespaceContext context) { }

	public virtual void ExitAlterTablespace([NotNull] MySqlParser.AlterTablespaceContext context) { }

	public virtual void EnterAlterView([NotNull] MySqlParser.AlterViewContext context) { }

	public virtual void ExitAlterView([NotNull] MySqlParser.AlterViewContext context) { }

	public virtual void EnterAlterByTableOption([NotNull] MySqlParser.AlterByTableOptionContext context) { }

	public virtual void ExitAlterByTableOption([NotNull] MySqlParser.AlterByTableOptionContext context) { }

	public virtual void EnterAlterByAddColumn([NotNull] MySqlParser.AlterByAddColumnContext context) { }

	public virtual void ExitAlterByAddColumn([NotNull] MySqlParser.AlterByAddColumnContext context) { }

	public virtual void EnterAlterByAddColumns([NotNull] MySqlParser.AlterByAddColumnsContext context) { }

	public virtual void ExitAlterByAddColumns([NotNull] MySqlParser.AlterByAddColumnsContext context) { }

	public virtual void EnterAlterByAddIndex([NotNull] MySqlParser.AlterByAddIndexContext context) { }

	public virtual void ExitAlterByAddIndex([NotNull] MySqlParser.AlterByAddIndexContext context) { }

	public virtual void EnterAlterByAddPrimaryKey([NotNull] MySqlParser.AlterByAddPrimaryKeyContext context) { }

	public virtual void ExitAlterByAddPrimaryKey([NotNull] MySqlParser.AlterByAddPrimaryKeyContext context) { }

	public virtual void EnterAlterByAddUniqueKey([NotNull] MySqlParser.AlterByAddUniqueKeyContext context) { }

	public virtual void ExitAlterByAddUniqueKey([NotNull] MySqlParser.AlterByAddUniqueKeyContext context) { }

	public virtual void EnterAlterByAddSpecialIndex([NotNull] MySqlParser.AlterByAddSpecialIndexContext context) { }

	public virtual void ExitAlterByAddSpecialIndex([NotNull] MySqlParser.AlterByAddSpecialIndexContext context) { }

	public virtual void EnterAlterByAddForeignKey([NotNull] MySqlParser.AlterByAddForeignKeyContext context) { }

	public virtual void ExitAlterByAddForeignKey([NotNull] MySqlParser.AlterByAddForeignKeyContext context) { }

	public virtual void EnterAlterByAddCheckTableConstraint([NotNull] MySqlParser.AlterByAddCheckTableConstraintContext context) { }

	public virtual void ExitAlterByAddCheckTableConstraint([NotNull] MySqlParser.AlterByAddCheckTableConstraintContext context) { }

	public virtual void EnterAlterByAlterCheckTableConstraint([NotNull] MySqlParser.AlterByAlterCheckTableConstraintContext context) { }

	public virtual void ExitAlterByAlterCheckTableConstraint([NotNull] MySqlParser.AlterByAlterCheckTableConstraintContext context) { }

	public virtual void EnterAlterBySetAlgorithm([NotNull] MySqlParser.AlterBySetAlgorithmContext context) { }

	public virtual void ExitAlterBySetAlgorithm([NotNull] MySqlParser.AlterBySetAlgorithmContext context) { }

	public virtual void EnterAlterByChangeDefault([NotNull] MySqlParser.AlterByChangeDefaultContext context) { }

	public virtual void ExitAlterByChangeDefault([NotNull] MySqlParser.AlterByChangeDefaultContext context) { }

	public virtual void EnterAlterByChangeColumn([NotNull] MySqlParser.AlterByChangeColumnContext context) { }

	public virtual void ExitAlterByChangeColumn([NotNull] MySqlParser.AlterByChangeColumnContext context) { }

	public virtual void EnterAlterByRenameColumn([NotNull] MySqlParser.AlterByRenameColumnContext context) { }

	public virtual void ExitAlterByRenameColumn([NotNull] MySqlParser.AlterByRenameColumnContext context) { }

	public virtual void EnterAlterByLock([NotNull] MySqlParser.AlterByLockContext context) { }

	public virtual void ExitAlterByLock([NotNull] MySqlParser.AlterByLockContext context) { }

	public virtual void EnterAlterByModifyColumn([NotNull] MySqlParser.AlterByModifyColumnContext context) { }

	public virtual void ExitAlterByModifyColumn([NotNull] MySqlParser.AlterByModifyColumnContext context) { }

	public virtual void EnterAlterByDropColumn([NotNull] MySqlParser.AlterByDropColumnContext context) { }

	public virtual void ExitAlterByDropColumn([NotNull] MySqlParser.AlterByDropColumnContext context) { }

	public virtual void EnterAlterByDropConstraintCheck([NotNull] MySqlParser.AlterByDropConstraintCheckContext context) { }

	public virtual void ExitAlterByDropConstraintCheck([NotNull] MySqlParser.AlterByDropConstraintCheckContext context) { }

	public virtual void EnterAlterByDropPrimaryKey([NotNull] MySqlParser.AlterByDropPrimaryKeyContext context) { }

	public virtual void ExitAlterByDropPrimaryKey([NotNull] MySqlParser.AlterByDropPrimaryKeyContext context) { }

	public virtual void EnterAlterByRenameIndex([NotNull] MySqlParser.AlterByRenameIndexContext context) { }

	public virtual void ExitAlterByRenameIndex([NotNull] MySqlParser.AlterByRenameIndexContext context) { }

	public virtual void EnterAlterByAlterColumnDefault([NotNull] MySqlParser.AlterByAlterColumnDefaultContext context) { }

	public virtual void ExitAlterByAlterColumnDefault([NotNull] MySqlParser.AlterByAlterColumnDefaultContext context) { }

	public virtual void EnterAlterByAlterIndexVisibility([NotNull] MySqlParser.AlterByAlterIndexVisibilityContext context) { }

	public virtual void ExitAlterByAlterIndexVisibility([NotNull] MySqlParser.AlterByAlterIndexVisibilityContext context) { }

	public virtual void EnterAlterByDropIndex([NotNull] MySqlParser.AlterByDropIndexContext context) { }

	public virtual void ExitAlterByDropIndex([NotNull] MySqlParser.AlterByDropIndexContext context) { }

	public virtual void EnterAlterByDropForeignKey([NotNull] MySqlParser.AlterByDropForeignKeyContext context) { }

	public virtual void ExitAlterByDropForeignKey([NotNull] MySqlParser.AlterByDropForeignKeyContext context) { }

	public virtual void EnterAlterByDisableKeys([NotNull] MySqlParser.AlterByDisableKeysContext context) { }

	public virtual void ExitAlterByDisableKeys([NotNull] MySqlParser.AlterByDisableKeysContext context) { }

	public virtual void EnterAlterByEnableKeys([NotNull] MySqlParser.AlterByEnableKeysContext context) { }

	public virtual void ExitAlterByEnableKeys([NotNull] MySqlParser.AlterByEnableKeysContext context) { }

	public virtual void EnterAlterByRename([NotNull] MySqlParser.AlterByRenameContext context) { }

	public virtual void ExitAlterByRename([NotNull] MySqlParser.AlterByRenameContext context) { }

	public virtual void EnterAlterByOrder([NotNull] MySqlParser.AlterByOrderContext context) { }

	public virtual void ExitAlterByOrder([NotNull] MySqlParser.AlterByOrderContext context) { }

	public virtual void EnterAlterByConvertCharset([NotNull] MySqlParser.AlterByConvertCharsetContext context) { }

	public virtual void ExitAlterByConvertCharset([NotNull] MySqlParser.AlterByConvertCharsetContext context) { }

	public virtual void EnterAlterByDefaultCharset([NotNull] MySqlParser.AlterByDefaultCharsetContext context) { }

	public virtual void ExitAlterByDefaultCharset([NotNull] MySqlParser.AlterByDefaultCharsetContext context) { }

	public virtual void EnterAlterByDiscardTablespace([NotNull] MySqlParser.AlterByDiscardTablespaceContext context) { }

	public virtual void ExitAlterByDiscardTablespace([NotNull] MySqlParser.AlterByDiscardTablespaceContext context) { }

	public virtual void EnterAlterByImportTablespace([NotNull] MySqlParser.AlterByImportTablespaceContext context) { }

	public virtual void ExitAlterByImportTablespace([NotNull] MySqlParser.AlterByImportTablespaceContext context) { }

	public virtual void EnterAlterByForce([NotNull] MySqlParser.AlterByForceContext context) { }

	public virtual void ExitAlterByForce([NotNull] MySqlParser.AlterByForceContext context) { }

	public virtual void EnterAlterByValidate([NotNull] MySqlParser.AlterByValidateContext context) { }

	public virtual void ExitAlterByValidate([NotNull] MySqlParser.AlterByValidateContext context) { }

	public virtual void EnterAlterByAddPartition([NotNull] MySqlParser.AlterByAddPartitionContext context) { }

	public virtual void ExitAlterByAddPartition([NotNull] MySqlParser.AlterByAddPartitionContext context) { }

	public virtual void EnterAlterByDropPartition([NotNull] MySqlParser.AlterByDropPartitionContext context) { }

	public virtual void ExitAlterByDropPartition([NotNull] MySqlParser.AlterByDropPartitionContext context) { }

	public virtual void EnterAlterByDiscardPartition([NotNull] MySqlParser.AlterByDiscardPartitionContext context) { }

	public virtual void ExitAlterByDiscardPartition([NotNull] MySqlParser.AlterByDiscardPartitionContext context) { }

	public virtual void EnterAlterByImportPartition([NotNull] MySqlParser.AlterByImportPartitionContext context) { }

	public virtual void ExitAlterByImportPartition([NotNull] MySqlParser.AlterByImportPartitionContext context) { }

	public virtual void EnterAlterByTruncatePartition([NotNull] MySqlParser.AlterByTruncatePartitionContext context) { }

	public virtual void ExitAlterByTruncatePartition([NotNull] MySqlParser.AlterByTruncatePartitionContext context) { }

	public virtual void EnterAlterByCoalescePartition([NotNull] MySqlParser.AlterByCoalescePartitionContext context) { }

	public virtual void ExitAlterByCoalescePartition([NotNull] MySqlParser.AlterByCoalescePartitionContext context) { }

	public virtual void EnterAlterByReorganizePartition([NotNull] MySqlParser.AlterByReorganizePartitionContext context) { }

	public virtual void ExitAlterByReorganizePartition([NotNull] MySqlParser.AlterByReorganizePartitionContext context) { }

	public virtual void EnterAlterByExchangePartition([NotNull] MySqlParser.AlterByExchangePartitionContext context) { }

	public virtual void ExitAlterByExchangePartition([NotNull] MySqlParser.AlterByExchangePartitionContext context) { }

	public virtual void EnterAlterByAnalyzePartition([NotNull] MySqlParser.AlterByAnalyzePartitionContext context) { }

	public virtual void ExitAlterByAnalyzePartition([NotNull] MySqlParser.AlterByAnalyzePartitionContext context) { }

	public virtual void EnterAlterByCheckPartition([NotNull] MySqlParser.AlterByCheckPartitionContext context) { }

	public virtual void ExitAlterByCheckPartition([NotNull] MySqlParser.AlterByCheckPartitionContext context) { }

	public virtual void EnterAlterByOptimizePartition([NotNull] MySqlParser.AlterByOptimizePartitionContext context) { }

	public virtual void ExitAlterByOptimizePartition([NotNull] MySqlParser.AlterByOptimizePartitionContext context) { }

	public virtual void EnterAlterByRebuildPartition([NotNull] MySqlParser.AlterByRebuildPartitionContext context) { }

	public virtual void ExitAlterByRebuildPartition([NotNull] MySqlParser.AlterByRebuildPartitionContext context) { }

	public virtual void EnterAlterByRepairPartition([NotNull] MySqlParser.AlterByRepairPartitionContext context) { }

	public virtual void ExitAlterByRepairPartition([NotNull] MySqlParser.AlterByRepairPartitionContext context) { }

	public virtual void EnterAlterByRemovePartitioning([NotNull] MySqlParser.AlterByRemovePartitioningContext context) { }

	public virtual void ExitAlterByRemovePartitioning([NotNull] MySqlParser.AlterByRemovePartitioningContext context) { }

	public virtual void EnterAlterByUpgradePartitioning([NotNull] MySqlParser.AlterByUpgradePartitioningContext context) { }

	public virtual void ExitAlterByUpgradePartitioning([NotNull] MySqlParser.AlterByUpgradePartitioningContext context) { }

	public virtual void EnterAlterByAddDefinitions([NotNull] MySqlParser.AlterByAddDefinitionsContext context) { }

	public virtual void ExitAlterByAddDefinitions([NotNull] MySqlParser.AlterByAddDefinitionsContext context) { }

	public virtual void EnterDropDatabase([NotNull] MySqlParser.DropDatabaseContext context) { }

	public virtual void ExitDropDatabase([NotNull] MySqlParser.DropDatabaseContext context) { }

	public virtual void EnterDropEvent([NotNull] MySqlParser.DropEventContext context) { }

	public virtual void ExitDropEvent([NotNull] MySqlParser.DropEventContext context) { }

	public virtual void EnterDropIndex([NotNull] MySqlParser.DropIndexContext context) { }

	public virtual void ExitDropIndex([NotNull] MySqlParser.DropIndexContext context) { }

	public virtual void EnterDropLogfileGroup([NotNull] MySqlParser.DropLogfileGroupContext context) { }

	public virtual void ExitDropLogfileGroup([NotNull] MySqlParser.DropLogfileGroupContext context) { }

	public virtual void EnterDropProcedure([NotNull] MySqlParser.DropProcedureContext context) { }

	public virtual void ExitDropProcedure([NotNull] MySqlParser.DropProcedureContext context) { }

	public virtual void EnterDropFunction([NotNull] MySqlParser.DropFunctionContext context) { }

	public virtual void ExitDropFunction([NotNull] MySqlParser.DropFunctionContext context) { }

	public virtual void EnterDropServer([NotNull] MySqlParser.DropServerContext context) { }

	public virtual void ExitDropServer([NotNull] MySqlParser.DropServerContext context) { }

	public virtual void EnterDropTable([NotNull] MySqlParser.DropTableContext context) { }

	public virtual void ExitDropTable([NotNull] MySqlParser.DropTableContext context) { }

	public virtual void EnterDropTablespace([NotNull] MySqlParser.DropTablespaceContext context) { }

	public virtual void ExitDropTablespace([NotNull] MySqlParser.DropTablespaceContext context) { }

	public virtual void EnterDropTrigger([NotNull] MySqlParser.DropTriggerContext context) { }

	public virtual void ExitDropTrigger([NotNull] MySqlParser.DropTriggerContext context) { }

	public virtual void EnterDropView([NotNull] MySqlParser.DropViewContext context) { }

	public virtual void ExitDropView([NotNull] MySqlParser.DropViewContext context) { }

	public virtual void EnterDropRole([NotNull] MySqlParser.DropRoleContext context) { }

	public virtual void ExitDropRole([NotNull] MySqlParser.DropRoleContext context) { }

	public virtual void EnterSetRole([NotNull] MySqlParser.SetRoleContext context) { }

	public virtual void ExitSetRole([NotNull] MySqlParser.SetRoleContext context) { }

	public virtual void EnterRenameTable([NotNull] MySqlParser.RenameTableContext context) { }

	public virtual void ExitRenameTable([NotNull] MySqlParser.RenameTableContext context) { }

	public virtual void EnterRenameTableClause([NotNull] MySqlParser.RenameTableClauseContext context) { }

	public virtual void ExitRenameTableClause([NotNull] MySqlParser.RenameTableClauseContext context) { }

	public virtual void EnterTruncateTable([NotNull] MySqlParser.TruncateTableContext context) { }

	public virtual void ExitTruncateTable([NotNull] MySqlParser.TruncateTableContext context) { }

	public virtual void EnterCallStatement([NotNull] MySqlParser.CallStatementContext context) { }

	public virtual void ExitCallStatement([NotNull] MySqlParser.CallStatementContext context) { }

	public virtual void EnterDeleteStatement([NotNull] MySqlParser.DeleteStatementContext context) { }

	public virtual void ExitDeleteStatement([NotNull] MySqlParser.DeleteStatementContext context) { }

	public virtual void EnterDoStatement([NotNull] MySqlParser.DoStatementContext context) { }

	public virtual void ExitDoStatement([NotNull] MySqlParser.DoStatementContext context) { }

	public virtual void EnterHandlerStatement([NotNull] MySqlParser.HandlerStatementContext context) { }

	public virtual void ExitHandlerStatement([NotNull] MySqlParser.HandlerStatementContext context) { }

	public virtual void EnterInsertStatement([NotNull] MySqlParser.InsertStatementContext context) { }

	public virtual void ExitInsertStatement([NotNull] MySqlParser.InsertStatementContext context) { }

	public virtual void EnterOn_duplicated_update([NotNull] MySqlParser.On_duplicated_updateContext context) { }

	public virtual void ExitOn_duplicated_update([NotNull] MySqlParser.On_duplicated_updateContext context) { }

	public virtual void EnterLoadDataStatement([NotNull] MySqlParser.LoadDataStatementContext context) { }

	public virtual void ExitLoadDataStatement([NotNull] MySqlParser.LoadDataStatementContext context) { }

	public virtual void EnterLoadXmlStatement([NotNull] MySqlParser.LoadXmlStatementContext context) { }

	public virtual void ExitLoadXmlStatement([NotNull] MySqlParser.LoadXmlStatementContext context) { }

	public virtual void EnterReplaceStatement([NotNull] MySqlParser.ReplaceStatementContext context) { }

	public virtual void ExitReplaceStatement([NotNull] MySqlParser.ReplaceStatementContext context) { }

	public virtual void EnterWithStatement([NotNull] MySqlParser.WithStatementContext context) { }

	public virtual void ExitWithStatement([NotNull] MySqlParser.WithStatementContext context) { }

	public virtual void EnterSelectStatement([NotNull] MySqlParser.SelectStatementContext context) { }

	public virtual void ExitSelectStatement([NotNull] MySqlParser.SelectStatementContext context) { }

	public virtual void EnterQueryExpression([NotNull] MySqlParser.QueryExpressionContext context) { }

	public virtual void ExitQueryExpression([NotNull] MySqlParser.QueryExpressionContext context) { }

	public virtual void EnterQuerySpecification([NotNull] MySqlParser.QuerySpecificationContext context) { }

	public virtual void ExitQuerySpecification([NotNull] MySqlParser.QuerySpecificationContext context) { }

	public virtual void EnterUnionStatement([NotNull] MySqlParser.UnionStatementContext context) { }

	public virtual void ExitUnionStatement([NotNull] MySqlParser.UnionStatementContext context) { }

	public virtual void EnterUnionType([NotNull] MySqlParser.UnionTypeContext context) { }

	public virtual void ExitUnionType([NotNull] MySqlParser.UnionTypeContext context) { }

	public virtual void EnterUpdateStatement([NotNull] MySqlParser.UpdateStatementContext context) { }

	public virtual void ExitUpdateStatement([NotNull] MySqlParser.UpdateStatementContext context) { }

	public virtual void EnterValuesStatement([NotNull] MySqlParser.ValuesStatementContext context) { }

	public virtual void ExitValuesStatement([NotNull] MySqlParser.ValuesStatementContext context) { }

	public virtual void EnterInsertStatementValue([NotNull] MySqlParser.InsertStatementValueContext context) { }

	public virtual void ExitInsertStatementValue([NotNull] MySqlParser.InsertStatementValueContext context) { }

	public virtual void EnterUpdatedElement([NotNull] MySqlParser.UpdatedElementContext context) { }

	public virtual void ExitUpdatedElement([NotNull] MySqlParser.UpdatedElementContext context) { }

	public virtual void EnterAssignmentField([NotNull] MySqlParser.AssignmentFieldContext context) { }

	public virtual void ExitAssignmentField([NotNull] MySqlParser.AssignmentFieldContext context) { }

	public virtual void EnterLockClause([NotNull] MySqlParser.LockClauseContext context) { }

	public virtual void ExitLockClause([NotNull] MySqlParser.LockClauseContext context) { }

	public virtual void EnterSingleDeleteStatement([NotNull] MySqlParser.SingleDeleteStatementContext context) { }

	public virtual void ExitSingleDeleteStatement([NotNull] MySqlParser.SingleDeleteStatementContext context) { }

	public virtual void EnterMultipleDeleteStatement([NotNull] MySqlParser.MultipleDeleteStatementContext context) { }

	public virtual void ExitMultipleDeleteStatement([NotNull] MySqlParser.MultipleDeleteStatementContext context) { }

	public virtual void EnterHandlerOpenStatement([NotNull] MySqlParser.HandlerOpenStatementContext context) { }

	public virtual void ExitHandlerOpenStatement([NotNull] MySqlParser.HandlerOpenStatementContext context) { }

	public virtual void EnterHandlerReadIndexStatement([NotNull] MySqlParser.HandlerReadIndexStatementContext context) { }

	public virtual void ExitHandlerReadIndexStatement([NotNull] MySqlParser.HandlerReadIndexStatementContext context) { }

	public virtual void EnterHandlerReadStatement([NotNull] MySqlParser.HandlerReadStatementContext context) { }

	public virtual void ExitHandlerReadStatement([NotNull] MySqlParser.HandlerReadStatementContext context) { }

	public virtual void EnterHandlerCloseStatement([NotNull] MySqlParser.HandlerCloseStatementContext context) { }

	public virtual void ExitHandlerCloseStatement([NotNull] MySqlParser.HandlerCloseStatementContext context) { }

	public virtual void EnterSingleUpdateStatement([NotNull] MySqlParser.SingleUpdateStatementContext context) { }

	public virtual void ExitSingleUpdateStatement([NotNull] MySqlParser.SingleUpdateStatementContext context) { }

	public virtual void EnterMultipleUpdateStatement([NotNull] MySqlParser.MultipleUpdateStatementContext context) { }

	public virtual void ExitMultipleUpdateStatement([NotNull] MySqlParser.MultipleUpdateStatementContext context) { }

	public virtual void EnterOrderByClause([NotNull] MySqlParser.OrderByClauseContext context) { }

	public virtual void ExitOrderByClause([NotNull] MySqlParser.OrderByClauseContext context) { }

	public virtual void EnterOrderByExpression([NotNull] MySqlParser.OrderByExpressionContext context) { }

	public virtual void ExitOrderByExpression([NotNull] MySqlParser.OrderByExpressionContext context) { }

	public virtual void EnterTableSources([NotNull] MySqlParser.TableSourcesContext context) { }

	public virtual void ExitTableSources([NotNull] MySqlParser.TableSourcesContext context) { }

	public virtual void EnterTableSource([NotNull] MySqlParser.TableSourceContext context) { }

	public virtual void ExitTableSource([NotNull] MySqlParser.TableSourceContext context) { }

	public virtual void EnterTableSourceItem([NotNull] MySqlParser.TableSourceItemContext context) { }

	public virtual void ExitTableSourceItem([NotNull] MySqlParser.TableSourceItemContext context) { }

	public virtual void EnterAtomTableItem([NotNull] MySqlParser.AtomTableItemContext context) { }

	public virtual void ExitAtomTableItem([NotNull] MySqlParser.AtomTableItemContext context) { }

	public virtual void EnterSubqueryTableItem([NotNull] MySqlParser.SubqueryTableItemContext context) { }

	public virtual void ExitSubqueryTableItem([NotNull] MySqlParser.SubqueryTableItemContext context) { }

	public virtual void EnterIndexHint([NotNull] MySqlParser.IndexHintContext context) { }

	public virtual void ExitIndexHint([NotNull] MySqlParser.IndexHintContext context) { }

	public virtual void EnterIndexHintType([NotNull] MySqlParser.IndexHintTypeContext context) { }

	public virtual void ExitIndexHintType([NotNull] MySqlParser.IndexHintTypeContext context) { }

	public virtual void EnterJoinPart([NotNull] MySqlParser.JoinPartContext context) { }

	public virtual void ExitJoinPart([NotNull] MySqlParser.JoinPartContext context) { }

	public virtual void EnterJoinType([NotNull] MySqlParser.JoinTypeContext context) { }

	public virtual void ExitJoinType([NotNull] MySqlParser.JoinTypeContext context) { }

	public virtual void EnterJsonTable([NotNull] MySqlParser.JsonTableContext context) { }

	public virtual void ExitJsonTable([NotNull] MySqlParser.JsonTableContext context) { }

	public virtual void EnterJsonColumnList([NotNull] MySqlParser.JsonColumnListContext context) { }

	public virtual void ExitJsonColumnList([NotNull] MySqlParser.JsonColumnListContext context) { }

	public virtual void EnterJsonColumn([NotNull] MySqlParser.JsonColumnContext context) { }

	public virtual void ExitJsonColumn([NotNull] MySqlParser.JsonColumnContext context) { }

	public virtual void EnterJsonOnEmpty([NotNull] MySqlParser.JsonOnEmptyContext context) { }

	public virtual void ExitJsonOnEmpty([NotNull] MySqlParser.JsonOnEmptyContext context) { }

	public virtual void EnterJsonOnError([NotNull] MySqlParser.JsonOnErrorContext context) { }

	public virtual void ExitJsonOnError([NotNull] MySqlParser.JsonOnErrorContext context) { }

	public virtual void EnterSelectSpec([NotNull] MySqlParser.SelectSpecContext context) { }

	public virtual void ExitSelectSpec([NotNull] MySqlParser.SelectSpecContext context) { }

	public virtual void EnterSelectElements([NotNull] MySqlParser.SelectElementsContext context) { }

	public virtual void ExitSelectElements([NotNull] MySqlParser.SelectElementsContext context) { }

	public virtual void EnterSelectElement([NotNull] MySqlParser.SelectElementContext context) { }

	public virtual void ExitSelectElement([NotNull] MySqlParser.SelectElementContext context) { }

	public virtual void EnterStar_element([NotNull] MySqlParser.Star_elementContext context) { }

	public virtual void ExitStar_element([NotNull] MySqlParser.Star_elementContext context) { }

	public virtual void EnterSelectIntoExpression([NotNull] MySqlParser.SelectIntoExpressionContext context) { }

	public virtual void ExitSelectIntoExpression([NotNull] MySqlParser.SelectIntoExpressionContext context) { }

	public virtual void EnterSelectFieldsInto([NotNull] MySqlParser.SelectFieldsIntoContext context) { }

	public virtual void ExitSelectFieldsInto([NotNull] MySqlParser.SelectFieldsIntoContext context) { }

	public virtual void EnterSelectLinesInto([NotNull] MySqlParser.SelectLinesIntoContext context) { }

	public virtual void ExitSelectLinesInto([NotNull] MySqlParser.SelectLinesIntoContext context) { }

	public virtual void EnterFromClause([NotNull] MySqlParser.FromClauseContext context) { }

	public virtual void ExitFromClause([NotNull] MySqlParser.FromClauseContext context) { }

	public virtual void EnterGroupByClause([NotNull] MySqlParser.GroupByClauseContext context) { }

	public virtual void ExitGroupByClause([NotNull] MySqlParser.GroupByClauseContext context) { }

	public virtual void EnterHavingClause([NotNull] MySqlParser.HavingClauseContext context) { }

	public virtual void ExitHavingClause([NotNull] MySqlParser.HavingClauseContext context) { }

	public virtual void EnterWindowClause([NotNull] MySqlParser.WindowClauseContext context) { }

	public virtual void ExitWindowClause([NotNull] MySqlParser.WindowClauseContext context) { }

	public virtual void EnterGroupByItem([NotNull] MySqlParser.GroupByItemContext context) { }

	public virtual void ExitGroupByItem([NotNull] MySqlParser.GroupByItemContext context) { }

	public virtual void EnterLimitClause([NotNull] MySqlParser.LimitClauseContext context) { }

	public virtual void ExitLimitClause([NotNull] MySqlParser.LimitClauseContext context) { }

	public virtual void EnterLimitClauseAtom([NotNull] MySqlParser.LimitClauseAtomContext context) { }

	public virtual void ExitLimitClauseAtom([NotNull] MySqlParser.LimitClauseAtomContext context) { }

	public virtual void EnterStartTransaction([NotNull] MySqlParser.StartTransactionContext context) { }

	public virtual void ExitStartTransaction([NotNull] MySqlParser.StartTransactionContext context) { }

	public virtual void EnterBeginWork([NotNull] MySqlParser.BeginWorkContext context) { }

	public virtual void ExitBeginWork([NotNull] MySqlParser.BeginWorkContext context) { }

	public virtual void EnterCommitWork([NotNull] MySqlParser.CommitWorkContext context) { }

	public virtual void ExitCommitWork([NotNull] MySqlParser.CommitWorkContext context) { }

	public virtual void EnterRollbackWork([NotNull] MySqlParser.RollbackWorkContext context) { }

	public virtual void ExitRollbackWork([NotNull] MySqlParser.RollbackWorkContext context) { }

	public virtual void EnterSavepointStatement([NotNull] MySqlParser.SavepointStatementContext context) { }

	public virtual void ExitSavepointStatement([NotNull] MySqlParser.SavepointStatementContext context) { }

	public virtual void EnterRollbackStatement([NotNull] MySqlParser.RollbackStatementContext context) { }

	public virtual void ExitRollbackStatement([NotNull] MySqlParser.RollbackStatementContext context) { }

	public virtual void EnterReleaseStatement([NotNull] MySqlParser.ReleaseStatementContext context) { }

	public virtual void ExitReleaseStatement([NotNull] MySqlParser.ReleaseStatementContext context) { }

	public virtual void EnterLockTables([NotNull] MySqlParser.LockTablesContext context) { }

	public virtual void ExitLockTables([NotNull] MySqlParser.LockTablesContext context) { }

	public virtual void EnterUnlockTables([NotNull] MySqlParser.UnlockTablesContext context) { }

	public virtual void ExitUnlockTables([NotNull] MySqlParser.UnlockTablesContext context) { }

	public virtual void EnterSetAutocommitStatement([NotNull] MySqlParser.SetAutocommitStatementContext context) { }

	public virtual void ExitSetAutocommitStatement([NotNull] MySqlParser.SetAutocommitStatementContext context) { }

	public virtual void EnterSetTransactionStatement([NotNull] MySqlParser.SetTransactionStatementContext context) { }

	public virtual void ExitSetTransactionStatement([NotNull] MySqlParser.SetTransactionStatementContext context) { }

	public virtual void EnterTransactionMode([NotNull] MySqlParser.TransactionModeContext context) { }

	public virtual void ExitTransactionMode([NotNull] MySqlParser.TransactionModeContext context) { }

	public virtual void EnterLockTableElement([NotNull] MySqlParser.LockTableElementContext context) { }

	public virtual void ExitLockTableElement([NotNull] MySqlParser.LockTableElementContext context) { }

	public virtual void EnterLockAction([NotNull] MySqlParser.LockActionContext context) { }

	public virtual void ExitLockAction([NotNull] MySqlParser.LockActionContext context) { }

	public virtual void EnterTransactionOption([NotNull] MySqlParser.TransactionOptionContext context) { }

	public virtual void ExitTransactionOption([NotNull] MySqlParser.TransactionOptionContext context) { }

	public virtual void EnterTransactionLevel([NotNull] MySqlParser.TransactionLevelContext context) { }

	public virtual void ExitTransactionLevel([NotNull] MySqlParser.TransactionLevelContext context) { }

	public virtual void EnterChangeMaster([NotNull] MySqlParser.ChangeMasterContext context) { }

	public virtual void ExitChangeMaster([NotNull] MySqlParser.ChangeMasterContext context) { }

	public virtual void EnterChangeReplicationFilter([NotNull] MySqlParser.ChangeReplicationFilterContext context) { }

	public virtual void ExitChangeReplicationFilter([NotNull] MySqlParser.ChangeReplicationFilterContext context) { }

	public virtual void EnterPurgeBinaryLogs([NotNull] MySqlParser.PurgeBinaryLogsContext context) { }

	public virtual void ExitPurgeBinaryLogs([NotNull] MySqlParser.PurgeBinaryLogsContext context) { }

	public virtual void EnterResetMaster([NotNull] MySqlParser.ResetMasterContext context) { }

	public virtual void ExitResetMaster([NotNull] MySqlParser.ResetMasterContext context) { }

	public virtual void EnterResetSlave([NotNull] MySqlParser.ResetSlaveContext context) { }

	public virtual void ExitResetSlave([NotNull] MySqlParser.ResetSlaveContext context) { }

	public virtual void EnterStartSlave([NotNull] MySqlParser.StartSlaveContext context) { }

	public virtual void ExitStartSlave([NotNull] MySqlParser.StartSlaveContext context) { }

	public virtual void EnterStopSlave([NotNull] MySqlParser.StopSlaveContext context) { }

	public virtual void ExitStopSlave([NotNull] MySqlParser.StopSlaveContext context) { }

	public virtual void EnterStartGroupReplication([NotNull] MySqlParser.StartGroupReplicationContext context) { }

	public virtual void ExitStartGroupReplication([NotNull] MySqlParser.StartGroupReplicationContext context) { }

	public virtual void EnterStopGroupReplication([NotNull] MySqlParser.StopGroupReplicationContext context) { }

	public virtual void ExitStopGroupReplication([NotNull] MySqlParser.StopGroupReplicationContext context) { }

	public virtual void EnterMasterStringOption([NotNull] MySqlParser.MasterStringOptionContext context) { }

	public virtual void ExitMasterStringOption([NotNull] MySqlParser.MasterStringOptionContext context) { }

	public virtual void EnterMasterDecimalOption([NotNull] MySqlParser.MasterDecimalOptionContext context) { }

	public virtual void ExitMasterDecimalOption([NotNull] MySqlParser.MasterDecimalOptionContext context) { }

	public virtual void EnterMasterBoolOption([NotNull] MySqlParser.MasterBoolOptionContext context) { }

	public virtual void ExitMasterBoolOption([NotNull] MySqlParser.MasterBoolOptionContext context) { }

	public virtual void EnterMasterRealOption([NotNull] MySqlParser.MasterRealOptionContext context) { }

	public virtual void ExitMasterRealOption([NotNull] MySqlParser.MasterRealOptionContext context) { }

	public virtual void EnterMasterUidListOption([NotNull] MySqlParser.MasterUidListOptionContext context) { }

	public virtual void ExitMasterUidListOption([NotNull] MySqlParser.MasterUidListOptionContext context) { }

	public virtual void EnterStringMasterOption([NotNull] MySqlParser.StringMasterOptionContext context) { }

	public virtual void ExitStringMasterOption([NotNull] MySqlParser.StringMasterOptionContext context) { }

	public virtual void EnterDecimalMasterOption([NotNull] MySqlParser.DecimalMasterOptionContext context) { }

	public virtual void ExitDecimalMasterOption([NotNull] MySqlParser.DecimalMasterOptionContext context) { }

	public virtual void EnterBoolMasterOption([NotNull] MySqlParser.BoolMasterOptionContext context) { }

	public virtual void ExitBoolMasterOption([NotNull] MySqlParser.BoolMasterOptionContext context) { }

	public virtual void EnterChannelOption([NotNull] MySqlParser.ChannelOptionContext context) { }

	public virtual void ExitChannelOption([NotNull] MySqlParser.ChannelOptionContext context) { }

	public virtual void EnterDoDbReplication([NotNull] MySqlParser.DoDbReplicationContext context) { }

	public virtual void ExitDoDbReplication([NotNull] MySqlParser.DoDbReplicationContext context) { }

	public virtual void EnterIgnoreDbReplication([NotNull] MySqlParser.IgnoreDbReplicationContext context) { }

	public virtual void ExitIgnoreDbReplication([NotNull] MySqlParser.IgnoreDbReplicationContext context) { }

	public virtual void EnterDoTableReplication([NotNull] MySqlParser.DoTableReplicationContext context) { }

	public virtual void ExitDoTableReplication([NotNull] MySqlParser.DoTableReplicationContext context) { }

	public virtual void EnterIgnoreTableReplication([NotNull] MySqlParser.IgnoreTableReplicationContext context) { }

	public virtual void ExitIgnoreTableReplication([NotNull] MySqlParser.IgnoreTableReplicationContext context) { }

	public virtual void EnterWildDoTableReplication([NotNull] MySqlParser.WildDoTableReplicationContext context) { }

	public virtual void ExitWildDoTableReplication([NotNull] MySqlParser.WildDoTableReplicationContext context) { }

	public virtual void EnterWildIgnoreTableReplication([NotNull] MySqlParser.WildIgnoreTableReplicationContext context) { }

	public virtual void ExitWildIgnoreTableReplication([NotNull] MySqlParser.WildIgnoreTableReplicationContext context) { }

	public virtual void EnterRewriteDbReplication([NotNull] MySqlParser.RewriteDbReplicationContext context) { }

	public virtual void ExitRewriteDbReplication([NotNull] MySqlParser.RewriteDbReplicationContext context) { }

	public virtual void EnterTablePair([NotNull] MySqlParser.TablePairContext context) { }

	public virtual void ExitTablePair([NotNull] MySqlParser.TablePairContext context) { }

	public virtual void EnterThreadType([NotNull] MySqlParser.ThreadTypeContext context) { }

	public virtual void ExitThreadType([NotNull] MySqlParser.ThreadTypeContext context) { }

	public virtual void EnterGtidsUntilOption([NotNull] MySqlParser.GtidsUntilOptionContext context) { }

	public virtual void ExitGtidsUntilOption([NotNull] MySqlParser.GtidsUntilOptionContext context) { }

	public virtual void EnterMasterLogUntilOption([NotNull] MySqlParser.MasterLogUntilOptionContext context) { }

	public virtual void ExitMasterLogUntilOption([NotNull] MySqlParser.MasterLogUntilOptionContext context) { }

	public virtual void EnterRelayLogUntilOption([NotNull] MySqlParser.RelayLogUntilOptionContext context) { }

	public virtual void ExitRelayLogUntilOption([NotNull] MySqlParser.RelayLogUntilOptionContext context) { }

	public virtual void EnterSqlGapsUntilOption([NotNull] MySqlParser.SqlGapsUntilOptionContext context) { }

	public virtual void ExitSqlGapsUntilOption([NotNull] MySqlParser.SqlGapsUntilOptionContext context) { }

	public virtual void EnterUserConnectionOption([NotNull] MySqlParser.UserConnectionOptionContext context) { }

	public virtual void ExitUserConnectionOption([NotNull] MySqlParser.UserConnectionOptionContext context) { }

	public virtual void EnterPasswordConnectionOption([NotNull] MySqlParser.PasswordConnectionOptionContext context) { }

	public virtual void ExitPasswordConnectionOption([NotNull] MySqlParser.PasswordConnectionOptionContext context) { }

	public virtual void EnterDefaultAuthConnectionOption([NotNull] MySqlParser.DefaultAuthConnectionOptionContext context) { }

	public virtual void ExitDefaultAuthConnectionOption([NotNull] MySqlParser.DefaultAuthConnectionOptionContext context) { }

	public virtual void EnterPluginDirConnectionOption([NotNull] MySqlParser.PluginDirConnectionOptionContext context) { }

	public virtual void ExitPluginDirConnectionOption([NotNull] MySqlParser.PluginDirConnectionOptionContext context) { }

	public virtual void EnterGtuidSet([NotNull] MySqlParser.GtuidSetContext context) { }

	public virtual void ExitGtuidSet([NotNull] MySqlParser.GtuidSetContext context) { }

	public virtual void EnterXaStartTransaction([NotNull] MySqlParser.XaStartTransactionContext context) { }

	public virtual void ExitXaStartTransaction([NotNull] MySqlParser.XaStartTransactionContext context) { }

	public virtual void EnterXaEndTransaction([NotNull] MySqlParser.XaEndTransactionContext context) { }

	public virtual void ExitXaEndTransaction([NotNull] MySqlParser.XaEndTransactionContext context) { }

	public virtual void EnterXaPrepareStatement([NotNull] MySqlParser.XaPrepareStatementContext context) { }

	public virtual void ExitXaPrepareStatement([NotNull] MySqlParser.XaPrepareStatementContext context) { }

	public virtual void EnterXaCommitWork([NotNull] MySqlParser.XaCommitWorkContext context) { }

	public virtual void ExitXaCommitWork([NotNull] MySqlParser.XaCommitWorkContext context) { }

	public virtual void EnterXaRollbackWork([NotNull] MySqlParser.XaRollbackWorkContext context) { }

	public virtual void ExitXaRollbackWork([NotNull] MySqlParser.XaRollbackWorkContext context) { }

	public virtual void EnterXaRecoverWork([NotNull] MySqlParser.XaRecoverWorkContext context) { }

	public virtual void ExitXaRecoverWork([NotNull] MySqlParser.XaRecoverWorkContext context) { }

	public virtual void EnterPrepareStatement([NotNull] MySqlParser.PrepareStatementContext context) { }

	public virtual void ExitPrepareStatement([NotNull] MySqlParser.PrepareStatementContext context) { }

	public virtual void EnterExecuteStatement([NotNull] MySqlParser.ExecuteStatementContext context) { }

	public virtual void ExitExecuteStatement([NotNull] MySqlParser.ExecuteStatementContext context) { }

	public virtual void EnterDeallocatePrepare([NotNull] MySqlParser.DeallocatePrepareContext context) { }

	public virtual void ExitDeallocatePrepare([NotNull] MySqlParser.DeallocatePrepareContext context) { }

	public virtual void EnterBlockStatement([NotNull] MySqlParser.BlockStatementContext context) { }

	public virtual void ExitBlockStatement([NotNull] MySqlParser.BlockStatementContext context) { }

	public virtual void EnterCaseStatement([NotNull] MySqlParser.CaseStatementContext context) { }

	public virtual void ExitCaseStatement([NotNull] MySqlParser.CaseStatementContext context) { }

	public virtual void EnterIfStatement([NotNull] MySqlParser.IfStatementContext context) { }

	public virtual void ExitIfStatement([NotNull] MySqlParser.IfStatementContext context) { }

	public virtual void EnterIfAlternative([NotNull] MySqlParser.IfAlternativeContext context) { }

	public virtual void ExitIfAlternative([NotNull] MySqlParser.IfAlternativeContext context) { }

	public virtual void EnterElseAlternative([NotNull] MySqlParser.ElseAlternativeContext context) { }

	public virtual void ExitElseAlternative([NotNull] MySqlParser.ElseAlternativeContext context) { }

	public virtual void EnterIterateStatement([NotNull] MySqlParser.IterateStatementContext context) { }

	public virtual void ExitIterateStatement([NotNull] MySqlParser.IterateStatementContext context) { }

	public virtual void EnterLeaveStatement([NotNull] MySqlParser.LeaveStatementContext context) { }

	public virtual void ExitLeaveStatement([NotNull] MySqlParser.LeaveStatementContext context) { }

	public virtual void EnterLoopStatement([NotNull] MySqlParser.LoopStatementContext context) { }

	public virtual void ExitLoopStatement([NotNull] MySqlParser.LoopStatementContext context) { }

	public virtual void EnterRepeatStatement([NotNull] MySqlParser.RepeatStatementContext context) { }

	public virtual void ExitRepeatStatement([NotNull] MySqlParser.RepeatStatementContext context) { }

	public virtual void EnterReturnStatement([NotNull] MySqlParser.ReturnStatementContext context) { }

	public virtual void ExitReturnStatement([NotNull] MySqlParser.ReturnStatementContext context) { }

	public virtual void EnterWhileStatement([NotNull] MySqlParser.WhileStatementContext context) { }

	public virtual void ExitWhileStatement([NotNull] MySqlParser.WhileStatementContext context) { }

	public virtual void EnterCloseCursor([NotNull] MySqlParser.CloseCursorContext context) { }

	public virtual void ExitCloseCursor([NotNull] MySqlParser.CloseCursorContext context) { }

	public virtual void EnterFetchCursor([NotNull] MySqlParser.FetchCursorContext context) { }

	public virtual void ExitFetchCursor([NotNull] MySqlParser.FetchCursorContext context) { }

	public virtual void EnterOpenCursor([NotNull] MySqlParser.OpenCursorContext context) { }

	public virtual void ExitOpenCursor([NotNull] MySqlParser.OpenCursorContext context) { }

	public virtual void EnterDeclareVariable([NotNull] MySqlParser.DeclareVariableContext context) { }

	public virtual void ExitDeclareVariable([NotNull] MySqlParser.DeclareVariableContext context) { }

	public virtual void EnterDeclareCondition([NotNull] MySqlParser.DeclareConditionContext context) { }

	public virtual void ExitDeclareCondition([NotNull] MySqlParser.DeclareConditionContext context) { }

	public virtual void EnterDeclareCursor([NotNull] MySqlParser.DeclareCursorContext context) { }

	public virtual void ExitDeclareCursor([NotNull] MySqlParser.DeclareCursorContext context) { }

	public virtual void EnterDeclareHandler([NotNull] MySqlParser.DeclareHandlerContext context) { }

	public virtual void ExitDeclareHandler([NotNull] MySqlParser.DeclareHandlerContext context) { }

	public virtual void EnterHandlerConditionCode([NotNull] MySqlParser.HandlerConditionCodeContext context) { }

	public virtual void ExitHandlerConditionCode([NotNull] MySqlParser.HandlerConditionCodeContext context) { }

	public virtual void EnterHandlerConditionState([NotNull] MySqlParser.HandlerConditionStateContext context) { }

	public virtual void ExitHandlerConditionState([NotNull] MySqlParser.HandlerConditionStateContext context) { }

	public virtual void EnterHandlerConditionName([NotNull] MySqlParser.HandlerConditionNameContext context) { }

	public virtual void ExitHandlerConditionName([NotNull] MySqlParser.HandlerConditionNameContext context) { }

	public virtual void EnterHandlerConditionWarning([NotNull] MySqlParser.HandlerConditionWarningContext context) { }

	public virtual void ExitHandlerConditionWarning([NotNull] MySqlParser.HandlerConditionWarningContext context) { }

	public virtual void EnterHandlerConditionNotfound([NotNull] MySqlParser.HandlerConditionNotfoundContext context) { }

	public virtual void ExitHandlerConditionNotfound([NotNull] MySqlParser.HandlerConditionNotfoundContext context) { }

	public virtual void EnterHandlerConditionException([NotNull] MySqlParser.HandlerConditionExceptionContext context) { }

	public virtual void ExitHandlerConditionException([NotNull] MySqlParser.HandlerConditionExceptionContext context) { }

	public virtual void EnterCaseAlternative([NotNull] MySqlParser.CaseAlternativeContext context) { }

	public virtual void ExitCaseAlternative([NotNull] MySqlParser.CaseAlternativeContext context) { }

	public virtual void EnterElifAlternative([NotNull] MySqlParser.ElifAlternativeContext context) { }

	public virtual void ExitElifAlternative([NotNull] MySqlParser.ElifAlternativeContext context) { }

	public virtual void EnterAlterUserMysqlV56([NotNull] MySqlParser.AlterUserMysqlV56Context context) { }

	public virtual void ExitAlterUserMysqlV56([NotNull] MySqlParser.AlterUserMysqlV56Context context) { }

	public virtual void EnterAlterUserMysqlV80([NotNull] MySqlParser.AlterUserMysqlV80Context context) { }

	public virtual void ExitAlterUserMysqlV80([NotNull] MySqlParser.AlterUserMysqlV80Context context) { }

	public virtual void EnterCreateUserMysqlV56([NotNull] MySqlParser.CreateUserMysqlV56Context context) { }

	public virtual void ExitCreateUserMysqlV56([NotNull] MySqlParser.CreateUserMysqlV56Context context) { }

	public virtual void EnterCreateUserMysqlV80([NotNull] MySqlParser.CreateUserMysqlV80Context context) { }

	public virtual void ExitCreateUserMysqlV80([NotNull] MySqlParser.CreateUserMysqlV80Context context) { }

	public virtual void EnterDropUser([NotNull] MySqlParser.DropUserContext context) { }

	public virtual void ExitDropUser([NotNull] MySqlParser.DropUserContext context) { }

	public virtual void EnterGrantStatement([NotNull] MySqlParser.GrantStatementContext context) { }

	public virtual void ExitGrantStatement([NotNull] MySqlParser.GrantStatementContext context) { }

	public virtual void EnterRoleOption([NotNull] MySqlParser.RoleOptionContext context) { }

	public virtual void ExitRoleOption([NotNull] MySqlParser.RoleOptionContext context) { }

	public virtual void EnterGrantProxy([NotNull] MySqlParser.GrantProxyContext context) { }

	public virtual void ExitGrantProxy([NotNull] MySqlParser.GrantProxyContext context) { }

	public virtual void EnterRenameUser([NotNull] MySqlParser.RenameUserContext context) { }

	public virtual void ExitRenameUser([NotNull] MySqlParser.RenameUserContext context) { }

	public virtual void EnterDetailRevoke([NotNull] MySqlParser.DetailRevokeContext context) { }

	public virtual void ExitDetailRevoke([NotNull] MySqlParser.DetailRevokeContext context) { }

	public virtual void EnterShortRevoke([NotNull] MySqlParser.ShortRevokeContext context) { }

	public virtual void ExitShortRevoke([NotNull] MySqlParser.ShortRevokeContext context) { }

	public virtual void EnterRoleRevoke([NotNull] MySqlParser.RoleRevokeContext context) { }

	public virtual void ExitRoleRevoke([NotNull] MySqlParser.RoleRevokeContext context) { }

	public virtual void EnterRevokeProxy([NotNull] MySqlParser.RevokeProxyContext context) { }

	public virtual void ExitRevokeProxy([NotNull] MySqlParser.RevokeProxyContext context) { }

	public virtual void EnterSetPasswordStatement([NotNull] MySqlParser.SetPasswordStatementContext context) { }

	public virtual void ExitSetPasswordStatement([NotNull] MySqlParser.SetPasswordStatementContext context) { }

	public virtual void EnterUserSpecification([NotNull] MySqlParser.UserSpecificationContext context) { }

	public virtual void ExitUserSpecification([NotNull] MySqlParser.UserSpecificationContext context) { }

	public virtual void EnterHashAuthOption([NotNull] MySqlParser.HashAuthOptionContext context) { }

	public virtual void ExitHashAuthOption([NotNull] MySqlParser.HashAuthOptionContext context) { }

	public virtual void EnterStringAuthOption([NotNull] MySqlParser.StringAuthOptionContext context) { }

	public virtual void ExitStringAuthOption([NotNull] MySqlParser.StringAuthOptionContext context) { }

	public virtual void EnterModuleAuthOption([NotNull] MySqlParser.ModuleAuthOptionContext context) { }

	public virtual void ExitModuleAuthOption([NotNull] MySqlParser.ModuleAuthOptionContext context) { }

	public virtual void EnterSimpleAuthOption([NotNull] MySqlParser.SimpleAuthOptionContext context) { }

	public virtual void ExitSimpleAuthOption([NotNull] MySqlParser.SimpleAuthOptionContext context) { }

	public virtual void EnterModule([NotNull] MySqlParser.ModuleContext context) { }

	public virtual void ExitModule([NotNull] MySqlParser.ModuleContext context) { }

	public virtual void EnterPasswordModuleOption([NotNull] MySqlParser.PasswordModuleOptionContext context) { }

	public virtual void ExitPasswordModuleOption([NotNull] MySqlParser.PasswordModuleOptionContext context) { }

	public virtual void EnterTlsOption([NotNull] MySqlParser.TlsOptionContext context) { }

	public virtual void ExitTlsOption([NotNull] MySqlParser.TlsOptionContext context) { }

	public virtual void EnterUserResourceOption([NotNull] MySqlParser.UserResourceOptionContext context) { }

	public virtual void ExitUserResourceOption([NotNull] MySqlParser.UserResourceOptionContext context) { }

	public virtual void EnterUserPasswordOption([NotNull] MySqlParser.UserPasswordOptionContext context) { }

	public virtual void ExitUserPasswordOption([NotNull] MySqlParser.UserPasswordOptionContext context) { }

	public virtual void EnterUserLockOption([NotNull] MySqlParser.UserLockOptionContext context) { }

	public virtual void ExitUserLockOption([NotNull] MySqlParser.UserLockOptionContext context) { }

	public virtual void EnterPrivelegeClause([NotNull] MySqlParser.PrivelegeClauseContext context) { }

	public virtual void ExitPrivelegeClause([NotNull] MySqlParser.PrivelegeClauseContext context) { }

	public virtual void EnterPrivilege([NotNull] MySqlParser.PrivilegeContext context) { }

	public virtual void ExitPrivilege([NotNull] MySqlParser.PrivilegeContext context) { }

	public virtual void EnterCurrentSchemaPriviLevel([NotNull] MySqlParser.CurrentSchemaPriviLevelContext context) { }

	public virtual void ExitCurrentSchemaPriviLevel([NotNull] MySqlParser.CurrentSchemaPriviLevelContext context) { }

	public virtual void EnterGlobalPrivLevel([NotNull] MySqlParser.GlobalPrivLevelContext context) { }

	public virtual void ExitGlobalPrivLevel([NotNull] MySqlParser.GlobalPrivLevelContext context) { }

	public virtual void EnterDefiniteSchemaPrivLevel([NotNull] MySqlParser.DefiniteSchemaPrivLevelContext context) { }

	public virtual void ExitDefiniteSchemaPrivLevel([NotNull] MySqlParser.DefiniteSchemaPrivLevelContext context) { }

	public virtual void EnterDefiniteFullTablePrivLevel([NotNull] MySqlParser.DefiniteFullTablePrivLevelContext context) { }

	public virtual void ExitDefiniteFullTablePrivLevel([NotNull] MySqlParser.DefiniteFullTablePrivLevelContext context) { }

	public virtual void EnterDefiniteTablePrivLevel([NotNull] MySqlParser.DefiniteTablePrivLevelContext context) { }

	public virtual void ExitDefiniteTablePrivLevel([NotNull] MySqlParser.DefiniteTablePrivLevelContext context) { }

	public virtual void EnterRenameUserClause([NotNull] MySqlParser.RenameUserClauseContext context) { }

	public virtual void ExitRenameUserClause([NotNull] MySqlParser.RenameUserClauseContext context) { }

	public virtual void EnterAnalyzeTable([NotNull] MySqlParser.AnalyzeTableContext context) { }

	public virtual void ExitAnalyzeTable([NotNull] MySqlParser.AnalyzeTableContext context) { }

	public virtual void EnterCheckTable([NotNull] MySqlParser.CheckTableContext context) { }

	public virtual void ExitCheckTable([NotNull] MySqlParser.CheckTableContext context) { }

	public virtual void EnterChecksumTable([NotNull] MySqlParser.ChecksumTableContext context) { }

	public virtual void ExitChecksumTable([NotNull] MySqlParser.ChecksumTableContext context) { }

	public virtual void EnterOptimizeTable([NotNull] MySqlParser.OptimizeTableContext context) { }

	public virtual void ExitOptimizeTable([NotNull] MySqlParser.OptimizeTableContext context) { }

	public virtual void EnterRepairTable([NotNull] MySqlParser.RepairTableContext context) { }

	public virtual void ExitRepairTable([NotNull] MySqlParser.RepairTableContext context) { }

	public virtual void EnterCheckTableOption([NotNull] MySqlParser.CheckTableOptionContext context) { }

	public virtual void ExitCheckTableOption([NotNull] MySqlParser.CheckTableOptionContext context) { }

	public virtual void EnterCreateUdfunction([NotNull] MySqlParser.CreateUdfunctionContext context) { }

	public virtual void ExitCreateUdfunction([NotNull] MySqlParser.CreateUdfunctionContext context) { }

	public virtual void EnterInstallPlugin([NotNull] MySqlParser.InstallPluginContext context) { }

	public virtual void ExitInstallPlugin([NotNull] MySqlParser.InstallPluginContext context) { }

	public virtual void EnterUninstallPlugin([NotNull] MySqlParser.UninstallPluginContext context) { }

	public virtual void ExitUninstallPlugin([NotNull] MySqlParser.UninstallPluginContext context) { }

	public virtual void EnterSetVariable([NotNull] MySqlParser.SetVariableContext context) { }

	public virtual void ExitSetVariable([NotNull] MySqlParser.SetVariableContext context) { }

	public virtual void EnterSetCharset([NotNull] MySqlParser.SetCharsetContext context) { }

	public virtual void ExitSetCharset([NotNull] MySqlParser.SetCharsetContext context) { }

	public virtual void EnterSetNames([NotNull] MySqlParser.SetNamesContext context) { }

	public virtual void ExitSetNames([NotNull] MySqlParser.SetNamesContext context) { }

	public virtual void EnterSetPassword([NotNull] MySqlParser.SetPasswordContext context) { }

	public virtual void ExitSetPassword([NotNull] MySqlParser.SetPasswordContext context) { }

	public virtual void EnterSetTransaction([NotNull] MySqlParser.SetTransactionContext context) { }

	public virtual void ExitSetTransaction([NotNull] MySqlParser.SetTransactionContext context) { }

	public virtual void EnterSetAutocommit([NotNull] MySqlParser.SetAutocommitContext context) { }

	public virtual void ExitSetAutocommit([NotNull] MySqlParser.SetAutocommitContext context) { }

	public virtual void EnterSetNewValueInsideTrigger([NotNull] MySqlParser.SetNewValueInsideTriggerContext context) { }

	public virtual void ExitSetNewValueInsideTrigger([NotNull] MySqlParser.SetNewValueInsideTriggerContext context) { }

	public virtual void EnterShowMasterLogs([NotNull] MySqlParser.ShowMasterLogsContext context) { }

	public virtual void ExitShowMasterLogs([NotNull] MySqlParser.ShowMasterLogsContext context) { }

	public virtual void EnterShowLogEvents([NotNull] MySqlParser.ShowLogEventsContext context) { }

	public virtual void ExitShowLogEvents([NotNull] MySqlParser.ShowLogEventsContext context) { }

	public virtual void EnterShowObjectFilter([NotNull] MySqlParser.ShowObjectFilterContext context) { }

	public virtual void ExitShowObjectFilter([NotNull] MySqlParser.ShowObjectFilterContext context) { }

	public virtual void EnterShowColumns([NotNull] MySqlParser.ShowColumnsContext context) { }

	public virtual void ExitShowColumns([NotNull] MySqlParser.ShowColumnsContext context) { }

	public virtual void EnterShowCreateDb([NotNull] MySqlParser.ShowCreateDbContext context) { }

	public virtual void ExitShowCreateDb([NotNull] MySqlParser.ShowCreateDbContext context) { }

	public virtual void EnterShowCreateFullIdObject([NotNull] MySqlParser.ShowCreateFullIdObjectContext context) { }

	public virtual void ExitShowCreateFullIdObject([NotNull] MySqlParser.ShowCreateFullIdObjectContext context) { }

	public virtual void EnterShowCreateUser([NotNull] MySqlParser.ShowCreateUserContext context) { }

	public virtual void ExitShowCreateUser([NotNull] MySqlParser.ShowCreateUserContext context) { }

	public virtual void EnterShowEngine([NotNull] MySqlParser.ShowEngineContext context) { }

	public virtual void ExitShowEngine([NotNull] MySqlParser.ShowEngineContext context) { }

	public virtual void EnterShowGlobalInfo([NotNull] MySqlParser.ShowGlobalInfoContext context) { }

	public virtual void ExitShowGlobalInfo([NotNull] MySqlParser.ShowGlobalInfoContext context) { }

	public virtual void EnterShowErrors([NotNull] MySqlParser.ShowErrorsContext context) { }

	public virtual void ExitShowErrors([NotNull] MySqlParser.ShowErrorsContext context) { }

	public virtual void EnterShowCountErrors([NotNull] MySqlParser.ShowCountErrorsContext context) { }

	public virtual void ExitShowCountErrors([NotNull] MySqlParser.ShowCountErrorsContext context) { }

	public virtual void EnterShowSchemaFilter([NotNull] MySqlParser.ShowSchemaFilterContext context) { }

	public virtual void ExitShowSchemaFilter([NotNull] MySqlParser.ShowSchemaFilterContext context) { }

	public virtual void EnterShowRoutine([NotNull] MySqlParser.ShowRoutineContext context) { }

	public virtual void ExitShowRoutine([NotNull] MySqlParser.ShowRoutineContext context) { }

	public virtual void EnterShowGrants([NotNull] MySqlParser.ShowGrantsContext context) { }

	public virtual void ExitShowGrants([NotNull] MySqlParser.ShowGrantsContext context) { }

	public virtual void EnterShowIndexes([NotNull] MySqlParser.ShowIndexesContext context) { }

	public virtual void ExitShowIndexes([NotNull] MySqlParser.ShowIndexesContext context) { }

	public virtual void EnterShowOpenTables([NotNull] MySqlParser.ShowOpenTablesContext context) { }

	public virtual void ExitShowOpenTables([NotNull] MySqlParser.ShowOpenTablesContext context) { }

	public virtual void EnterShowProfile([NotNull] MySqlParser.ShowProfileContext context) { }

	public virtual void ExitShowProfile([NotNull] MySqlParser.ShowProfileContext context) { }

	public virtual void EnterShowSlaveStatus([NotNull] MySqlParser.ShowSlaveStatusContext context) { }

	public virtual void ExitShowSlaveStatus([NotNull] MySqlParser.ShowSlaveStatusContext context) { }

	public virtual void EnterVariableClause([NotNull] MySqlParser.VariableClauseContext context) { }

	public virtual void ExitVariableClause([NotNull] MySqlParser.VariableClauseContext context) { }

	public virtual void EnterShowCommonEntity([NotNull] MySqlParser.ShowCommonEntityContext context) { }

	public virtual void ExitShowCommonEntity([NotNull] MySqlParser.ShowCommonEntityContext context) { }

	public virtual void EnterShowFilter([NotNull] MySqlParser.ShowFilterContext context) { }

	public virtual void ExitShowFilter([NotNull] MySqlParser.ShowFilterContext context) { }

	public virtual void EnterShowGlobalInfoClause([NotNull] MySqlParser.ShowGlobalInfoClauseContext context) { }

	public virtual void ExitShowGlobalInfoClause([NotNull] MySqlParser.ShowGlobalInfoClauseContext context) { }

	public virtual void EnterShowSchemaEntity([NotNull] MySqlParser.ShowSchemaEntityContext context) { }

	public virtual void ExitShowSchemaEntity([NotNull] MySqlParser.ShowSchemaEntityContext context) { }

	public virtual void EnterShowProfileType([NotNull] MySqlParser.ShowProfileTypeContext context) { }

	public virtual void ExitShowProfileType([NotNull] MySqlParser.ShowProfileTypeContext context) { }

	public virtual void EnterBinlogStatement([NotNull] MySqlParser.BinlogStatementContext context) { }

	public virtual void ExitBinlogStatement([NotNull] MySqlParser.BinlogStatementContext context) { }

	public virtual void EnterCacheIndexStatement([NotNull] MySqlParser.CacheIndexStatementContext context) { }

	public virtual void ExitCacheIndexStatement([NotNull] MySqlParser.CacheIndexStatementContext context) { }

	public virtual void EnterFlushStatement([NotNull] MySqlParser.FlushStatementContext context) { }

	public virtual void ExitFlushStatement([NotNull] MySqlParser.FlushStatementContext context) { }

	public virtual void EnterKillStatement([NotNull] MySqlParser.KillStatementContext context) { }

	public virtual void ExitKillStatement([NotNull] MySqlParser.KillStatementContext context) { }

	public virtual void EnterLoadIndexIntoCache([NotNull] MySqlParser.LoadIndexIntoCacheContext context) { }

	public virtual void ExitLoadIndexIntoCache([NotNull] MySqlParser.LoadIndexIntoCacheContext context) { }

	public virtual void EnterResetStatement([NotNull] MySqlParser.ResetStatementContext context) { }

	public virtual void ExitResetStatement([NotNull] MySqlParser.ResetStatementContext context) { }

	public virtual void EnterShutdownStatement([NotNull] MySqlParser.ShutdownStatementContext context) { }

	public virtual void ExitShutdownStatement([NotNull] MySqlParser.ShutdownStatementContext context) { }

	public virtual void EnterTableIndexes([NotNull] MySqlParser.TableIndexesContext context) { }

	public virtual void ExitTableIndexes([NotNull] MySqlParser.TableIndexesContext context) { }

	public virtual void EnterSimpleFlushOption([NotNull] MySqlParser.SimpleFlushOptionContext context) { }

	public virtual void ExitSimpleFlushOption([NotNull] MySqlParser.SimpleFlushOptionContext context) { }

	public virtual void EnterChannelFlushOption([NotNull] MySqlParser.ChannelFlushOptionContext context) { }

	public virtual void ExitChannelFlushOption([NotNull] MySqlParser.ChannelFlushOptionContext context) { }

	public virtual void EnterTableFlushOption([NotNull] MySqlParser.TableFlushOptionContext context) { }

	public virtual void ExitTableFlushOption([NotNull] MySqlParser.TableFlushOptionContext context) { }

	public virtual void EnterFlushTableOption([NotNull] MySqlParser.FlushTableOptionContext context) { }

	public virtual void ExitFlushTableOption([NotNull] MySqlParser.FlushTableOptionContext context) { }

	public virtual void EnterLoadedTableIndexes([NotNull] MySqlParser.LoadedTableIndexesContext context) { }

	public virtual void ExitLoadedTableIndexes([NotNull] MySqlParser.LoadedTableIndexesContext context) { }

	public virtual void EnterSimpleDescribeStatement([NotNull] MySqlParser.SimpleDescribeStatementContext context) { }

	public virtual void ExitSimpleDescribeStatement([NotNull] MySqlParser.SimpleDescribeStatementContext context) { }

	public virtual void EnterFullDescribeStatement([NotNull] MySqlParser.FullDescribeStatementContext context) { }

	public virtual void ExitFullDescribeStatement([NotNull] MySqlParser.FullDescribeStatementContext context) { }

	public virtual void EnterHelpStatement([NotNull] MySqlParser.HelpStatementContext context) { }

	public virtual void ExitHelpStatement([NotNull] MySqlParser.HelpStatementContext context) { }

	public virtual void EnterUseStatement([NotNull] MySqlParser.UseStatementContext context) { }

	public virtual void ExitUseStatement([NotNull] MySqlParser.UseStatementContext context) { }

	public virtual void EnterSignalStatement([NotNull] MySqlParser.SignalStatementContext context) { }

	public virtual void ExitSignalStatement([NotNull] MySqlParser.SignalStatementContext context) { }

	public virtual void EnterResignalStatement([NotNull] MySqlParser.ResignalStatementContext context) { }

	public virtual void ExitResignalStatement([NotNull] MySqlParser.ResignalStatementContext context) { }

	public virtual void EnterSignalConditionInformation([NotNull] MySqlParser.SignalConditionInformationContext context) { }

	public virtual void ExitSignalConditionInformation([NotNull] MySqlParser.SignalConditionInformationContext context) { }

	public virtual void EnterDiagnosticsStatement([NotNull] MySqlParser.DiagnosticsStatementContext context) { }

	public virtual void ExitDiagnosticsStatement([NotNull] MySqlParser.DiagnosticsStatementContext context) { }

	public virtual void EnterDiagnosticsConditionInformationName([NotNull] MySqlParser.DiagnosticsConditionInformationNameContext context) { }

	public virtual void ExitDiagnosticsConditionInformationName([NotNull] MySqlParser.DiagnosticsConditionInformationNameContext context) { }

	public virtual void EnterDescribeStatements([NotNull] MySqlParser.DescribeStatementsContext context) { }

	public virtual void ExitDescribeStatements([NotNull] MySqlParser.DescribeStatementsContext context) { }

	public virtual void EnterDescribeConnection([NotNull] MySqlParser.DescribeConnectionContext context) { }

	public virtual void ExitDescribeConnection([NotNull] MySqlParser.DescribeConnectionContext context) { }

	public virtual void EnterName_declaration([NotNull] MySqlParser.Name_declarationContext context) { }

	public virtual void ExitName_declaration([NotNull] MySqlParser.Name_declarationContext context) { }

	public virtual void EnterFullId([NotNull] MySqlParser.FullIdContext context) { }

	public virtual void ExitFullId([NotNull] MySqlParser.FullIdContext context) { }

	public virtual void EnterTableName([NotNull] MySqlParser.TableNameContext context) { }

	public virtual void ExitTableName([NotNull] MySqlParser.TableNameContext context) { }

	public virtual void EnterRoleName([NotNull] MySqlParser.RoleNameContext context) { }

	public virtual void ExitRoleName([NotNull] MySqlParser.RoleNameContext context) { }

	public virtual void EnterFullColumnName([NotNull] MySqlParser.FullColumnNameContext context) { }

	public virtual void ExitFullColumnName([NotNull] MySqlParser.FullColumnNameContext context) { }

	public virtual void EnterUidOrKeyword([NotNull] MySqlParser.UidOrKeywordContext context) { }

	public virtual void ExitUidOrKeyword([NotNull] MySqlParser.UidOrKeywordContext context) { }

	public virtual void EnterIndexColumnName([NotNull] MySqlParser.IndexColumnNameContext context) { }

	public virtual void ExitIndexColumnName([NotNull] MySqlParser.IndexColumnNameContext context) { }

	public virtual void EnterUserName([NotNull] MySqlParser.UserNameContext context) { }

	public virtual void ExitUserName([NotNull] MySqlParser.UserNameContext context) { }

	public virtual void EnterMysqlVariable([NotNull] MySqlParser.MysqlVariableContext context) { }

	public virtual void ExitMysqlVariable([NotNull] MySqlParser.MysqlVariableContext context) { }

	public virtual void EnterCharsetName([NotNull] MySqlParser.CharsetNameContext context) { }

	public virtual void ExitCharsetName([NotNull] MySqlParser.CharsetNameContext context) { }

	public virtual void EnterCollationName([NotNull] MySqlParser.CollationNameContext context) { }

	public virtual void ExitCollationName([NotNull] MySqlParser.CollationNameContext context) { }

	public virtual void EnterEngineName([NotNull] MySqlParser.EngineNameContext context) { }

	public virtual void ExitEngineName([NotNull] MySqlParser.EngineNameContext context) { }

	public virtual void EnterUuidSet([NotNull] MySqlParser.UuidSetContext context) { }

	public virtual void ExitUuidSet([NotNull] MySqlParser.UuidSetContext context) { }

	public virtual void EnterXid([NotNull] MySqlParser.XidContext context) { }

	public virtual void ExitXid([NotNull] MySqlParser.XidContext context) { }

	public virtual void EnterXuidStringId([NotNull] MySqlParser.XuidStringIdContext context) { }

	public virtual void ExitXuidStringId([NotNull] MySqlParser.XuidStringIdContext context) { }

	public virtual void EnterAuthPlugin([NotNull] MySqlParser.AuthPluginContext context) { }

	public virtual void ExitAuthPlugin([NotNull] MySqlParser.AuthPluginContext context) { }

	public virtual void EnterAlias_id([NotNull] MySqlParser.Alias_idContext context) { }

	public virtual void ExitAlias_id([NotNull] MySqlParser.Alias_idContext context) { }

	public virtual void EnterUid([NotNull] MySqlParser.UidContext context) { }

	public virtual void ExitUid([NotNull] MySqlParser.UidContext context) { }

	public virtual void EnterSimpleId([NotNull] MySqlParser.SimpleIdContext context) { }

	public virtual void ExitSimpleId([NotNull] MySqlParser.SimpleIdContext context) { }

	public virtual void EnterDecimalLiteral([NotNull] MySqlParser.DecimalLiteralContext context) { }

	public virtual void ExitDecimalLiteral([NotNull] MySqlParser.DecimalLiteralContext context) { }

	public virtual void EnterFileSizeLiteral([NotNull] MySqlParser.FileSizeLiteralContext context) { }

	public virtual void ExitFileSizeLiteral([NotNull] MySqlParser.FileSizeLiteralContext context) { }

	public virtual void EnterStringLiteral([NotNull] MySqlParser.StringLiteralContext context) { }

	public virtual void ExitStringLiteral([NotNull] MySqlParser.StringLiteralContext context) { }

	public virtual void EnterBooleanLiteral([NotNull] MySqlParser.BooleanLiteralContext context) { }

	public virtual void ExitBooleanLiteral([NotNull] MySqlParser.BooleanLiteralContext context) { }

	public virtual void EnterHexadecimalLiteral([NotNull] MySqlParser.HexadecimalLiteralContext context) { }

	public virtual void ExitHexadecimalLiteral([NotNull] MySqlParser.HexadecimalLiteralContext context) { }

	public virtual void EnterNullNotnull([NotNull] MySqlParser.NullNotnullContext context) { }

	public virtual void ExitNullNotnull([NotNull] MySqlParser.NullNotnullContext context) { }

	public virtual void EnterConstant([NotNull] MySqlParser.ConstantContext context) { }

	public virtual void ExitConstant([NotNull] MySqlParser.ConstantContext context) { }

	public virtual void EnterDataType([NotNull] MySqlParser.DataTypeContext context) { }

	public virtual void ExitDataType([NotNull] MySqlParser.DataTypeContext context) { }

	public virtual void EnterCollectionOptions([NotNull] MySqlParser.CollectionOptionsContext context) { }

	public virtual void ExitCollectionOptions([NotNull] MySqlParser.CollectionOptionsContext context) { }

	public virtual void EnterConvertedDataType([NotNull] MySqlParser.ConvertedDataTypeContext context) { }

	public virtual void ExitConvertedDataType([NotNull] MySqlParser.ConvertedDataTypeContext context) { }

	public virtual void EnterLengthOneDimension([NotNull] MySqlParser.LengthOneDimensionContext context) { }

	public virtual void ExitLengthOneDimension([NotNull] MySqlParser.LengthOneDimensionContext context) { }

	public virtual void EnterLengthTwoDimension([NotNull] MySqlParser.LengthTwoDimensionContext context) { }

	public virtual void ExitLengthTwoDimension([NotNull] MySqlParser.LengthTwoDimensionContext context) { }

	public virtual void EnterLengthTwoOptionalDimension([NotNull] MySqlParser.LengthTwoOptionalDimensionContext context) { }

	public virtual void ExitLengthTwoOptionalDimension([NotNull] MySqlParser.LengthTwoOptionalDimensionContext context) { }

	public virtual void EnterUidList([NotNull] MySqlParser.UidListContext context) { }

	public virtual void ExitUidList([NotNull] MySqlParser.UidListContext context) { }

	public virtual void EnterFullColumnNameList([NotNull] MySqlParser.FullColumnNameListContext context) { }

	public virtual void ExitFullColumnNameList([NotNull] MySqlParser.FullColumnNameListContext context) { }

	public virtual void EnterTables([NotNull] MySqlParser.TablesContext context) { }

	public virtual void ExitTables([NotNull] MySqlParser.TablesContext context) { }

	public virtual void EnterIndexColumnNames([NotNull] MySqlParser.IndexColumnNamesContext context) { }

	public virtual void ExitIndexColumnNames([NotNull] MySqlParser.IndexColumnNamesContext context) { }

	public virtual void EnterExpressionsWithDefaults([NotNull] MySqlParser.ExpressionsWithDefaultsContext context) { }

	public virtual void ExitExpressionsWithDefaults([NotNull] MySqlParser.ExpressionsWithDefaultsContext context) { }

	public virtual void EnterConstants([NotNull] MySqlParser.ConstantsContext context) { }

	public virtual void ExitConstants([NotNull] MySqlParser.ConstantsContext context) { }

	public virtual void EnterSimpleStrings([NotNull] MySqlParser.SimpleStringsContext context) { }

	public virtual void ExitSimpleStrings([NotNull] MySqlParser.SimpleStringsContext context) { }

	public virtual void EnterUserVariables([NotNull] MySqlParser.UserVariablesContext context) { }

	public virtual void ExitUserVariables([NotNull] MySqlParser.UserVariablesContext context) { }

	public virtual void EnterDefaultValue([NotNull] MySqlParser.DefaultValueContext context) { }

	public virtual void ExitDefaultValue([NotNull] MySqlParser.DefaultValueContext context) { }

	public virtual void EnterCurrentTimestamp([NotNull] MySqlParser.CurrentTimestampContext context) { }

	public virtual void ExitCurrentTimestamp([NotNull] MySqlParser.CurrentTimestampContext context) { }

	public virtual void EnterExpressionOrDefault([NotNull] MySqlParser.ExpressionOrDefaultContext context) { }

	public virtual void ExitExpressionOrDefault([NotNull] MySqlParser.ExpressionOrDefaultContext context) { }

	public virtual void EnterIfExists([NotNull] MySqlParser.IfExistsContext context) { }

	public virtual void ExitIfExists([NotNull] MySqlParser.IfExistsContext context) { }

	public virtual void EnterIfNotExists([NotNull] MySqlParser.IfNotExistsContext context) { }

	public virtual void ExitIfNotExists([NotNull] MySqlParser.IfNotExistsContext context) { }

	public virtual void EnterWaitNowaitClause([NotNull] MySqlParser.WaitNowaitClauseContext context) { }

	public virtual void ExitWaitNowaitClause([NotNull] MySqlParser.WaitNowaitClauseContext context) { }

	public virtual void EnterCase([NotNull] MySqlParser.CaseContext context) { }

	public virtual void ExitCase([NotNull] MySqlParser.CaseContext context) { }

	public virtual void EnterSpecific([NotNull] MySqlParser.SpecificContext context) { }

	public virtual void ExitSpecific([NotNull] MySqlParser.SpecificContext context) { }

	public virtual void EnterAggregate([NotNull] MySqlParser.AggregateContext context) { }

	public virtual void ExitAggregate([NotNull] MySqlParser.AggregateContext context) { }

	public virtual void EnterNon_aggregate([NotNull] MySqlParser.Non_aggregateContext context) { }

	public virtual void ExitNon_aggregate([NotNull] MySqlParser.Non_aggregateContext context) { }

	public virtual void EnterName_declared([NotNull] MySqlParser.Name_declaredContext context) { }

	public virtual void ExitName_declared([NotNull] MySqlParser.Name_declaredContext context) { }

	public virtual void EnterPassword_function([NotNull] MySqlParser.Password_functionContext context) { }

	public virtual void ExitPassword_function([NotNull] MySqlParser.Password_functionContext context) { }

	public virtual void EnterCaseFunction([NotNull] MySqlParser.CaseFunctionContext context) { }

	public virtual void ExitCaseFunction([NotNull] MySqlParser.CaseFunctionContext context) { }

	public virtual void EnterCaseFuncAlternative([NotNull] MySqlParser.CaseFuncAlternativeContext context) { }

	public virtual void ExitCaseFuncAlternative([NotNull] MySqlParser.CaseFuncAlternativeContext context) { }

	public virtual void EnterSpecificFunction([NotNull] MySqlParser.SpecificFunctionContext context) { }

	public virtual void ExitSpecificFunction([NotNull] MySqlParser.SpecificFunctionContext context) { }

	public virtual void EnterLevelWeightList([NotNull] MySqlParser.LevelWeightListContext context) { }

	public virtual void ExitLevelWeightList([NotNull] MySqlParser.LevelWeightListContext context) { }

	public virtual void EnterLevelWeightRange([NotNull] MySqlParser.LevelWeightRangeContext context) { }

	public virtual void ExitLevelWeightRange([NotNull] MySqlParser.LevelWeightRangeContext context) { }

	public virtual void EnterLevelInWeightListElement([NotNull] MySqlParser.LevelInWeightListElementContext context) { }

	public virtual void ExitLevelInWeightListElement([NotNull] MySqlParser.LevelInWeightListElementContext context) { }

	public virtual void EnterAggregateWindowedFunction([NotNull] MySqlParser.AggregateWindowedFunctionContext context) { }

	public virtual void ExitAggregateWindowedFunction([NotNull] MySqlParser.AggregateWindowedFunctionContext context) { }

	public virtual void EnterNonAggregateWindowedFunction([NotNull] MySqlParser.NonAggregateWindowedFunctionContext context) { }

	public virtual void ExitNonAggregateWindowedFunction([NotNull] MySqlParser.NonAggregateWindowedFunctionContext context) { }

	public virtual void EnterOverClause([NotNull] MySqlParser.OverClauseContext context) { }

	public virtual void ExitOverClause([NotNull] MySqlParser.OverClauseContext context) { }

	public virtual void EnterWindowSpec([NotNull] MySqlParser.WindowSpecContext context) { }

	public virtual void ExitWindowSpec([NotNull] MySqlParser.WindowSpecContext context) { }

	public virtual void EnterWindowName([NotNull] MySqlParser.WindowNameContext context) { }

	public virtual void ExitWindowName([NotNull] MySqlParser.WindowNameContext context) { }

	public virtual void EnterFrameClause([NotNull] MySqlParser.FrameClauseContext context) { }

	public virtual void ExitFrameClause([NotNull] MySqlParser.FrameClauseContext context) { }

	public virtual void EnterFrameUnits([NotNull] MySqlParser.FrameUnitsContext context) { }

	public virtual void ExitFrameUnits([NotNull] MySqlParser.FrameUnitsContext context) { }

	public virtual void EnterFrameExtent([NotNull] MySqlParser.FrameExtentContext context) { }

	public virtual void ExitFrameExtent([NotNull] MySqlParser.FrameExtentContext context) { }

	public virtual void EnterFrameBetween([NotNull] MySqlParser.FrameBetweenContext context) { }

	public virtual void ExitFrameBetween([NotNull] MySqlParser.FrameBetweenContext context) { }

	public virtual void EnterFrameRange([NotNull] MySqlParser.FrameRangeContext context) { }

	public virtual void ExitFrameRange([NotNull] MySqlParser.FrameRangeContext context) { }

	public virtual void EnterPartitionClause([NotNull] MySqlParser.PartitionClauseContext context) { }

	public virtual void ExitPartitionClause([NotNull] MySqlParser.PartitionClauseContext context) { }

	public virtual void EnterScalarFunctionName([NotNull] MySqlParser.ScalarFunctionNameContext context) { }

	public virtual void ExitScalarFunctionName([NotNull] MySqlParser.ScalarFunctionNameContext context) { }

	public virtual void EnterPasswordFunctionClause([NotNull] MySqlParser.PasswordFunctionClauseContext context) { }

	public virtual void ExitPasswordFunctionClause([NotNull] MySqlParser.PasswordFunctionClauseContext context) { }

	public virtual void EnterFuncArgs([NotNull] MySqlParser.FuncArgsContext context) { }

	public virtual void ExitFuncArgs([NotNull] MySqlParser.FuncArgsContext context) { }

	public virtual void EnterFuncArg([NotNull] MySqlParser.FuncArgContext context) { }

	public virtual void ExitFuncArg([NotNull] MySqlParser.FuncArgContext context) { }

	public virtual void EnterDateOrTime([NotNull] MySqlParser.DateOrTimeContext context) { }

	public virtual void ExitDateOrTime([NotNull] MySqlParser.DateOrTimeContext context) { }

	public virtual void EnterExpressions([NotNull] MySqlParser.ExpressionsContext context) { }

	public virtual void ExitExpressions([NotNull] MySqlParser.ExpressionsContext context) { }

	public virtual void EnterExpression([NotNull] MySqlParser.ExpressionContext context) { }

	public virtual void ExitExpression([NotNull] MySqlParser.ExpressionContext context) { }

	public virtual void EnterExprAtom([NotNull] MySqlParser.ExprAtomContext context) { }

	public virtual void ExitExprAtom([NotNull] MySqlParser.ExprAtomContext context) { }

	public virtual void EnterMultiPredUsed([NotNull] MySqlParser.MultiPredUsedContext context) { }

	public virtual void ExitMultiPredUsed([NotNull] MySqlParser.MultiPredUsedContext context) { }

	public virtual void EnterSelectUsed([NotNull] MySqlParser.SelectUsedContext context) { }

	public virtual void ExitSelectUsed([NotNull] MySqlParser.SelectUsedContext context) { }

	public virtual void EnterSinglePredUsed([NotNull] MySqlParser.SinglePredUsedContext context) { }

	public virtual void ExitSinglePredUsed([NotNull] MySqlParser.SinglePredUsedContext context) { }

	public virtual void EnterExpressionAtom([NotNull] MySqlParser.ExpressionAtomContext context) { }

	public virtual void ExitExpressionAtom([NotNull] MySqlParser.ExpressionAtomContext context) { }

	public virtual void EnterDatetime_expr([NotNull] MySqlParser.Datetime_exprContext context) { }

	public virtual void ExitDatetime_expr([NotNull] MySqlParser.Datetime_exprContext context) { }

	public virtual void EnterFullTextSearch([NotNull] MySqlParser.FullTextSearchContext context) { }

	public virtual void ExitFullTextSearch([NotNull] MySqlParser.FullTextSearchContext context) { }

	public virtual void EnterSearchModifier([NotNull] MySqlParser.SearchModifierContext context) { }

	public virtual void ExitSearchModifier([NotNull] MySqlParser.SearchModifierContext context) { }

	public virtual void EnterOperator([NotNull] MySqlParser.OperatorContext context) { }

	public virtual void ExitOperator([NotNull] MySqlParser.OperatorContext context) { }

	public virtual void EnterUnaryOperator([NotNull] MySqlParser.UnaryOperatorContext context) { }

	public virtual void ExitUnaryOperator([NotNull] MySqlParser.UnaryOperatorContext context) { }

	public virtual void EnterComparisonOperator([NotNull] MySqlParser.ComparisonOperatorContext context) { }

	public virtual void ExitComparisonOperator([NotNull] MySqlParser.ComparisonOperatorContext context) { }

	public virtual void EnterLogicalOperator([NotNull] MySqlParser.LogicalOperatorContext context) { }

	public virtual void ExitLogicalOperator([NotNull] MySqlParser.LogicalOperatorContext context) { }

	public virtual void EnterBitOperator([NotNull] MySqlParser.BitOperatorContext context) { }

	public virtual void ExitBitOperator([NotNull] MySqlParser.BitOperatorContext context) { }

	public virtual void EnterMathOperator([NotNull] MySqlParser.MathOperatorContext context) { }

	public virtual void ExitMathOperator([NotNull] MySqlParser.MathOperatorContext context) { }

	public virtual void EnterJsonOperator([NotNull] MySqlParser.JsonOperatorContext context) { }

	public virtual void ExitJsonOperator([NotNull] MySqlParser.JsonOperatorContext context) { }

	public virtual void EnterCharsetNameBase([NotNull] MySqlParser.CharsetNameBaseContext context) { }

	public virtual void ExitCharsetNameBase([NotNull] MySqlParser.CharsetNameBaseContext context) { }

	public virtual void EnterTransactionLevelBase([NotNull] MySqlParser.TransactionLevelBaseContext context) { }

	public virtual void ExitTransactionLevelBase([NotNull] MySqlParser.TransactionLevelBaseContext context) { }

	public virtual void EnterPrivilegesBase([NotNull] MySqlParser.PrivilegesBaseContext context) { }

	public virtual void ExitPrivilegesBase([NotNull] MySqlParser.PrivilegesBaseContext context) { }

	public virtual void EnterIntervalTypeBase([NotNull] MySqlParser.IntervalTypeBaseContext context) { }

	public virtual void ExitIntervalTypeBase([NotNull] MySqlParser.IntervalTypeBaseContext context) { }

	public virtual void EnterDataTypeBase([NotNull] MySqlParser.DataTypeBaseContext context) { }

	public virtual void ExitDataTypeBase([NotNull] MySqlParser.DataTypeBaseContext context) { }

	public virtual void EnterKeywordsCanBeId([NotNull] MySqlParser.KeywordsCanBeIdContext context) { }

	public virtual void ExitKeywordsCanBeId([NotNull] MySqlParser.KeywordsCanBeIdContext context) { }

	public virtual void EnterFunctionNameBase([NotNull] MySqlParser.FunctionNameBaseContext context) { }

	public virtual void ExitFunctionNameBase([NotNull] MySqlParser.FunctionNameBaseContext context) { }

	public virtual void EnterKeyword([NotNull] MySqlParser.KeywordContext context) { }

	public virtual void ExitKeyword([NotNull] MySqlParser.KeywordContext context) { }

	public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }

	public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }

	public virtual void VisitTerminal([NotNull] ITerminalNode node) { }

	public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
}
