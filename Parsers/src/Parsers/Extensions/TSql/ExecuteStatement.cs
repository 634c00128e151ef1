/*
 * Builds a Call statement from an EXECUTE node. It carries the target object identifier, the
 * argument parameters (an empty array when there are none) and the node's position and text. A
 * null node returns null.
 */
using System.Linq;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class ExecuteStatement
{
    internal static Call? GetCall(this TSqlParser.Execute_statementContext context)
    {
        if (context is null)
        {
            return null;
        }

        var objectIdentifier = context.execute_body()
                                     .func_proc_name_server_database_schema()
                                     .GetObjectIdentifier();

        var arguments = context.execute_body()
            .execute_statement_arg() is { } ctx
                            ? ctx.GetParameters()
                                .ToArray()
                            : [];

        return new(objectIdentifier, arguments, context.GetPosition(), context.GetFullText());
    }
}
