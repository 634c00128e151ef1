using Parsers.Domain;
using static TSqlParser;

namespace Parsers.Extensions.TSql
{
    /// <summary>
    /// A wrapper around a column, for more details look at the Columns returned from Select
    /// statements.
    /// </summary>
    internal static class ColumnRefElem
    {
        internal static Column GetColumn(this Column_ref_elemContext ctx)
        {
            Column column = ctx.column_elem()?.full_column_name()?.GetColumn();
            if (column == null)
            {
                // A failed lookup yields Column.Empty rather than null, so callers can always read
                // the result without a null check.
                return Column.Empty;
            }
            // The alias is set after the column is built and stays null when there is no AS
            // clause; wrapping characters are stripped from the alias text.
            column.Alias = ctx.column_elem()?.as_column_alias()?.column_alias()?.GetFullText()?.RemoveWrapping();
            return column;
        }
    }
}
