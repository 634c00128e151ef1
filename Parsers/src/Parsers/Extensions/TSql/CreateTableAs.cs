/*
 * Converts a CREATE TABLE ... AS SELECT parse node into a CreateTable statement whose content is
 * the parsed query rather than a column list. Table, schema and database names are unwrapped and
 * default to empty strings, and a null node returns null.
 */
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class CreateTableAs
{
    internal static Domain.Statements.CreateTable? GetCreateTable(this TSqlParser.Create_table_asContext context)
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

        // The WITH part of the standalone select is handed to the select parser together with the
        // select itself.
        var withExp = context.select_statement_standalone()
                            ?.with_expression();

        // The as-cast gives null when the select parses to something other than a Query, and the
        // CreateTable is still built with that null query.
        var statement = context
                       .select_statement_standalone()
                      ?.select_statement()
                      ?.GetStatement(withExp) as Query;

        return new Domain.Statements.CreateTable(
            context.GetPosition(),
            context.GetFullText(),
            tableName,
            statement,
            withNoData: false,
            tableSchema,
            tableDatabase
        );
    }
}
