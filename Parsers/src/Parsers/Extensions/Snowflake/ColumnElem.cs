/*
 * Turns a Snowflake column element parse node into a Column by trying three shapes in order. A
 * literal becomes a constant, and a sequence NEXTVAL call is handed to its own converter. Anything
 * else becomes a named column whose table comes from the alias and whose type SetColumnType picks
 * from the node.
 */
using Parsers.Helpers;
using Parsers.Domain;

namespace Parsers.Extensions.Snowflake
{
    internal static class ColumnElem
    {
        /// <summary>
        /// A null node yields a new, default Column instead of null.
        /// </summary>
        internal static Column GetColumn(this SnowflakeParser.Column_elemContext context)
        {
            if (context is null)
            {
                return new Column();
            }

            if (context.primitive_expression() is not null)
            {
                return Column.NewConstant(
                    name: context.primitive_expression().GetText()?.RemoveWrapping());
            }

            if (context.sequenceNextval() is not null)
            {
                return context.sequenceNextval().GetColumn();
            }

            // The source holds only the alias text as its table, with schema and database left
            // empty; the name is null when there is no column name.
            var column = new Column
            {
                Name = context.column_name()?.GetText()?.RemoveWrapping(),
                Source = Source.WithTable(
                    context.alias()?.GetText()?.RemoveWrapping(),
                    string.Empty, string.Empty)
            };

            column.Type = context.SetColumnType();

            return column;
        }

        /// <summary>
        /// Checks run in order, so a built-in function name takes precedence. Otherwise a missing
        /// STAR token gives Reference, and only a STAR with no built-in function gives Star.
        /// </summary>
        private static ColumnType SetColumnType(this SnowflakeParser.Column_elemContext context)
        {
            if (context is null)
            {
                return ColumnType.Unknown;
            }

            if (context.column_name()?.id_()?.builtin_function() is not null)
            {
                return ColumnType.Function;
            }

            if (context.STAR() is null)
            {
                return ColumnType.Reference;
            }

            return ColumnType.Star;
        }
    }
}
