/*
 * Converts SQL clause contexts into statements by dispatching each one on its concrete clause kind
 * to that kind's converter.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.TSql;

internal static class SqlClauses
{
    internal static List<IStatement>? GetStatements(this ICollection<TSqlParser.Sql_clausesContext>? contexts)
    {
        // A null input gives null, while an empty collection gives an empty list.
        if (contexts == null)
        {
            return null;
        }

        CallStackHelper.ThrowIfAboveCallStackCap(contexts.FirstOrDefault());
        var statements = new List<IStatement>(contexts.Count);
        foreach (var ctx in contexts)
        {
            // Clauses whose conversion yields null are dropped, so the result can be shorter than
            // the input.
            statements.AddIfNotNull(ctx.GetStatement());
        }
        return statements;
    }

    internal static IStatement GetStatement(this TSqlParser.Sql_clausesContext context)
    {
        CallStackHelper.ThrowIfAboveCallStackCap(context);
        // Any unrecognised clause kind becomes an UnknownStatement, so this method never yields
        // null itself.
        return context switch
        {
            TSqlParser.CflContext c => c.cfl_statement().GetStatement(),
            TSqlParser.DdlContext c => c.ddl_clause().GetStatement(),
            TSqlParser.DmlContext c => c.dml_clause().GetStatement(),
            TSqlParser.AnotherContext c => c.another_statement().GetStatement(),
            _ => new UnknownStatement(context)
        };
    }
}
