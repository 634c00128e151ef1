/*
 * Builds a reference Column from a possibly table-qualified Snowflake column name; for example,
 * t.c gives name c and table t.
 */
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake
{
    internal static class FullColumnName
    {
        internal static Column GetColumn(this SnowflakeParser.Full_column_nameContext ctx) => Column.NewReference(
            name: ctx.col_name?.GetText()?.RemoveWrapping(),
            tableName: ctx.tab_name?.GetText()?.RemoveWrapping());
    }
}
