/*
 * Models a PERIOD FOR definition as a column named Period whose data type text is PERIOD FOR
 * followed by the function text.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class PeriodFor
{
    internal static Column GetColumn(this TSqlParser.Period_forContext ctx)
    {
        var column = new Column
        {
            Name = "Period",
            DataType = "PERIOD FOR " + ctx.built_in_functions()?.GetFullText()
        };

        return column;
    }
}
