/*
 * Builds a sequence Column from a sequence-function target in a select list. The function keyword
 * is lowercased and recorded. The sequence argument is split on dots into database, schema and
 * name. Arguments that are missing or have too many parts give Column.Empty.
 */
using System;
using Parsers.Extensions;
using Parsers.Domain;
using Parsers.Extensions.Postgres;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class SequenceVal
{
    internal static Column GetColumn(this SequenceValTargetContext ctx)
    {
        var sequenceId = ctx.sequence_id;

        if (sequenceId == null)
        {
            return Column.Empty;
        }

        // Example: a.b splits into two parts, giving schema a, name b and an empty database.
        var lineage = sequenceId.GetText().RemoveWrapping().Split('.');
        var (database, schema, name) = GetSequenceDetails(lineage);

        // Four or more dotted parts give an empty name, so the target produces Column.Empty.
        if (string.IsNullOrEmpty(name))
        {
            return Column.Empty;
        }

        var alias = ctx.target_alias()?.GetFullText()?.RemoveWrapping();
        var position = ctx.GetPosition();
        var fullText = ctx.GetFullText();

        return Column.NewSequence(
                ctx.functionType.Text.ToLower(),
                name,
                schema,
                database,
                alias,
                fullText,
                position);
    }

    /// <summary>
    /// Parts are read from the right. A lone part is always the name, and database and schema are
    /// filled only when present.
    /// </summary>
    private static (string Database, string Schema, string Name) GetSequenceDetails(string[] lineageParts)
        => lineageParts.Length switch
        {
            3 => (lineageParts[0], lineageParts[1], lineageParts[2]),
            2 => (string.Empty, lineageParts[0], lineageParts[1]),
            1 => (string.Empty, string.Empty, lineageParts[0]),
            _ => (string.Empty, string.Empty, string.Empty),
        };
}
