/*
 * Classifies miscellaneous top-level SQL statements. CALL is built into a call statement, and
 * transaction statements become UnknownStatement with a BEGIN_TRANSACTION, COMMIT or ROLLBACK
 * type. The remaining kinds are kept as UnknownStatement tagged with their parse node, or with its
 * first child for ALTER, DROP and unmatched kinds.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;
internal static class RestStmt
{
    internal static IStatement? GetStatement(this Rest_stmtContext? context)
    {
        // Position and full text are computed once and shared by every branch below.
        var position = context!.GetPosition();
        string fullText = context.GetFullText();

        // The first child is used for ALTER and DROP, so the tag is their specific subcommand node
        // rather than the wrapper context.
        IStatement? result = context switch
        {
            CallContext call => call.callstmt()!.GetCall(),
            AlterContext alter => new UnknownStatement(position, fullText, alter.GetChild(0)),
            DropContext drop => new UnknownStatement(position, fullText, drop.GetChild(0)),
            FetchContext fetch => new UnknownStatement(position, fullText, fetch),
            DeclareCursorContext cursor => new UnknownStatement(position, fullText, cursor),
            DefineContext define => new UnknownStatement(position, fullText, define),
            DeleteContext delete => new UnknownStatement(position, fullText, delete),
            ExecuteContext execute => new UnknownStatement(position, fullText, execute),
            LockContext @lock => new UnknownStatement(position, fullText, @lock),
            RemoveContext remove => new UnknownStatement(position, fullText, remove),
            TransactionContext transaction => new UnknownStatement(position, fullText, transaction.ReceiveProperTransactionType()),
            TruncateContext truncate => new UnknownStatement(position, fullText, truncate),


            _ => new UnknownStatement(position, fullText, context.GetChild(0))
        };

        return result;
    }

    /// <summary>
    /// Only begin, commit and rollback forms get their own type; any other transaction statement
    /// maps to UNKNOWN.
    /// </summary>
    private static StatementType ReceiveProperTransactionType(this TransactionContext context)
    {
        return context.transactionstmt() switch
        {
            BeginTransactionContext => StatementType.BEGIN_TRANSACTION,
            CommitTransactionContext => StatementType.COMMIT,
            RollbackTransactionContext => StatementType.ROLLBACK,
            _ => StatementType.UNKNOWN
        };
    }
}
