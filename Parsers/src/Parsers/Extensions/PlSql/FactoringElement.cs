/*
 * Turns the named subqueries of a WITH clause into a map from name to parsed Query. Each element's
 * select is parsed with the map built so far, so a later element can see earlier ones. An explicit
 * column list renames that element's result columns.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.PlSql;

internal static class FactoringElement
{
    internal static Dictionary<string, Query> GetCteData(
        this IList<PlSqlParser.Factoring_elementContext>? contextCollection)
    {
        if (contextCollection is null)
        {
            return new Dictionary<string, Query>();
        }

        contextCollection.FirstOrDefault().ThrowIfAboveCallStackCap();

        var cteData = new Dictionary<string, Query>(contextCollection.Count);
        foreach (var context in contextCollection)
        {
            var cteName = context.identifier()?.GetText()?.RemoveWrapping() ?? string.Empty;
            // Elements whose select does not yield a Query are skipped and never enter the map.
            if (context.GetFirstDescendant<PlSqlParser.Select_statementContext>()?.GetStatement(cteData) is not Query selectStatement)
            {
                continue;
            }

            if (context.paren_column_list() is { } parenColumnList)
            {
                if (parenColumnList.GetEveryChild<PlSqlParser.Column_nameContext>() is { } columnNames)
                {
                    columnNames.AssignColumnAliases(selectStatement.ResultColumns);
                }
            }

            // A repeated name is renamed before Add, because Dictionary.Add throws on an existing
            // key.
            cteData.ChangeNameIfAlreadyExists(ref cteName);
            cteData.Add(cteName, selectStatement);
        }

        return cteData;
    }
}
