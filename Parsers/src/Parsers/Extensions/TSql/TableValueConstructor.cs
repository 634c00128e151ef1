/*
 * Converts a VALUES table value constructor into an InsertedValues of rows, one list of Columns
 * per parenthesised row, optionally binding each value to the given tables.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class TableValueConstructor
{
    internal static InsertedValues<Column> GetValues(this TSqlParser.Table_value_constructorContext? ctx,
        IList<Table>? source)
    {
        // A null constructor yields an empty InsertedValues rather than null.
        if (ctx == null)
        {
            return new InsertedValues<Column>();
        }

        var origins = ctx._exps;
        var values = new List<IReadOnlyList<Column>>(origins.Count);

        // VALUES (1, 'a'), (2, 'b') gives two rows of two columns each, filled row by row.
        for (var i = 0; i < origins.Count; ++i)
        {
            var exsp = origins[i]._exp;
            values.Add(new List<Column>(exsp.Count));

            foreach (var exp in exsp)
            {
                var val = exp.GetColumn(null, null, null);
                // When source is given, AssignTables links the value to those tables; with null it
                // is left unbound.
                if (source is not null) val.AssignTables(source);
                (values[i] as List<Column>)?.Add(val);
            }
        }

        return new InsertedValues<Column>(values);
    }
}
