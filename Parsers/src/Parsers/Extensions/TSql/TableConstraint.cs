/*
 * Applies a parsed T-SQL table constraint (primary key, foreign key or unique) to a Table model.
 * Each Process method checks for its keyword and builds keys through GetUniqeKeys, GetPrimaryKeys
 * or GetForeignKey. It reports each key to an optional callback with the table's schema and name,
 * then adds it to the table. ApplyTableConstraint builds keys itself from the constraint's column
 * lists and also marks key columns not nullable.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class TableConstraint
{
    /// <summary>
    /// Does nothing unless the constraint has UNIQUE; for each key the callback runs before the key
    /// is added to UniqueKeys.
    /// </summary>
    internal static void ProcessUniqueKey(
        this TSqlParser.Table_constraintContext? context,
        ref Table alteringTable,
        Action<string, string, UniqueKey>? addTableUniqueKey
    )
    {
        if (context?.UNIQUE() == null)
        {
            return;
        }

        var uniqueKeys = context.GetUniqeKeys();

        foreach (var uniqueKey in uniqueKeys)
        {
            addTableUniqueKey?.Invoke(
                alteringTable.Identifier.Schema,
                alteringTable.Identifier.Name,
                uniqueKey
            );

            alteringTable.UniqueKeys.Add(uniqueKey);
        }
    }

    /// <summary>
    /// Same flow for PRIMARY, but keys are added through AddPrimaryKey rather than straight into a
    /// list.
    /// </summary>
    internal static void ProcessPrimaryKey(
        this TSqlParser.Table_constraintContext? context,
        ref Table alteringTable,
        Action<string, string, PrimaryKey>? addTablePrimaryKey
    )
    {
        if (context?.PRIMARY() == null)
        {
            return;
        }

        var primaryKeys = context.GetPrimaryKeys();

        foreach (var primaryKey in primaryKeys)
        {
            addTablePrimaryKey?.Invoke(
                alteringTable.Identifier.Schema,
                alteringTable.Identifier.Name,
                primaryKey
            );

            alteringTable.AddPrimaryKey(primaryKey);
        }
    }

    /// <summary>
    /// A FOREIGN constraint yields one key, which is reported and then appended to ForeignKeys.
    /// </summary>
    internal static void ProcessForeignKey(
        this TSqlParser.Table_constraintContext? context,
        ref Table alteringTable,
        Action<string, string, ForeignKey>? addTableForeignKey
    )
    {
        if (context?.FOREIGN() == null)
        {
            return;
        }

        var foreignKey = context.GetForeignKey();
        addTableForeignKey?.Invoke(
            alteringTable.Identifier.Schema,
            alteringTable.Identifier.Name,
            foreignKey
        );

        alteringTable.ForeignKeys.Add(foreignKey);
    }

    /// <summary>
    /// Takes no callback and checks PRIMARY, FOREIGN and UNIQUE independently, so it does not stop
    /// after the first match.
    /// </summary>
    internal static void ApplyTableConstraint(this TSqlParser.Table_constraintContext? context, Table table)
    {
        if (context == null)
        {
            return;
        }

        if (context.PRIMARY() != null)
        {
            var constraint = context.constraint?.GetText().RemoveWrapping();
            // An unnamed primary key gets a generated name, e.g. table Orders may get
            // PK_Orders_12345; the random suffix differs between runs.
            if (string.IsNullOrEmpty(constraint))
            {
                constraint = "PK_" + table.Identifier.Name + "_" + new Random().Next();
            }

            // One key holds all listed columns under the constraint name, so a composite key
            // stays one entry.
            var primaryKey = new PrimaryKey
            {
                Name = constraint
            };
            table.PrimaryKeys.Add(primaryKey);
            foreach (var tableColumns in context.column_name_list_with_order().id_())
            {
                primaryKey.Columns.Add(tableColumns.GetText().RemoveWrapping());

                // Finds the column just added by name equality and makes it not nullable; a listed
                // name with no matching column is skipped.
                var column = table.Columns.FirstOrDefault(c => c.Name.Equals(primaryKey.Columns.LastOrDefault()));
                if (column != null)
                {
                    column.Nullable = false;
                }
            }
        }

        if (context.FOREIGN() != null)
        {
            var foreignKey = new ForeignKey();
            foreignKey.Name = context.constraint?.GetText().RemoveWrapping();
            // Referencing columns are added in listed order; the target table and schema come from
            // fk_table and stay null when absent.
            foreach (var column in context.fk._col)
            {
                foreignKey.Columns.Add(column.GetText()?.RemoveWrapping());
            }

            foreignKey.ForeignTable = context.fk_table.table?.GetText().RemoveWrapping();
            foreignKey.ForeignTableSchema = context.fk_table.schema?.GetText().RemoveWrapping();

            table.ForeignKeys.Add(foreignKey);
        }

        if (context.UNIQUE() != null)
        {
            var constraintName = context.constraint?.GetText().RemoveWrapping();
            // Unlike the primary key, each listed column becomes its own UniqueKey sharing the
            // constraint name, so UNIQUE (a, b) yields two single-column keys.
            foreach (var tableColumns in context.column_name_list_with_order().id_())
            {
                var uniqueKey = new UniqueKey();
                uniqueKey.Name = constraintName;
                uniqueKey.Columns.Add(tableColumns.GetText().RemoveWrapping());
                table.UniqueKeys.Add(uniqueKey);

                // Each unique column found in the table is made not nullable; names with no
                // matching column are skipped.
                var column = table.Columns.FirstOrDefault(c => c.Name.Equals(uniqueKey.Columns.FirstOrDefault()));
                if (column != null)
                {
                    column.Nullable = false;
                }
            }
        }
    }
}
