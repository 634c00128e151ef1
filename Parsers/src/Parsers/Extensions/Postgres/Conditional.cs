/*
 * Turns a PL/pgSQL IF statement into a conditional with one alternative per branch, in source
 * order: the IF, each ELSIF, then ELSE if present. Each alternative pairs the branch's condition
 * text with the statements parsed from its block.
 */
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres
{

    internal static class Conditional
    {
        internal static Domain.Statements.Conditional? GetStatement(this PostgreSQLParser.ConditionalContext ctx)
        {
            // A null ctx, or a conditional that is not an IF, gives null.
            PostgreSQLParser.Stmt_ifContext? ifContext = ctx?.stmt_if();

            if (ifContext is null)
                return null;

            Domain.Position the_if_position = ifContext.GetPosition();
            string ifBody = ifContext.GetFullText();

            List<Alternative> alternatives = new List<Alternative>
            {
                ifContext.proc_sect().GetAlternative(ifContext.expr_until_then()?.GetFullText()),
            };

            foreach (PostgreSQLParser.Stmt_elsifsContext item in ifContext.stmt_elsifs() ?? Array.Empty<PostgreSQLParser.Stmt_elsifsContext>())
            {
                alternatives.Add
                ( 
                    item.proc_sect().GetAlternative(item.a_expr()?.GetFullText())
                );
            }

            PostgreSQLParser.Proc_sectContext? procSect = ifContext.stmt_else()?.proc_sect();

            if (procSect is null)
                return new(the_if_position, ifBody, alternatives);


            // The ELSE branch gets an empty string as its condition, not null.
            alternatives.Add(procSect.GetAlternative(string.Empty));

            return new(the_if_position, ifBody, alternatives);
        }

        private static Alternative GetAlternative(this PostgreSQLParser.Proc_sectContext blockContext, string? condition)
        {
            /* A null proc_stmt is an issue with the grammar and is not under my control.
             * If the grammar is updated, I can pursuit it again.
             * Meanwhile I will get rid of those humanities. Again.
             */
            List<IStatement> steps = blockContext.proc_stmt()?.GetStatements()?.ToList() ?? new List<IStatement>(0);

            return new Alternative(condition, steps);
        }
    }
}
