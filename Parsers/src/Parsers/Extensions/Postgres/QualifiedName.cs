/*
 * Splits a possibly schema-qualified name. When an indirection is present, it supplies the table
 * name and colid supplies the schema; otherwise colid is the table name and the schema is empty.
 */
using Parsers.Domain;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;
internal static class QualifiedName
{
    internal static string GetTableName(this Qualified_nameContext context)
    {
        // The indirection is preferred, and an empty string is returned when neither part is
        // present.
        var name = context.indirection()?.GetText()?.RemoveWrapping()
            ?? context.colid()?.GetText()?.RemoveWrapping()
            ?? string.Empty;

        return name;
    }

    internal static string? GetTableSchema(this Qualified_nameContext context)
    {
        if (context.indirection() is null)
        {
            // An unqualified name yields an empty schema, not null.
            return string.Empty;
        }

        return context.colid()?.identifier()?.GetText()?.RemoveWrapping() ?? string.Empty;
    }
}
