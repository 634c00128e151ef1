/*
 * Converts a NEXT VALUE FOR select item into a sequence column that carries the sequence name,
 * optional schema and database, optional alias, source position and full text.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class NextValueFor
{
    /// <summary>
    /// Returns Column
    /// </summary>
    internal static Column GetColumn(this TSqlParser.Next_valueContext ctx)
    {
        var sequenceName = ctx.table_name();
        // Without a sequence name there is nothing to reference, so the empty column is returned.
        if (sequenceName == null)
        {
            return Column.Empty;
        }

        var name = sequenceName.table.GetText().RemoveWrapping();
        var schema = sequenceName.schema?.GetText().RemoveWrapping();
        var database = sequenceName.database?.GetText().RemoveWrapping();
        var alias = ctx.as_column_alias()?.column_alias()?.GetText().RemoveWrapping();
        var position = ctx.GetPosition();
        var fullText = ctx.GetFullText();

        return Column.NewSequence(null, name, schema, database, alias, fullText, position);
    }
}
