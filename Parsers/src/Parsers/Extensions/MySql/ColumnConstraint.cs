/*
 * Reads column constraint flags: NOT NULL marks a column non-nullable, and a KEY token counts as a
 * primary key unless UNIQUE also appears.
 */
namespace Parsers.Extensions.MySql
{
    internal static class ColumnConstraint
    {
        internal static bool IsNotNullable(this MySqlParser.ColumnConstraintContext context)
        {
            return context.nullNotnull()?.NOT() != null;
        }

        internal static bool IsPrimaryKey(this MySqlParser.ColumnConstraintContext context)
        {
            return context.KEY() != null && context.UNIQUE() == null;
        }
    }
}
