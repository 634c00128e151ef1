/*
 * Converts PL/SQL loop parse-tree nodes into the domain Loop statement. GetLoop on the general
 * loop context sends the work to either the plain-loop or the FORALL builder. Each builder creates
 * a Loop from the node's position, its full source text, a condition string and the statements it
 * contains. For FORALL the condition is rebuilt as "index IN bounds" and the single SQL statement
 * becomes the body. For other loops the condition is the WHILE condition or the cursor loop
 * parameter text.
 */
using System.Linq;
using System.Text;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql
{
    internal static class LoopStatement
    {
        internal static Loop GetLoop(this PlSqlParser.LoopContext ctx)
        {
            // Stays null when the context holds neither a loop_statement nor a forall_statement,
            // and that null is what the caller receives.
            Loop? loop = null;

            if (ctx.loop_statement() is not null)
                loop = ctx.loop_statement().GetLoop();
            else if (ctx.forall_statement() is not null)
                loop = ctx.forall_statement().GetForall();

            return loop;
        }

        private static Loop GetForall(this PlSqlParser.Forall_statementContext ctx)
        {
            Position position = ctx.GetPosition();
            var fullText = ctx.GetFullText();
            // Joins the three parts with single spaces, so an index "i", the IN keyword and bounds
            // "1 .. n" give "i IN 1 .. n".
            StringBuilder condition = new StringBuilder()
                .Append(ctx.index_name().GetFullText()).Append(" ")
                .Append(ctx.IN().GetText()).Append(" ")
                .Append(ctx.bounds_clause().GetFullText());

            var statements = SqlStatement.GetStatement(ctx.sql_statement());

            return new Loop(position, fullText, condition.ToString(),
                new IStatement[] { statements });
        }

        private static Loop GetLoop(this PlSqlParser.Loop_statementContext ctx)
        {
            Position position = ctx.GetPosition();
            var fullText = ctx.GetFullText();
            var condition = ctx.GetCondition();
            // A loop with no statement sequence gets an empty statement list rather than null.
            var statements = ctx.seq_of_statements()?.statement()?.GetStatements() ?? Enumerable.Empty<IStatement>();

            return new Loop(position, fullText, condition, statements);
        }

        private static string GetCondition(this PlSqlParser.Loop_statementContext ctx)
        {
            // Prefers the loop condition, then the cursor loop parameter, and falls back to an
            // empty string for a bare LOOP that has neither.
            return ctx.condition()?.GetFullText() ?? ctx.cursor_loop_param()?.GetFullText() ?? string.Empty;
        }
    }
}
