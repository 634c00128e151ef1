/*
 * Turns a MySQL select list into Column objects, one per element. The column builder is chosen by
 * the kind of element parsed, then the name, alias and defining text are filled in.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

internal static class SelectElementExtensions
{
    internal static IEnumerable<Column> GetColumns(this MySqlParser.SelectElementContext[] contexts)
    {
        if (contexts is null || contexts.Length == 0)
        {
            return Enumerable.Empty<Column>();
        }

        var columns = new List<Column>(contexts.Length);
        // One-based counter for generated names, so an unnamed third element becomes column_3.
        int i = 1;
        foreach (var context in contexts)
        {
            if (context is null)
            {
                // A null element ends the scan, and the columns built so far are returned.
                return columns;
            }

            var column = context.GetColumn();
            if (string.IsNullOrEmpty(column.Name))
                column.Name = $"column_{i}";
            var columnWithAlias = column;
            columnWithAlias.Alias = context.alias?.GetText()?.RemoveWrapping();
            column.Def = context.GetFullText() ?? string.Empty;
            i++;

            columns.Add(column);
        }

        return columns;
    }

    private static Column GetColumn(this MySqlParser.SelectElementContext context)
    {
        if (context.expression() is not null)
        {
            return context.expression().GetColumn();
        }
        if (context.functionCall() is not null)
        {
            return context.functionCall().GetColumn();
        }
        if (context.fullColumnName() is not null)
        {
            return context.fullColumnName().GetColumn();
        }
        // A star element yields a star column, qualified by the prefix written before the star, as
        // in t.*, or unqualified when there is none.
        if (context.star_element() is not null)
        {
            return Column.NewStar(
                tableName: context.star_element().schema?.GetText()?.RemoveWrapping());
        }

        return Column.Empty;
    }
}
