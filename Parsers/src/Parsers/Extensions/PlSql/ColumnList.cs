/*
 * Lazily turns each name in a PL/SQL column list into a Column, yielding nothing when the list or
 * its names are null.
 */
using System.Collections.Generic;
using Parsers.Domain;
using static PlSqlParser;

namespace Parsers.Extensions.PlSql;


internal static class ColumnList
{
    internal static IEnumerable<Column> GetColumns(this Column_listContext ctx)
    {
        var names = ctx?.column_name();
        if (names is null)
        {
            yield break;
        }

        foreach (var context in names)
        {
            yield return context.GetColumn();
        }
    }
}
