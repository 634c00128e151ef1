/*
 * Builds an ObjectIdentifier for a function or procedure name from its unwrapped procedure,
 * schema, database and server parts; any missing part, or a null context, becomes an empty string
 * instead of null.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class FuncProcNameServerDatabaseSchema
{
    internal static ObjectIdentifier GetObjectIdentifier(this TSqlParser.Func_proc_name_server_database_schemaContext ctx)
    {
        var name = ctx?.procedure?.GetText().RemoveWrapping() ?? string.Empty;
        var schema = ctx?.schema?.GetText().RemoveWrapping() ?? string.Empty;
        var database = ctx?.database?.GetText().RemoveWrapping() ?? string.Empty;
        var server = ctx?.server?.GetText().RemoveWrapping() ?? string.Empty;

        return new ObjectIdentifier(name, schema, database, server);
    }

}
