/*
 * Converts a CREATE TABLE parse node with explicit column definitions into a CreateTable
 * statement. Table, schema and database names are unwrapped and default to empty strings. Each
 * column entry comes from either a plain column definition or a column set definition, and all
 * collected columns are then tied to one Table built from those three names. A null node returns
 * null.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class CreateTable
{
    internal static Domain.Statements.CreateTable? GetCreateStaticTable(this TSqlParser.Create_tableContext context)
    {
        if (context is null)
        {
            return null;
        }

        var tableName = context.table_name()
                              ?.table
                              ?.GetText()
                              ?.RemoveWrapping()
                        ?? string.Empty;

        var tableSchema = context.table_name()
                                 ?.schema
                                 ?.GetText()
                                 ?.RemoveWrapping()
                          ?? string.Empty;

        var tableDatabase = context.table_name()
                                   ?.database
                                   ?.GetText()
                                   ?.RemoveWrapping()
                            ?? string.Empty;

        // With no column list this is an empty array, so the loop is skipped and the statement
        // carries no columns.
        var columnContexts = context.column_def_table_constraints()
                                   ?.column_def_table_constraint() ?? [];

        var columns = new List<Column>(columnContexts.Length);

        foreach (var columnContext in columnContexts)
        {
            // A plain column definition wins; the column set form is tried only when that yields
            // null, and entries with neither are dropped.
            var column = columnContext.column_definition()
                                     ?.GetColumn()
                         ?? columnContext.column_set_definition()
                                        ?.GetColumn();

            columns.AddIfNotNull(column);
        }

        columns.AssignTables(new Table(tableName, tableSchema, tableDatabase, null));

        return new Domain.Statements.CreateTable(
            context.GetPosition(),
            context.GetFullText(),
            tableName,
            columns,
            withNoData: false,
            tableSchema,
            tableDatabase
        );
    }
}
