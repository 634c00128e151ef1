/*
 * Reads primary, foreign and unique key definitions from a MySQL table constraint. Each getter
 * returns null unless the constraint carries its own keyword, so a caller can try all three on one
 * constraint and keep the non-null result. Names default to empty, and column names are unwrapped
 * text in the order written.
 */
using System.Linq;
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

internal static class TableConstraint
{
    internal static PrimaryKey GetPrimaryKey(this MySqlParser.TableConstraintContext context)
    {
        if (context.PRIMARY() is null)
            return null;

        return new PrimaryKey
        {
            Name = context.primary_key_name?.GetText()?.RemoveWrapping() ?? string.Empty,
            Columns = context.indexColumnNames().indexColumnName().Select(c => c.GetText().RemoveWrapping()).ToList()
        };
    }

    /// <summary>
    /// Local and referenced columns are kept as separate lists in the order written, so the first
    /// local column pairs with the first referenced one.
    /// </summary>
    internal static ForeignKey GetForeignKey(this MySqlParser.TableConstraintContext context)
    {
        if (context.FOREIGN() is null)
            return null;

        return new ForeignKey
        {
            Name = context.foreign_key_name?.GetText()?.RemoveWrapping() ?? string.Empty,
            Columns = context.indexColumnNames().indexColumnName().Select(c => c.GetText().RemoveWrapping()).ToList(),
            ForeignTable = context.referenceDefinition().tableName().GetName(),
            ForeignTableSchema = context.referenceDefinition().tableName().GetSchema(),
            ForeignColumns = context.referenceDefinition().indexColumnNames().indexColumnName().Select(c => c.GetText().RemoveWrapping()).ToList()
        };
    }

    internal static UniqueKey GetUniqueKey(this MySqlParser.TableConstraintContext context)
    {
        if (context.UNIQUE() is null)
            return null;

        return new UniqueKey
        {
            Name = context.name?.GetText()?.RemoveWrapping() ?? string.Empty,
            Columns = context.indexColumnNames().indexColumnName().Select(c => c.GetText().RemoveWrapping()).ToList()
        };
    }
}
