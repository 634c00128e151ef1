/*
 * Turns a MySQL full column name into either a constant or a column reference that carries its
 * schema.
 */
using System.Diagnostics.CodeAnalysis;
using Antlr4.Runtime;
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

[ExcludeFromCodeCoverage]
internal static class FullColumnNameExtensions
{
    internal static bool IsConstant(this MySqlParser.FullColumnNameContext context) =>
        context.column?.constant() != null;

    private static bool IsDataType(this MySqlParser.FullColumnNameContext context) =>
        context.column?.simpleId()?.dataTypeBase() != null;

    private static string GetConstantName(this MySqlParser.FullColumnNameContext context) =>
        context.column?.GetText().RemoveWrappedQuotes().RemoveBackslashBeforeSpecial() ?? string.Empty;

    /// <summary>
    /// Falls back from the column part to the dot-prefixed part, and then to an empty string when
    /// neither exists.
    /// </summary>
    internal static string GetName(this MySqlParser.FullColumnNameContext context) =>
        context.column?.GetText().RemoveWrapping() ??
        context.dot_column?.GetText().RemoveWrapping() ?? string.Empty;

    internal static string GetSchema(this MySqlParser.FullColumnNameContext context) =>
        context.schema?.GetText().RemoveWrapping() ??
        context.dot_schema?.GetText().RemoveWrapping() ?? string.Empty;


    /// <summary>
    /// Constant literals become constant columns, with their wrapping quotes and the backslashes
    /// before special characters removed; everything else becomes a reference.
    /// </summary>
    internal static Column GetColumn(this MySqlParser.FullColumnNameContext context)
    {
        if (context.IsConstant())
        {
            var constName = context.GetConstantName();
            return Column.NewConstant(constName);
        }

        var name = context.GetName();
        // match SIGNED .. keywords in MySQL > var SIGNED = 1;
        if (context.IsDataType() && name.All(char.IsUpper)) return Column.NewConstant(name);
        var schema = context.GetSchema();

        return Column.NewReference(name, schema);
    }
}
