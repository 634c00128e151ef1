/*
 * Builds one Column for a MySQL full-text search, whose sources are every listed column plus the
 * column of the search expression.
 */
using System.Diagnostics.CodeAnalysis;
using Antlr4.Runtime;
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

[ExcludeFromCodeCoverage]
internal static class FullTextSearchExtensions
{
    internal static Column GetColumn(this MySqlParser.FullTextSearchContext context)
    {
        var result = new Column();
        // A null context yields an empty Column, not null.
        if (context == null) return result;
        result.Def = context.GetFullText();

        foreach (var fullCol in context.fullColumnName())
        {
            var column = fullCol.GetColumn();
            result.Source.Columns.AddIfNotNull(column);
        }

        var expCol = context.expression().GetColumn();
        result.Source.Columns.AddIfNotNull(expCol);

        return result;
    }
}
