/*
 * Builds a Call from a PostgreSQL CALL statement, using the function name as the object identifier
 * and the arguments as parameters, or returns null when there is no function application.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres;

internal static class Callstmt
{
    internal static Call? GetCall(this PostgreSQLParser.CallstmtContext? context)
    {
        var application = context?.func_application();
        if (application is null)
        {
            return null;
        }

        var objectIdentifier = application.func_name()?.GetObjectIdentifier();
        var parameters = application.func_application_arg()?.GetParameters();

        return new Call(objectIdentifier, parameters, context.GetPosition(), context.GetFullText());
    }
}
