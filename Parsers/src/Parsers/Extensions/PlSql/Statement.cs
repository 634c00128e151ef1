/*
 * Maps statement nodes to domain statements by their grammar alternative.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class Statement
{
    /// <summary>
    /// Lazily converts each node and skips any that yield null, so callers get only built
    /// statements; a null array yields nothing.
    /// </summary>
    internal static IEnumerable<IStatement> GetStatements(this PlSqlParser.StatementContext[] contexts)
    {
        if (contexts == null)
            yield break;

        foreach (var statementContext in contexts)
        {
            var statement = statementContext.GetStatement();

            if (statement != null)
                yield return statement;
        }
    }

    internal static IStatement GetStatement(this PlSqlParser.StatementContext context)
    {
        if (context == null)
            return null;
        
        // Blocks, CASE, IF, calls, loops and SQL statements each go to their own builder; any
        // other alternative becomes an UnknownStatement holding the node.
        return context switch
        {
            PlSqlParser.BlockStatementContext ctx => ctx.GetBlock(),
            PlSqlParser.CaseContext ctx           => ctx.GetCase(),
            PlSqlParser.ConditionalContext ctx    => ctx.GetConditional(),
            PlSqlParser.FunctionContext ctx       => ctx.call_statement().function_call().GetProcOrFuncCall(),
            PlSqlParser.LoopContext ctx           => ctx.GetLoop(),
            PlSqlParser.SqlStatementContext ctx   => ctx.sql_statement().GetStatement(),
            _                                     => new UnknownStatement(context)
        };
    }
}
