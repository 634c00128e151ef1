/*
 * Builds an AlterTable statement from an ALTER TABLE parse node and reports the constraints it
 * finds through optional callbacks instead of returning them. GetAlterTable first resolves the
 * target table name and schema. It then sends any column and table constraint definitions to
 * ProcessColumnDefTableConstraints, and finally runs ProcessForeignKeyConstraint for a FOREIGN KEY
 * written directly in the statement. Each callback receives schema and table name first, and a
 * null callback means that finding is dropped.
 */
using Parsers.Domain;
using Parsers.Logging;

namespace Parsers.Extensions.TSql
{
    internal static class AlterTable
    {
        internal static Domain.Statements.AlterTable? GetAlterTable(this TSqlParser.Alter_tableContext context, Action<string, string, string, string>? defaultColumnValue, Action<string, string, UniqueKey>? addTableUniqueKey, Action<string, string, PrimaryKey>? addTablePrimaryKey, Action<string, string, ForeignKey>? addTableForeignKey)
        {
            if (context == null)
            {
                Logger.Warn("Cannot retrieve context of ALTER TABLE!");
                return null;
            }

            // Only the first table_name node is used. A missing name or schema passes null for
            // that part into the Table.
            TSqlParser.Table_nameContext tableName = context.table_name().FirstOrDefault();
            Table alteringTable = new(tableName?.table?.GetText()?.RemoveWrapping(), tableName?.schema?.GetText()?.RemoveWrapping());

            // The statement object is created before any constraint is processed and is returned
            // whatever the constraints contain.
            Domain.Statements.AlterTable alterTableObj = new(context.GetPosition(), context.GetFullText(), alteringTable);

            // get columns & constraints definition
            TSqlParser.Column_def_table_constraintsContext definition = context.column_def_table_constraints();

            if (definition is not null)
            {
                TSqlParser.Column_def_table_constraintContext[]? constraintDefinition = definition.column_def_table_constraint();
                if (constraintDefinition is not null)
                {
                    // alteringTable is passed by ref, so a constraint handler may replace it, and
                    // the foreign key step below then works with the replacement.
                    constraintDefinition.ProcessColumnDefTableConstraints(ref alteringTable, defaultColumnValue, addTableUniqueKey, addTablePrimaryKey, addTableForeignKey);
                }
            }

            // FOREIGN KEY definition
            context.ProcessForeignKeyConstraint(alteringTable, addTableForeignKey);

            Logger.Info($"Successfully parsed object ALTER TABLE {alterTableObj}");
            return alterTableObj;
        }

        /// <summary>
        /// Without a FOREIGN token this does nothing. The key name, referenced table and referenced
        /// schema come from the constraint and fk_table_name labels, passed through RemoveWrapping.
        /// </summary>
        internal static void ProcessForeignKeyConstraint(this TSqlParser.Alter_tableContext context, Table alteringTable, Action<string, string, ForeignKey>? addTableForeignKeyFound)
        {
            if (context?.FOREIGN() is null)
            {
                return;
            }

            var foreignKey = new ForeignKey
            {
                Name = context.constraint?.GetText()?.RemoveWrapping(),
                ForeignTable = context.fk_table_name?.table?.GetText()?.RemoveWrapping(),
                ForeignTableSchema = context.fk_table_name?.schema?.GetText()?.RemoveWrapping()
            };

            // Local column names come from the fk label, and AddIfNotNull keeps a name that comes
            // out null from being added.
            foreach (var colName in context.fk._col)
            {
                foreignKey.Columns.AddIfNotNull(colName.GetText()?.RemoveWrapping());
            }

            // With no referenced column list, the key is reported with ForeignColumns left at its
            // ForeignKey default. Otherwise the pk label fills it, e.g. FOREIGN KEY (a) REFERENCES
            // t (b) gives Columns [a] and ForeignColumns [b].
            var primaryKeyExists = context.pk?._col is not null;
            if (!primaryKeyExists)
            {
                addTableForeignKeyFound?.Invoke(alteringTable.Identifier.Schema, alteringTable.Identifier.Name, foreignKey);
                return;
            }

            foreignKey.ForeignColumns = context.pk._col.Select(colName => colName.GetText().RemoveWrapping()).ToList();
            addTableForeignKeyFound?.Invoke(alteringTable.Identifier.Schema, alteringTable.Identifier.Name, foreignKey);
        }
    }
}
