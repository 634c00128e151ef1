/*
 * Wraps a DELETE statement into a domain Delete that holds only its position and full text.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class Delete
{
    internal static IStatement GetDelete(this PlSqlParser.Delete_statementContext ctx)
    {
        var position = ctx.GetPosition();
        var formattedText = ctx.GetFullText();

        return new Domain.Statements.Delete(position, formattedText);
    }
}
