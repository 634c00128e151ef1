/*
 * Builds a reference column from the unwrapped column name, bound to the given table (null by
 * default) and without alias.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class OutputColumn
{
    internal static Column GetColumn(this TSqlParser.Output_columnContext ctx, Table? sourceTable = null)
    {
        return Column.NewReference(ctx.column_name.GetText().RemoveWrapping(),
            sourceTable,
            alias: null);
    }
}
