/*
 * Turns a parsed T-SQL column reference into a domain Column, stripping wrapping from each name
 * part and marking the column as a constant when the column name is a string literal.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class FullColumnName
{
    internal static Column GetColumn(this TSqlParser.Full_column_nameContext ctx)
    {
        if (ctx == null)
        {
            return null;
        }

        var columnName = ctx.column_name?.GetFullText().RemoveWrapping();
        var tableName = ctx.tablename?.GetText().RemoveWrapping();
        var schema = string.Empty;
        var db = ctx.schema?.GetText().RemoveWrapping();
        var server = ctx.server?.GetText().RemoveWrapping();

        var column = Column.NewReference(columnName, tableName, schema, db, server);

        // A string literal in the column position yields a Const column rather than a plain
        // reference.
        if (ctx.IsConstant())
        {
            column.Type = ColumnType.Const;
        }

        return column;
    }

    private static bool IsConstant(this TSqlParser.Full_column_nameContext context) =>
        context != null && context.column_name?.STRING() != null;
}
