/*
 * Creates a Column for a column set definition, named by its identifier after RemoveWrapping, with
 * data type XML when the XML token is present and empty otherwise.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql
{
    internal static class ColumnSetDefinition
    {
        internal static Column GetColumn(this TSqlParser.Column_set_definitionContext ctx)
        {
            return new Column
            {
                Name = ctx.id_().GetText().RemoveWrapping(),
                DataType = ctx.XML()is not null ? "XML": string.Empty
            };
        }
    }
}
