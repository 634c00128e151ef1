/*
 * Builds a sequence Column for a Snowflake NEXTVAL reference. The qualified object name is split
 * into sequence, schema and database parts, and the function name is fixed to NEXTVAL.
 */
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake
{
    internal static class Nextval
    {
        internal static Column GetColumn(this SnowflakeParser.SequenceNextvalContext ctx)
        {
            var ctxObjectName = ctx.object_name();
            // Without an object name the result is Column.Empty, not null.
            if (ctxObjectName is null)
            {
                return Column.Empty;
            }

            var objName = ctxObjectName.@object.GetFullText()?.RemoveWrapping();
            var schemaName = ctxObjectName.schema?.GetFullText()?.RemoveWrapping();
            var databaseName = ctxObjectName.db_name?.GetFullText()?.RemoveWrapping();
            var functionName = "NEXTVAL";
            // The position recorded is that of the object name, not of the whole NEXTVAL
            // expression.
            var position = ctxObjectName.GetPosition();

            return Column.NewSequence(functionName, sequenceName: objName, schemaName, databaseName, alias: null, def: null, position);
        }
    }
}
