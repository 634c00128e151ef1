/*
 * Maps select-list elements to domain columns. Each element is tried as an expression, a function
 * call, a sequence value, a column name or a star, in that order. Elements that match none of
 * these are skipped. Every kept column gets its alias, its full definition text and its position.
 * A column with neither a name nor an alias receives a generated name.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Parsers.Domain;

namespace Parsers.Extensions.PlSql;

internal static class SelectListElements
{
    internal static List<Column> GetColumns(this IList<PlSqlParser.Select_list_elementsContext>? contexts)
    {
        if (contexts == null || contexts.Count == 0)
            return new List<Column>(0);

        var result = new List<Column>(contexts.Count);
        int notNamedColumnNameCounter = 1;
        foreach (var select in contexts)
        {
            var column = select.expression() is not null
                ? select.expression().GetColumn()
                : select.function_call() is not null
                    ? select.function_call().GetColumn()
                    : select.sequence_value() is not null
                        ? select.sequence_value().GetColumn()
                        : select.column_name() is not null
                            ? select.column_name().GetColumn()
                            : select.star is not null
                                ? Column.NewStar(select.tableview_name()?.GetText().RemoveWrapping())
                                : null;
            // Skipped elements do not advance the counter.
            if (column == null)
                continue;

            column.Alias = select.alias_id()?.identifier()?.GetText()?.RemoveWrapping();
            column.Def = select.GetFullText() ?? string.Empty;
            column.Position = select.GetPosition();
            // The counter counts every kept column, not only unnamed ones; if the second kept
            // element has no name or alias it becomes "column_2", even when the first was named.
            if (string.IsNullOrEmpty(column.Name) && string.IsNullOrEmpty(column.Alias))
                column.Name = $"column_{notNamedColumnNameCounter}";

            result.Add(column);
            notNamedColumnNameCounter++;
        }

        return result;
    }
}
