using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

/// <summary>
/// Routes a SQL statement node: DML goes to its own builder, transaction control becomes an
/// UnknownStatement over the inner node, and anything else becomes an UnknownStatement over the
/// whole node.
/// </summary>
internal static class SqlStatement
{
    internal static IStatement GetStatement(this PlSqlParser.Sql_statementContext context)
    {
        if (context == null)
            return null;

        if (context is PlSqlParser.DmlContext ctx)
            return ctx.data_manipulation_language_statements().GetStatement();
        
        if (context is PlSqlParser.TransactionContext tctx)
            return new UnknownStatement(tctx.transaction_control_statements());
        
        return new UnknownStatement(context);
    }
}
