/*
 * Builds a ForeignKey from a REFERENCES clause, with the referenced table and schema taken through
 * QualifiedName.
 */
using Parsers.Domain;
using static PostgreSQLParser;
using System.Linq;

namespace Parsers.Extensions.Postgres;
internal static class ReferencesConstraint
{
    internal static ForeignKey GetForeignKey(this References_constraintContext context)
    {
        ForeignKey result = new()
        {
            ForeignTable = context.qualified_name()?.GetTableName(),
            ForeignTableSchema = context.qualified_name()?.GetTableSchema(),
        };

        // Only the first column of the optional column list is recorded; without a list, a null
        // entry is added.
        result.ForeignColumns.Add(context.opt_column_list()?.columnlist()?.columnElem()?.FirstOrDefault()?.colid().GetText()?.RemoveWrapping());

        return result;
    }
}
