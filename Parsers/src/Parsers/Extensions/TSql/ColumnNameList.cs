/*
 * Turns a column name list into reference columns, one per identifier in order, each passed
 * through RemoveWrapping and tied to the optional source table. A null list yields nothing.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql
{
    internal static class ColumnNameList
    {
        internal static IEnumerable<Column> GetColumns(this TSqlParser.Column_name_listContext ctx, Table? sourceTable = null)
        {
            if (ctx is null)
            {
                yield break;
            }

            foreach (var idCtx in ctx.id_())
            {
                yield return Column.NewReference(idCtx.GetText().RemoveWrapping(), sourceTable);
            }
        }
    }
}
