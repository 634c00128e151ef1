/*
 * Turns a PL/SQL column_name parse node into a domain Column and copies alias text onto result
 * columns. The column name comes from the last id_expression part or, failing that, the
 * identifier; the table name comes from the part before it. GetColumn checks the node's shape in a
 * fixed order to pick a function, date/time, variable or reference column. AssignColumnAliases
 * writes aliases onto an existing result list by position.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;

namespace Parsers.Extensions.PlSql;

internal static class ColumnName
{
    /// <summary>
    /// For a node with identifier t and a single id_expression c, the name is c; with no
    /// id_expression parts, the identifier text is used.
    /// </summary>
    internal static string? GetName(this PlSqlParser.Column_nameContext context)
        => context.id_expression() is { Length: > 0 } ids
            ? ids[^1].GetText()?.RemoveWrapping()
            : context.identifier()?.GetText()?.RemoveWrapping();

    /// <summary>
    /// With no id_expression parts this returns an empty string rather than null; with one part the
    /// identifier is the table, and with more parts the second-to-last part is.
    /// </summary>
    private static string? GetTableName(this PlSqlParser.Column_nameContext context)
        => context.id_expression() is not { Length: > 0 } ids
            ? string.Empty
            : ids.Length == 1
                ? context.identifier()?.GetText()?.RemoveWrapping()
                : ids[^2].GetText()?.RemoveWrapping();

    private static bool IsFunction(this PlSqlParser.Column_nameContext context)
        => context.id_expression() is not { Length: > 0 }
            && context.identifier()?.id_expression()?.regular_id()?.non_reserved_keywords_pre12c_func() != null;

    private static bool IsDateOrTime(this PlSqlParser.Column_nameContext context)
        => context.id_expression() is not { Length: > 0 }
            && context.identifier()?.id_expression()?.regular_id()?.time_word() != null;

    internal static Column GetColumn(
        this PlSqlParser.Column_nameContext context,
        Table? source = null)
    {
        var name = context.GetName();
        var fullText = context.GetFullText();

        // The function and date/time checks only match when there are no id_expression parts and
        // come before the '&' variable check. An explicit source table takes the place of the
        // table name read from the node.
        return context switch
        {
            _ when context.IsFunction() => Column.NewFunction(string.Empty, fullText, context.GetPosition(), null, name),
            _ when context.IsDateOrTime() => Column.NewDateOrTime(name, context.GetPosition(), context.GetFullText()),
            _ when fullText.FirstOrDefault() == '&' => Column.NewVariable(fullText.RemoveWrapping(), context.GetPosition(), fullText),
            _ when source != null => Column.NewReference(name, source, string.Empty),
            _ => Column.NewReference(name, context.GetTableName())
        };
    }

    /// <summary>
    /// Pairs aliases with result columns by position; aliases beyond the last result column are
    /// skipped. Each Source must already hold a column.
    /// </summary>
    internal static void AssignColumnAliases(
        this IList<PlSqlParser.Column_nameContext> contextCollection,
        List<Column> resultColumns)
    {
        // The loop stops at the shorter list, so extra result columns keep their names.
        for (var index = 0; index < contextCollection.Count && index < resultColumns.Count; index++)
        {
            var aliasText = contextCollection[index].identifier()?.GetText()?.RemoveWrapping();

            // An empty or missing alias leaves that result column unchanged.
            if (string.IsNullOrEmpty(aliasText))
            {
                continue;
            }

            resultColumns[index].Name = aliasText;
            resultColumns[index].Source.Columns[0].Alias = aliasText;
        }
    }
}
