/*
 * Reads a Snowflake qualified object name such as db.schema.obj. GetName returns only the object
 * part via GetText, and null when it is absent. GetObjectIdentifier returns all three parts via
 * GetFullText and sets no server.
 */
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake
{
    internal static class ObjectName
    {
        internal static string GetName(this SnowflakeParser.Object_nameContext context) => context?
            .@object?
            .GetText()?
            .RemoveWrapping();

        /// <summary>
        /// CREATE DATABASE | SCHEMA ...
        /// </summary>
        internal static ObjectIdentifier GetObjectIdentifier(this SnowflakeParser.Object_nameContext ctx) => new(
            name: ctx.@object?.GetFullText()?.RemoveWrapping(),
            schema: ctx.schema?.GetFullText()?.RemoveWrapping(),
            database: ctx.db_name?.GetFullText()?.RemoveWrapping(),
            server: null);
    }
}
