/*
 * Turns a MySQL WHILE block into a Loop that holds its position, full text, condition text and
 * body statements, flattened in order from each nested SQL statement.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

internal static class WhileStatement
{
    internal static Loop GetWhile(this MySqlParser.WhileStatementContext ctx)
    {
        var statements = new List<IStatement>(ctx.sqlStatement().Length);
        foreach (var sqlStatement in ctx.sqlStatement())
        {
            statements.AddRangeIfNotNull(sqlStatement.GetStatements());
        }
        var statement = new Loop(ctx.GetPosition(), ctx.GetFullText(), ctx.expression().GetFullText(), statements);
        
        return statement;
    }
}
