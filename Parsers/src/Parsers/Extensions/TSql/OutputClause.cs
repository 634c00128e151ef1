/*
 * Turns an optional OUTPUT clause into an Output, returning null when the clause or its list is
 * absent. Each list item becomes a column built against the DML's own table, and the list is then
 * given the FROM tables. The INTO target becomes either a table variable or a named table, each
 * with optional target columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime.Tree;
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class OutputClause
{
    internal static Output? GetOutput(this TSqlParser.Output_clauseContext? ctx,
        Table sourceTable,
        ICollection<Table> fromTables)
    {
        var outputColumns = ctx?.output_dml_list_elem();
        if (outputColumns == null)
        {
            return null;
        }

        var returnColumns = new List<Column>(outputColumns.Length);
        foreach (var columnCtx in outputColumns)
        {
            var column = columnCtx.GetColumn(sourceTable);
            var alias = columnCtx.as_column_alias()?.column_alias()?.GetFullText();
            // Non-reference columns such as expressions take the alias as their name, while
            // references keep the referenced column's name.
            if (!column.IsReference && alias != null)
            {
                column.Name = alias;
            }
            returnColumns.Add(column);
        }
        returnColumns.AssignTables(fromTables);

        // save to the TableVariable table type
        if (ctx.LOCAL_ID() != null)
        {
            var variableName = ctx.LOCAL_ID().GetText();
            // A table variable is named by the variable text alone, with null schema and database.
            // Without target columns it gets an empty list rather than null.
            var tableVariable = new Table(variableName, null, null, null);
            var tableVariableColumns = ctx.target_columns?.GetColumns(tableVariable).ToList()
                ?? new List<Column>();
            return new Output(returnColumns, tableVariable, tableVariableColumns);
        }

        // save to the regular table
        var tableName = ctx.table_name()?.table?.GetText().RemoveWrapping() ?? string.Empty;
        // Missing name parts become empty strings here, unlike the table variable, whose schema
        // and database are null.
        var schema = ctx.table_name()?.schema?.GetText().RemoveWrapping() ?? string.Empty;
        var database = ctx.table_name()?.database?.GetText().RemoveWrapping() ?? string.Empty;
        var targetTable = new Table(tableName, schema, database, null);

        var columns = ctx.column_name_list();
        if (columns != null)
        {
            // The table's own column list is filled only when the clause lists columns.
            targetTable.Columns = columns.GetColumns(targetTable).ToList();
        }

        if (ctx.target_columns == null)
        {
            return new Output(returnColumns, targetTable);
        }

        var outputTargetColumns = ctx.target_columns.GetColumns(targetTable).ToList();
        return new Output(returnColumns, targetTable, outputTargetColumns);
    }

    private static Column GetColumn(this TSqlParser.Output_dml_list_elemContext ctx, Table sourceTable)
    {
        // Expression items keep their alias, or an empty string when none is written.
        if (ctx.expression() != null)
        {
            var column = ctx.expression().GetColumn(sourceTable);
            column.Alias = ctx.as_column_alias()?.column_alias()?.GetFullText() ?? string.Empty;
            return column;
        }

        var tableName = ctx.asterisk().table_name()?.table?.GetText()
                        ?? ctx.asterisk().INSERTED()?.GetText()
                        ?? ctx.asterisk().DELETED()?.GetText()
                        ?? string.Empty;
        var schema = ctx.asterisk().table_name()?.schema?.GetText() ?? string.Empty;
        var database = ctx.asterisk().table_name()?.database?.GetText() ?? string.Empty;
        // A star over INSERTED or DELETED, matched case-insensitively, is bound to the DML's own
        // table with the pseudo-table name kept as its object identifier. For example, inserted.*
        // gives a star on the target table marked inserted.
        if (tableName.Equals("INSERTED", StringComparison.CurrentCultureIgnoreCase)
            || tableName.Equals("DELETED", StringComparison.CurrentCultureIgnoreCase))
        {
            var star = Column.NewStar(sourceTable, ctx.as_column_alias()?.column_alias()?.GetFullText() ?? string.Empty);
            star.Source.ObjectIdentifier = tableName;
            return star;
        }
        // Any other star refers to the named table by its name parts as written.
        return Column.NewStar(tableName, ctx.as_column_alias()?.column_alias()?.GetFullText() ?? string.Empty, schema, database);
    }
}
