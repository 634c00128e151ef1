/*
 * Maps the T-SQL "another statement" parse node to an IStatement by switching on its concrete
 * context type. Exec and declare nodes go to ExecuteStatement.GetCall and Declare.GetStatement.
 * Cursor and transaction nodes are wrapped as UnknownStatement through the private overloads, and
 * unknown nodes become UnknownStatement directly. Any other subtype, or a null context, gives
 * null.
 */
using Antlr4.Runtime.Tree;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql
{
    internal static class AnotherStatement
    {
        /// <summary>
        /// Parse another statement
        /// </summary>
        internal static IStatement? GetStatement(this TSqlParser.Another_statementContext context)
        {
            if (context is null)
            {
                return null;
            }

            // Unlisted context subtypes fall to the default arm, so callers must handle null even
            // for a non-null context.
            return context switch
            {
                TSqlParser.CursorContext cursorContext => cursorContext.GetStatement(),
                TSqlParser.TransactionContext transactionContext => transactionContext.GetStatement(),
                TSqlParser.ExecContext execContext => ExecuteStatement.GetCall(execContext.execute_statement()),
                TSqlParser.DeclareContext declareContext => Declare.GetStatement(declareContext),
                TSqlParser.UnknownContext unknownContext => new UnknownStatement(unknownContext),
                _ => null
            };
        }

        private static IStatement GetStatement(this TSqlParser.CursorContext context)
        {
            TSqlParser.Cursor_statementContext cursorStatement = context.cursor_statement();

            // DECLARE and FETCH cursor statements use the single-argument UnknownStatement
            // constructor. Every other cursor statement is built from explicit position and full
            // text, with the cast selecting the IParseTree overload.
            if (cursorStatement.declare_cursor() is not null || cursorStatement.fetch_cursor() is not null)
            {
                return new UnknownStatement(cursorStatement);
            }

            var stmt = new UnknownStatement(
                cursorStatement.GetPosition(),
                cursorStatement.GetFullText(),
                (IParseTree)cursorStatement);
            return stmt;
        }

        private static IStatement GetStatement(this TSqlParser.TransactionContext context)
        {
            TSqlParser.Transaction_statementContext transactionStatement = context.transaction_statement();
            // A transaction node without an inner transaction_statement is wrapped itself, so a
            // statement is still returned.
            if (transactionStatement is null)
            {
                return new UnknownStatement(context);
            }

            return new UnknownStatement(transactionStatement);
        }
    }
}
