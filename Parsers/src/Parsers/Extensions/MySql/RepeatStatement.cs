/*
 * Converts a MySQL REPEAT block into a Loop. The Loop holds every statement of the body, flattened
 * in source order, along with the condition's text and the block's position and full text.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

internal static class RepeatStatement
{
    internal static Loop GetRepeat(this MySqlParser.RepeatStatementContext ctx)
    {
        var loopStatements = new List<IStatement>(ctx.sqlStatement().Length);

        foreach (var sqlStmtCtx in ctx.sqlStatement())
        {
            loopStatements.AddRangeIfNotNull(sqlStmtCtx.GetStatements());
        }
        var text = ctx.GetFullText();
        var (position, expressionText) = (ctx.GetPosition(), ctx.expression().GetFullText());

        return new Loop(position, text, expressionText, loopStatements);
    }
}
