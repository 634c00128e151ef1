/*
 * Builds a BeginEndScope from a block statement node, taking its statements from the first Body
 * descendant while keeping the whole block's position and full text.
 */
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PlSqlParser;

namespace Parsers.Extensions.PlSql;

internal static class BlockStatement
{
    internal static BeginEndScope GetBlock(this BlockStatementContext ctx)
    {
        if (ctx is null)
        {
            return null;
        }

        var body = ctx.GetFirstDescendant<BodyContext>();
        var statements = body.seq_of_statements()?.statement()?.GetStatements();
        return new BeginEndScope(position: ctx.GetPosition(), body: ctx.GetFullText(),
            statements: statements?.ToList());
    }
}
