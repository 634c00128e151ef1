/*
 * Dispatches a parsed MySQL statement to the matching converter and returns the results as a
 * sequence. DML statements may produce several statements, while every other branch yields at most
 * one. Statement kinds that are not analysed are wrapped as UnknownStatement, so they still appear
 * in the output.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql;

internal static class SqlStatement
{
    internal static IEnumerable<IStatement> GetStatements(this MySqlParser.SqlStatementContext ctx)
    {
        if (ctx.dmlStatement() != null)
        {
            return ctx.dmlStatement().GetStatements() ?? Enumerable.Empty<IStatement>();
        }

        var statement = ctx.GetStatement();
        // A null result from the compound or DDL converter becomes an empty sequence rather than a
        // null element.
        return statement == null
            ? Enumerable.Empty<IStatement>()
            : new IStatement[] { statement };
    }

    private static IStatement GetStatement(this MySqlParser.SqlStatementContext ctx)
    {
        if (ctx.compoundStatement() != null)
        {
            return ctx.compoundStatement().GetStatement();
        }

        if (ctx.ddlStatement() != null)
        {
            return DdlStatement.GetStatement(ctx.ddlStatement());
        }

        if (ctx.transactionStatement() != null)
        {
            return new UnknownStatement(ctx.transactionStatement());
        }

        if (ctx.replicationStatement() != null)
        {
            return new UnknownStatement(ctx.replicationStatement());
        }

        if (ctx.preparedStatement() != null)
        {
            return new UnknownStatement(ctx.preparedStatement());
        }

        if (ctx.administrationStatement() != null)
        {
            return new UnknownStatement(ctx.administrationStatement());
        }

        if (ctx.utilityStatement() != null)
        {
            return new UnknownStatement(ctx.utilityStatement());
        }

        if (ctx.delimiterStatement() != null)
        {
            return new UnknownStatement(ctx.delimiterStatement());
        }

        // Fallback for any statement kind not matched above, which wraps the whole statement
        // context.
        return new UnknownStatement(ctx);
    }
}
