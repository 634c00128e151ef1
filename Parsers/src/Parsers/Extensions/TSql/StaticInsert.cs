/*
 * Reads the rows of a static INSERT's VALUES list as columns, returning null when the statement
 * has no table value constructor.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class StaticInsert
{
    internal static InsertedValues<Column>? GetValues(this TSqlParser.StaticInsertContext context)
    {
        return context.table_value_constructor() == null
            ? null
            : TableValueConstructor.GetValues(
                context.table_value_constructor(),
                null
            );
    }
}
