/*
 * Lazily yields a reference Column bound to the insert target table for each listed column name; a
 * null array yields nothing.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres;

internal static class InsertColumnItem
{
    internal static IEnumerable<Column> GetDefinedColumns(this PostgreSQLParser.Insert_column_itemContext[] contexts, Table target)
    {
        if (contexts is null)
        {
            yield break;
        }

        foreach (var context in contexts)
        {
            yield return Column.NewReference(context.colid()?.GetText()?.RemoveWrapping(), target);
        }
    }
}
