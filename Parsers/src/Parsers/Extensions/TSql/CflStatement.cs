/*
 * Turns control-of-flow T-SQL nodes into statement objects by dispatching on the context subtype.
 * IF becomes a Conditional with one alternative per branch, TRY/CATCH becomes a TryCatch with both
 * clause lists, and WHILE becomes a Loop. BEGIN...END becomes a BeginEndScope holding its parsed
 * clauses, and a plain statement node becomes an UnknownStatement. Nested blocks are handed to
 * SqlClauses for parsing.
 */
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql
{
    internal static class CflStatement
    {
        /// <summary>
        /// Unlisted subtypes and a null context return null from the default arm.
        /// </summary>
        internal static IStatement? GetStatement(this TSqlParser.Cfl_statementContext context) => context switch
        {
            TSqlParser.ConditionContext condition => condition.GetStatement(),
            TSqlParser.TryCatchContext tryCatch => tryCatch.GetStatement(),
            TSqlParser.LoopContext loop => loop.GetStatement(),
            TSqlParser.BeginEndContext beginEnd => beginEnd.GetStatement(),
            TSqlParser.StatementContext statement => statement.GetStatement(),
            _ => null,
        };

        private static Conditional GetStatement(this TSqlParser.ConditionContext ctx)
        {
            TSqlParser.If_statementContext ifStatement = ctx.if_statement();
            // if_clauses and else_clauses are labelled children of the IF node, and else_clauses
            // is null when there is no ELSE.
            TSqlParser.Sql_clausesContext ifClauses = ifStatement.if_clauses;
            TSqlParser.Sql_clausesContext elseClauses = ifStatement.else_clauses;

            string? condition = ifStatement.search_condition()?.GetFullText();
            IStatement? ifBlock = SqlClauses.GetStatement(ifClauses);
            IStatement? elseBlock = elseClauses is not null ? SqlClauses.GetStatement(elseClauses) : null;

            // The IF branch is always the first alternative, even if its block parsed to null. For
            // example, IF @x > 0 SELECT 1 ELSE SELECT 2 gives the condition text "@x > 0" with the
            // first block, and an empty condition with the second.
            List<Alternative> alternatives = new()
            {
                new(
                    Condition: condition,
                    Block: new[] { ifBlock })
            };

            if (elseBlock is not null)
            {
                // An ELSE branch is stored with an empty condition string, and only when its block
                // parsed to a non-null statement.
                alternatives.Add(new(string.Empty, new[] { elseBlock }));
            }

            return new(ifStatement, alternatives);
        }

        private static IStatement GetStatement(this TSqlParser.TryCatchContext ctx)
        {
            TSqlParser.Try_catch_statementContext tryCatchStatement = ctx.try_catch_statement();
            var tryClauses = tryCatchStatement._try_clauses;
            var catchClauses = tryCatchStatement._catch_clauses;
            
            // A missing TRY or CATCH clause list is passed as null, not as an empty sequence.
            return new TryCatch(
                position: tryCatchStatement.GetPosition(),
                body: tryCatchStatement.GetFullText(),
                tryClauses is not null ? SqlClauses.GetStatements(tryClauses) : null,
                catchClauses is not null ? SqlClauses.GetStatements(catchClauses) : null);
        }

        private static IStatement? GetStatement(this TSqlParser.BeginEndContext context)
        {
            if (context is null)
            {
                return null;
            }

            List<IStatement> blockStatements = new();
            // The collected children are materialized to an array and parsed in one
            // SqlClauses.GetStatements call before being added to the block.
            var sqlClauses = context.GetEveryChildExcept<TSqlParser.Sql_clausesContext, TSqlParser.Sql_clausesContext>().ToArray();
            blockStatements.AddRangeIfNotNull(SqlClauses.GetStatements(sqlClauses));

            return new BeginEndScope(context.GetPosition(), context.GetFullText(), blockStatements);
        }

        private static IStatement GetStatement(this TSqlParser.LoopContext context)
        {
            TSqlParser.While_statementContext whileStatement = context.while_statement();

            // The loop body is the single parsed sql_clauses node, wrapped in an array that holds
            // null when there is no body. The condition is the raw text of the search condition.
            return new Loop(
                whileStatement.GetPosition(),
                whileStatement.GetFullText(),
                condition: whileStatement.search_condition().GetFullText(),
                new[] { whileStatement.sql_clauses()?.GetStatement() });
        }

        /// <summary>
        /// A plain statement node is kept only as an UnknownStatement, and its contents are not
        /// parsed here.
        /// </summary>
        private static IStatement GetStatement(this TSqlParser.StatementContext context)
        {
            return new UnknownStatement(context);
        }
    }
}
