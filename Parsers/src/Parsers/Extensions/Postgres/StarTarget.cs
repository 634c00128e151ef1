/*
 * Builds a star Column for a * select target, with an optional alias that defaults to empty.
 */
using Parsers.Extensions;
using Parsers.Domain;
using Parsers.Extensions.Postgres;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class StarTarget
{
    internal static Column GetColumn(this StarTargetContext ctx)
    {
        var alias = ctx.target_alias()?.GetFullText()?.RemoveWrapping() ?? string.Empty;
        var colids = ctx.colid();

        // The qualifier is chosen by the number of colid parts. One part is used as it stands.
        // With two parts, such as s.t.*, the second part gives t. Zero parts or more than two
        // leave the qualifier empty.
        return colids.Length switch
            {
                0 => Column.NewStar(string.Empty, alias),
                1 => Column.NewStar(colids[0].GetText(), alias),
                2 => Column.NewStar(colids[1].GetText(), alias),
                _ => Column.NewStar(string.Empty, alias),
            };
    }
}
