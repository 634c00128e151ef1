/*
 * Extracts primary and foreign key definitions from the table-level constraint clauses of a PL/SQL
 * table definition. Each method walks a collection of constraint nodes, maps them to domain keys
 * and strips the wrapping from names with RemoveWrapping. A null collection gives an empty list.
 * GetPrimaryKeys maps every node it receives as a primary key, while GetForeignKeys skips nodes
 * that lack a foreign key clause.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;

namespace Parsers.Extensions.PlSql;

internal static class OutOfLineConstraint
{
    internal static List<PrimaryKey> GetPrimaryKeys(this ICollection<PlSqlParser.Out_of_line_constraintContext>? pkDefinitions)
    {
        if (pkDefinitions == null)
            return new List<PrimaryKey>(0);

        List<PrimaryKey> result = new List<PrimaryKey>(pkDefinitions.Count);
        foreach (var item in pkDefinitions)
        {
            // The constraint name is optional, so an unnamed constraint gets a null Name.
            var pkItem = new PrimaryKey
            {
                Name = item.constraint_name()?.GetText()?.RemoveWrapping()
            };

            // Column order follows the order in the constraint's column list.
            foreach (var col in item.column_name())
                pkItem.Columns.Add(col.GetText().RemoveWrapping());

            result.Add(pkItem);
        }

        return result;
    }

    internal static IList<ForeignKey> GetForeignKeys(this ICollection<PlSqlParser.Out_of_line_constraintContext>? fkDefinitions)
    {
        if (fkDefinitions == null)
            return new List<ForeignKey>(0);

        List<ForeignKey> result = new List<ForeignKey>(fkDefinitions.Count);
        foreach (var item in fkDefinitions)
        {
            if (item.foreign_key_clause() is not null)
            {
                var fkItem = new ForeignKey
                {
                    Name = item.constraint_name()?.GetText().RemoveWrapping()
                };

                foreach (var col in item.foreign_key_clause().paren_column_list().column_list().column_name())
                    fkItem.Columns.Add(col.GetText().RemoveWrapping());

                // The referenced table name and schema both come from the REFERENCES clause's
                // table view name, and each is null when that part is absent.
                fkItem.ForeignTable = item.foreign_key_clause()?.references_clause()?
                    .tableview_name()?.GetName();

                fkItem.ForeignTableSchema = item.foreign_key_clause()?.references_clause()?
                    .tableview_name()?.GetSchema();

                // When the REFERENCES clause lists no columns, the empty array leaves
                // ForeignColumns empty.
                foreach (var col in item.foreign_key_clause()?.references_clause()?
                    .paren_column_list()?.column_list()?
                    .column_name() ?? System.Array.Empty<PlSqlParser.Column_nameContext>())
                    fkItem.ForeignColumns.Add(col.GetText().RemoveWrapping());

                result.Add(fkItem);
            }
        }

        return result;
    }
}
