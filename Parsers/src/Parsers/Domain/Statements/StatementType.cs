/*
 * Labels the kind of a single SQL statement, covering data changes, control flow, transactions,
 * cursors, session commands and schema DDL.
 */
namespace Parsers.Domain.Statements
{
    /// <summary>
    /// Members are numbered from zero in declared order, so inserting one anywhere but the end
    /// renumbers every later member.
    /// </summary>
    public enum StatementType
    {
        ASSIGNMENT,
        ALTER,
        ALTER_DATABASE,
        ALTER_SCHEMA,
        ALTER_TABLE,
        BACKUP,
        BEGIN_TRANSACTION,
        BLOCK,
        CHECKPOINT,
        CREATE,
        CREATE_DATABASE,
        CREATE_SCHEMA,
        CURSOR,
        COMMIT,
        DBCC,
        DEALLOCATE,
        DECLARE,
        DECLARE_CURSOR,
        DELETE,
        DIAGNOSTIC,
        DISABLE_TRIGGER,
        DROP,
        DROP_DATABASE,
        DROP_FUNCTION,
        DROP_PROCEDURE,
        DROP_SCHEMA,
        DROP_TABLE,
        DROP_VIEW,
        ENABLE_TRIGGER,
        EXECUTE,
        EXIT,
        FETCH_CURSOR,
        INSERT_EXECUTE,
        LEAVE,
        LOCK_TABLE,
        MERGE,
        PREPARE,
        PRINT,
        RAISE,
        RAISEERROR,
        REMOVE,
        RENAME,
        RETURN,
        ROLLBACK,
        SAVE,
        SELECT,
        SET,
        SIGNAL,
        TRUNCATE_TABLE,
        USE,
        /// <summary>
        /// UNKNOWN sits mid-list, so it is not the default value; default(StatementType) is
        /// ASSIGNMENT.
        /// </summary>
        UNKNOWN,
        WAITFOR,
        COPY_INTO,
        BULK_INSERT
    }
}
