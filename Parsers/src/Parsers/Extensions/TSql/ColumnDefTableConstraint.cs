/*
 * Walks the column and table constraint entries of table definitions.
 * ProcessColumnDefTableConstraints reports default values and unique, primary and foreign keys
 * through optional callbacks keyed by the table's schema and name.
 * SetColumnsFromConstraintsDefinition instead writes columns and table constraints directly into a
 * Table.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql
{
    internal static class ColumnDefTableConstraint
    {
        internal static void ProcessColumnDefTableConstraints(this TSqlParser.Column_def_table_constraintContext[] contexts, ref Table alteringTable, Action<string, string, string, string>? defaultColumnValue, Action<string, string, UniqueKey>? addTableUniqueKey, Action<string, string, PrimaryKey>? addTablePrimaryKey, Action<string, string, ForeignKey>? addTableForeignKey)
        {
            foreach (TSqlParser.Column_def_table_constraintContext columnAndTableConstraint in contexts)
            {
                // A default-value entry is reported and then still checked for a table constraint
                // below, so one entry can produce both kinds of report.
                if (columnAndTableConstraint.IsDefaultValueConstraint())
                {
                    (string columnAssigned, string value) = columnAndTableConstraint.GetDefaultColumnValueFromConstraint();
                    defaultColumnValue?.Invoke(alteringTable.Identifier.Schema, alteringTable.Identifier.Name, columnAssigned, value);
                }

                TSqlParser.Table_constraintContext constraint = columnAndTableConstraint.table_constraint();
                // Every table constraint goes to all three key handlers in unique, primary,
                // foreign order, each with the same ref table. An entry without a table constraint
                // skips them through the null-conditional calls.
                constraint?.ProcessUniqueKey(ref alteringTable, addTableUniqueKey);
                constraint?.ProcessPrimaryKey(ref alteringTable, addTablePrimaryKey);
                constraint?.ProcessForeignKey(ref alteringTable, addTableForeignKey);
            }
        }

        internal static void SetColumnsFromConstraintsDefinition(this Table table, TSqlParser.Column_def_table_constraintContext[]? contexts)
        {
            if (contexts is null)
            {
                return;
            }

            // Each entry is handled only as its first matching kind: column set, then column
            // definition, then table constraint. An entry with none of these is ignored, and a
            // null array leaves the table unchanged.
            foreach (TSqlParser.Column_def_table_constraintContext context in contexts)
            {
                TSqlParser.Column_set_definitionContext columnSetDefinition = context.column_set_definition();
                TSqlParser.Column_definitionContext columnDefinition = context.column_definition();
                TSqlParser.Table_constraintContext tableConstraints = context.table_constraint();

                // process columns
                if (columnSetDefinition is not null)
                {
                    table.Columns.AddIfNotNull(columnSetDefinition.GetColumn());
                }
                else if (columnDefinition is not null)
                {
                    columnDefinition.ApplyColumnDefinition(table);
                }
                // process a table constraint
                else if (tableConstraints is not null)
                {
                    tableConstraints.ApplyTableConstraint(table);
                }
            }
        }
    }
}
