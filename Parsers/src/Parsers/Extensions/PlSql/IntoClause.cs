/*
 * Builds the targets of SELECT ... INTO for a query. Each INTO value becomes a Table: a variable
 * name becomes a variable with its name, schema and db parts; a general element becomes a table
 * identified through GetIdentifier; anything else becomes a variable named by its cleaned text.
 * The resulting SelectInto reuses the query's own position and body.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class IntoClause
{
    internal static SelectInto? GetSelectInto(this PlSqlParser.Into_clauseContext? context, Query query)
    {
        if (context is null)
        {
            return null;
        }

        return new SelectInto(intoCollection: context.into_clause_value().GetTables().ToList(), query, query.Position,
            query.Body);
    }

    internal static IEnumerable<Table> GetTables(this PlSqlParser.Into_clause_valueContext[] contexts)
    {
        // Each INTO value adds exactly one table, so the output keeps the input's count and order.
        var tables = new List<Table>(contexts.Length);
        foreach (var ctx in contexts)
        {
            // if it is a variable
            if (ctx.var_name() is not null)
            {
                var variableName = ctx.var_name().name?.GetText()?.RemoveWrapping() ?? string.Empty;
                var variableSchema = ctx.var_name().schema?.GetText()?.RemoveWrapping() ?? string.Empty;
                var variableDatabase = ctx.var_name().db?.GetText()?.RemoveWrapping() ?? string.Empty;
                var table = Table.NewVariable(name: variableName, schema: variableSchema, db: variableDatabase);
                tables.Add(table);
                continue;
            }

            // if it is a table name
            if (ctx.general_element() is not null)
            {
                var table = Table.New(identifier: ctx.general_element().GetIdentifier());
                tables.Add(table);
                continue;
            }

            // Any other form is kept as a variable named by its full text after RemoveWrapping and
            // RemoveColons, with an empty schema.
            var tableName = ctx.GetFullText().RemoveWrapping().RemoveColons();
            var generatedTable = Table.NewVariable(name: tableName, schema: string.Empty);
            tables.Add(generatedTable);
        }

        return tables;
    }
}
