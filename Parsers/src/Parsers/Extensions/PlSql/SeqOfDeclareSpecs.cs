/*
 * Wraps a declare section as an UnknownStatement of type DECLARE with its position and full text;
 * null input gives null.
 */
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class SeqOfDeclareSpecs
{
    internal static UnknownStatement GetDeclareStatement(this PlSqlParser.Seq_of_declare_specsContext ctx)
    {
        if (ctx == null)
            return null;

        return new UnknownStatement(ctx.GetPosition(), ctx.GetFullText(), StatementType.DECLARE);
    }
}
