/*
 * Builds an Alternative from the given condition and the statements parsed from a statement
 * sequence; GetStatements drops nodes that yield no statement, and null input gives null.
 */
using System.Linq;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class SequenceOfStatements
{
    internal static Alternative GetAlternative(this PlSqlParser.Seq_of_statementsContext ctx, string condition = null)
    {
        if (ctx == null)
            return null;

        var statements = ctx
            .statement()
            ?.GetStatements()
            ?.ToList()
            ?.AsReadOnly();

        return new Alternative(condition, statements);
    }
}
