
/*
 * Reads table-level constraints from the parse tree: the predicates test which keyword the
 * constraint element carries, and the getters build primary, foreign and unique keys whose names
 * and column names are stripped of wrapping. Each getter checks its predicate first, so calling
 * one on a constraint of another kind gives null.
 */
using Parsers.Domain;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class TableConstraint
{
    /// <summary>
    /// The three predicates return false for a null context instead of throwing.
    /// </summary>
    internal static bool IsUniqueConstraint(this TableconstraintContext context) =>
        context?.constraintelem()?.UNIQUE() is not null;

    internal static bool IsForeignConstraint(this TableconstraintContext context) =>
        context?.constraintelem()?.FOREIGN() is not null;

    internal static bool IsPrimaryConstraint(this TableconstraintContext context) =>
        context?.constraintelem()?.PRIMARY() is not null;

    /// <summary>
    /// Returns null when the constraint is not a primary key or has no column list, and otherwise
    /// one PrimaryKey holding all its columns under the constraint name.
    /// </summary>
    internal static List<PrimaryKey>? GetPrimaryConstraints(this TableconstraintContext context)
    {
        if (context is null) return null;
        if (!context.IsPrimaryConstraint()) return null;
        if (context.constraintelem()?.columnlist() is null) return null;

        var primaryKeys = new List<PrimaryKey>();

        var name = context.name()?.GetText().RemoveWrapping() ?? string.Empty;

        ColumnElemContext[]? columnContextList = context.constraintelem()?.columnlist()?.columnElem();

        // Reached when the column list exists but columnElem() gives null; an empty list is
        // returned here, unlike the null returned above.
        if (columnContextList is null)
        {
            return primaryKeys;
        }

        // A composite key (a, b) gives one key with two columns.
        var primaryKey = new PrimaryKey
        {
            Name = name
        };

        foreach (var column in columnContextList)
        {
            // Each column name comes from colid through null-conditional calls, so a column
            // element with no colid is added as null.
            primaryKey.Columns.Add(column.colid()?.GetText().RemoveWrapping());
        }

        primaryKeys.Add(primaryKey);

        return primaryKeys;
    }

    internal static ForeignKey? GetForeignKey(this TableconstraintContext context)
    {
        if (!context.IsForeignConstraint())
        {
            return null;
        }

        // Name is null, not empty, when the constraint is unnamed; the referenced table and its
        // schema both come from the constraint's qualified name.
        var key = new ForeignKey()
        {
            Name = context.name()?.GetText().RemoveWrapping(),
            ForeignTable = context?.constraintelem()?.qualified_name()?.GetTableName(),
            ForeignTableSchema = context?.constraintelem()?.qualified_name()?.GetTableSchema()
        };

        // Local columns come from the column list; a missing list gives no columns rather than an
        // error.
        foreach (var targetColumn in context?.constraintelem()?.columnlist()?.columnElem() ?? Array.Empty<ColumnElemContext>())
        {
            key.Columns!.Add(targetColumn.GetText().RemoveWrapping());
        }

        // If the referenced column list is absent, the null-forgiving foreach throws
        // NullReferenceException, which is caught so the key is returned with its local columns
        // only, e.g. FOREIGN KEY (a) REFERENCES t gives Columns [a] and no ForeignColumns.
        try
        {
            foreach (var foreignColumn in context?.constraintelem()?.opt_column_list()?.columnlist()?.columnElem()!)
            {
                key.ForeignColumns!.Add(foreignColumn.GetText().RemoveWrapping());
            }
        }
        catch (NullReferenceException)
        {
            return key;
        }

        return key;
    }


    internal static List<UniqueKey>? GetUniqueConstraints(this TableconstraintContext context)
    {
        if (context is null) return null;
        if (!context.IsUniqueConstraint()) return null;
        if (context.constraintelem()?.columnlist() is null) return null;

        var uniqueKeys = new List<UniqueKey>();

        var name = context.name()?.GetText().RemoveWrapping() ?? string.Empty;

        if (context.constraintelem()?.columnlist()?.columnElem() is null)
        {
            return uniqueKeys;
        }

        // Unlike the primary key, each listed column becomes its own UniqueKey under the shared
        // name, so UNIQUE (a, b) gives two keys with one column each.
        try
        {
            foreach (var columnList in context.constraintelem()?.columnlist()?.columnElem()!)
            {
                var uniqueKey = new UniqueKey
                {
                    Name = name,
                    Columns =
                    {
                        columnList.colid()?.GetText().RemoveWrapping()
                    }
                };
                uniqueKeys.Add(uniqueKey);
            }
        }
        catch (NullReferenceException)
        {
            return uniqueKeys;
        }

        return uniqueKeys;
    }
}
