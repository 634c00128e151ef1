/*
 * Gathers the statements of each statement inside a MySQL LOOP, in source order and skipping null
 * results. It builds a Loop from the position, the full text, an empty string and those
 * statements.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql
{
    internal static class LoopStatement
    {
        internal static Loop GetLoop(this MySqlParser.LoopStatementContext ctx)
        {
            var statements = new List<IStatement>(ctx.sqlStatement().Length);
            foreach (var loopStatement in ctx.sqlStatement())
            {
                statements.AddRangeIfNotNull(loopStatement.GetStatements());
            }

            var body = ctx.GetFullText();
			return new Loop(ctx.GetPosition(), body, string.Empty, statements);
        }
    }
}
