/*
 * Lazily yields one reference Column per name in an INSERT column list, each unwrapped and bound
 * to the target table; a null context or a missing list yields nothing.
 */
using System.Collections.Generic;
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class InsertColumnNameList
{
    internal static IEnumerable<Column> GetInsertColumns(this TSqlParser.Insert_column_name_listContext context, Table target)
    {
        var columns = context?.insert_column_id();
        if (columns == null)
        {
            yield break;
        }

        foreach (var columnContext in columns)
        {
            yield return Column.NewReference(columnContext.GetFullText().RemoveWrapping(), target);
        }
    }
}
