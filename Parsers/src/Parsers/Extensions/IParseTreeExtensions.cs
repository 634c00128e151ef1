/*
 * Sorts a parse tree node from any of the TSqlParser, PostgreSQLParser, PlSqlParser or MySqlParser
 * grammars into one dialect-neutral StatementType, so later code can handle statements by category
 * without knowing which grammar produced them. The work is a single switch over the node's runtime
 * type. Several dialect contexts often share one category, and any node that no arm names falls
 * through to UNKNOWN. The class keeps no state, so calls need no particular order and give the
 * same answer for the same node type.
 */
using Antlr4.Runtime.Tree;
using Parsers.Domain.Statements;

namespace Parsers.Extensions;

/// <summary>
/// Holds just the one extension method below; being internal, it can be used only from inside this
/// assembly.
/// </summary>
internal static class IParseTreeExtensions
{
    /// <summary>
    /// Accepts any IParseTree, including terminal nodes and nodes of rules that are not statements;
    /// these have no arm, so they return UNKNOWN instead of failing. A null argument also returns
    /// UNKNOWN: type patterns never match null, but the final discard arm does.
    /// </summary>
    internal static StatementType ConvertToStatementType(this IParseTree type)
    {
        // Arms are tried top to bottom, and a type pattern also matches classes derived from the
        // named context, so the first matching arm decides the category. Inserting an arm above an
        // existing one can therefore change results for nodes that used to reach the lower arm.
        // Some groupings are broad: PostgreSQLParser.DefineContext gives CREATE, just as
        // TSqlParser.CreateContext does. TSqlParser.Throw_statementContext gives RAISEERROR. All
        // three TSqlParser rename contexts, for column, table and database, collapse into RENAME.
        // TSqlParser.Insert_statementContext is reported as INSERT_EXECUTE rather than a plain
        // insert.
        return type switch
        {
            PostgreSQLParser.AssignContext or PlSqlParser.Assignment_statementContext => StatementType.ASSIGNMENT,
            TSqlParser.AlterContext or PostgreSQLParser.Alter_stmtContext or MySqlParser.AlterContext => StatementType.ALTER,
            TSqlParser.Alter_databaseContext or PostgreSQLParser.Alter_databaseContext or MySqlParser.AlterDatabaseContext => StatementType.ALTER_DATABASE,
            TSqlParser.Alter_schema_sqlContext or PostgreSQLParser.Alter_schemaContext => StatementType.ALTER_SCHEMA,
            TSqlParser.Alter_tableContext or PostgreSQLParser.Alter_tableContext or MySqlParser.AlterTableContext => StatementType.ALTER_TABLE,
            TSqlParser.BackupContext => StatementType.BACKUP,
            TSqlParser.Begin_transactionContext or MySqlParser.StartTransactionContext => StatementType.BEGIN_TRANSACTION,
            TSqlParser.Block_statementContext or PlSqlParser.BlockContext => StatementType.BLOCK,
            TSqlParser.Checkpoint_statementContext => StatementType.CHECKPOINT,
            TSqlParser.CreateContext or PostgreSQLParser.Create_stmtContext or PostgreSQLParser.DefineContext or MySqlParser.CreateContext => StatementType.CREATE,
            TSqlParser.Create_databaseContext or MySqlParser.CreateDatabaseContext => StatementType.CREATE_DATABASE,
            TSqlParser.Create_schemaContext => StatementType.CREATE_SCHEMA,
            TSqlParser.CommitContext or PostgreSQLParser.CommitContext or PlSqlParser.Commit_statementContext or MySqlParser.CommitWorkContext => StatementType.COMMIT,
            TSqlParser.Cursor_statementContext or PostgreSQLParser.CursorContext or MySqlParser.CursorStatementContext => StatementType.CURSOR,
            TSqlParser.DbccContext or TSqlParser.DbccSpecialContext => StatementType.DBCC,
            MySqlParser.DeallocatePrepareContext => StatementType.DEALLOCATE,
            TSqlParser.Declare_statementContext or PostgreSQLParser.Decl_startContext or PlSqlParser.Bind_variable_declarationContext => StatementType.DECLARE,
            TSqlParser.Declare_cursorContext or PostgreSQLParser.DeclareCursorContext or MySqlParser.DeclareCursorContext => StatementType.DECLARE_CURSOR,
            MySqlParser.DiagnosticsStatementContext => StatementType.DIAGNOSTIC,
            TSqlParser.Disable_triggerContext => StatementType.DISABLE_TRIGGER,
            TSqlParser.Delete_statementContext or PostgreSQLParser.DeleteContext => StatementType.DELETE,
            TSqlParser.DropContext or PostgreSQLParser.Drop_stmtContext or MySqlParser.DropContext => StatementType.DROP,
            TSqlParser.Drop_databaseContext or PostgreSQLParser.DropdbstmtContext or MySqlParser.DropDatabaseContext => StatementType.DROP_DATABASE,
            TSqlParser.Drop_functionContext or PostgreSQLParser.Drop_functionContext or MySqlParser.DropFunctionContext => StatementType.DROP_FUNCTION,
            TSqlParser.Drop_procedureContext or PostgreSQLParser.Drop_procedureContext or MySqlParser.DropProcedureContext => StatementType.DROP_PROCEDURE,
            TSqlParser.Drop_schemaContext or PostgreSQLParser.Drop_schemaContext => StatementType.DROP_SCHEMA,
            TSqlParser.Drop_tableContext or PostgreSQLParser.Drop_tableContext or PlSqlParser.Drop_tableContext or MySqlParser.DropTableContext => StatementType.DROP_TABLE,
            TSqlParser.Drop_viewContext or PostgreSQLParser.Drop_viewContext or PlSqlParser.Drop_viewContext or MySqlParser.DropViewContext => StatementType.DROP_VIEW,
            TSqlParser.Enable_triggerContext => StatementType.ENABLE_TRIGGER,
            TSqlParser.Execute_statementContext or PostgreSQLParser.ExecuteProcContext or PostgreSQLParser.ExecuteContext or PlSqlParser.Execute_immediateContext or
                PlSqlParser.ExecuteImmediateContext or MySqlParser.ExecuteStatementContext => StatementType.EXECUTE,
            PostgreSQLParser.ExitContext or PlSqlParser.Exit_statementContext => StatementType.EXIT,
            TSqlParser.Fetch_cursorContext or PostgreSQLParser.FetchContext or PostgreSQLParser.FetchCursorContext => StatementType.FETCH_CURSOR,
            TSqlParser.Insert_statementContext => StatementType.INSERT_EXECUTE,
            MySqlParser.LeaveStatementContext => StatementType.LEAVE,
            TSqlParser.Lock_tableContext or PostgreSQLParser.LockContext or PlSqlParser.Lock_table_statementContext or MySqlParser.LockTablesContext => StatementType.LOCK_TABLE,
            MySqlParser.PrepareStatementContext => StatementType.PREPARE,
            TSqlParser.Print_statementContext => StatementType.PRINT,
            TSqlParser.Raiseerror_statementContext or TSqlParser.Throw_statementContext or PostgreSQLParser.RaiseContext or PlSqlParser.Raise_statementContext => StatementType.RAISEERROR,
            PostgreSQLParser.RemoveContext => StatementType.REMOVE,
            TSqlParser.Rename_columnContext or TSqlParser.Rename_tableContext or TSqlParser.Rename_databaseContext or PlSqlParser.Rename_objectContext or MySqlParser.RenameTableContext => StatementType.RENAME,
            TSqlParser.Return_statementContext or PostgreSQLParser.Stmt_returnContext or PlSqlParser.Return_statementContext or MySqlParser.ReturnStatementContext => StatementType.RETURN,
            TSqlParser.RollbackContext or PostgreSQLParser.RollbackContext or PlSqlParser.Rollback_statementContext or MySqlParser.RollbackStatementContext or MySqlParser.RollbackWorkContext => StatementType.ROLLBACK,
            TSqlParser.SaveContext or PlSqlParser.Savepoint_statementContext or MySqlParser.SavepointStatementContext => StatementType.SAVE,
            TSqlParser.SelectDmlContext or TSqlParser.Select_statement_standaloneContext or PostgreSQLParser.SelectstmtContext or PlSqlParser.Select_statementContext or MySqlParser.SelectStatementContext => StatementType.SELECT,
            TSqlParser.Set_statementContext or PostgreSQLParser.SetContext or PlSqlParser.Set_transaction_commandContext or PlSqlParser.Set_constraint_commandContext or MySqlParser.SetStatementContext => StatementType.SET,
            MySqlParser.SignalStatementContext => StatementType.SIGNAL,
            TSqlParser.Truncate_tableContext or PostgreSQLParser.TruncateContext or MySqlParser.TruncateTableContext => StatementType.TRUNCATE_TABLE,
            TSqlParser.Use_statementContext or MySqlParser.UseStatementContext => StatementType.USE,
            TSqlParser.Copy_statementContext => StatementType.COPY_INTO,
            TSqlParser.Bulk_insert_statementContext => StatementType.BULK_INSERT,
            TSqlParser.Waitfor_statementContext => StatementType.WAITFOR,
            PlSqlParser.Merge_statementContext => StatementType.MERGE,
            _ => StatementType.UNKNOWN
        };
    }
}
