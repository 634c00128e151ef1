/*
 * Maps each PL/pgSQL procedural statement to a domain statement. Nested blocks, embedded SQL,
 * loops, conditionals and calls go to their own converters, and RAISE is classified by its level.
 * Every other kind becomes an UnknownStatement tagged with its parse node. Null results are
 * dropped, so the returned list can be shorter than the input array.
 */
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;
using System.Collections.Generic;

namespace Parsers.Extensions.Postgres;
internal static class ProcStmt
{
    internal static IEnumerable<IStatement>? GetStatements(this Proc_stmtContext[]? contexts)
    {
        if (contexts is null)
            return null;

        // Capacity is one slot per input context.
        List<IStatement> statements = new(contexts.Length);

        foreach (var context in contexts)
        {
            statements.AddIfNotNull(context.GetStatement());
        }

        return statements;
    }

    private static IStatement? GetStatement(this Proc_stmtContext? context)
    {
        if (context is null)
            return null;

        var pos = context.GetPosition();
        string body = context.GetFullText();

        // Specific kinds are matched first; an unmatched kind is tagged with its first child
        // instead of the context itself.
        IStatement? result = context switch
        {
            BeginScopeContext pl => pl.pl_block().GetStatement(),
            StatementContext stmt => stmt.stmt()?.GetStatement(),
            LoopContext loop => loop.GetStatement(),
            ConditionalContext condition => condition.GetStatement(),
            CallProcContext call => call.callstmt().GetCall(),
            RaiseContext raise => raise.GetRaise(pos, body),
            ExitContext exit => new UnknownStatement(pos, body, exit),
            ExecuteProcContext execute => new UnknownStatement(pos, body, execute),
            CursorContext cursor => new UnknownStatement(pos, body, cursor),
            FetchCursorContext fetch => new UnknownStatement(pos, body, fetch),
            CommitContext commit => new UnknownStatement(pos, body, commit),
            RollbackContext rollback => new UnknownStatement(pos, body, rollback),
            SetContext set => new UnknownStatement(pos, body, set),
            AssignContext assign => new UnknownStatement(pos, body, assign),

            _ => new UnknownStatement(pos, body, context.GetChild(0))
        };

        return result;
    }

    private static UnknownStatement GetRaise(this RaiseContext context, Position pos, string body)
    {
        // Upper-casing makes the level match regardless of case: raise notice gives RAISE, raise
        // Exception gives RAISEERROR, and a missing level falls through to UNKNOWN.
        var level = context.stmt_raise()?.raise_level()?.GetText()?.ToUpper();
        return level switch
        {
            "DEBUG" or "LOG" or "INFO" or "NOTICE" or "WARNING" => new(pos, body, StatementType.RAISE),
            "EXCEPTION" => new(pos, body, StatementType.RAISEERROR),
            _ => new(pos, body, StatementType.UNKNOWN)
        };
    }
}
