/*
 * Turns a DECLARE node into a statement. Only the table-variable form is modelled, as a
 * DeclareTable holding a variable Table and its columns; other declarations become
 * UnknownStatement. A node without a declare part returns null.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class Declare
{
    internal static IStatement GetStatement(this TSqlParser.DeclareContext? ctx)
    {
        if (ctx?.declare_statement() is null)
        {
            return null!;
        }

        if (ctx.declare_statement() is TSqlParser.DeclareTableContext declareTable)
        {
            return declareTable.GetStatement();
        }

        return new UnknownStatement(ctx);
    }

    private static DeclareTable GetStatement(this TSqlParser.DeclareTableContext? ctx)
    {
        if (ctx is null)
        {
            return null!;
        }

        // The variable name keeps its LOCAL_ID text as is, without unwrapping, and is empty when
        // absent.
        var tableName = ctx.LOCAL_ID()
                          ?.GetText()
                    ?? string.Empty;
        // Column definitions gathered by GetEveryChild under the table type definition become the
        // columns; with no definition the list is empty.
        var columns = ctx.table_type_definition()
                        ?.GetEveryChild<TSqlParser.Column_definitionContext>()
                        ?.GetTableColumns()
                        ?.ToList()
                  ?? [];

        var variable = Table.NewVariable(tableName, string.Empty);
        variable.Columns = columns;

        return new(variable, ctx.GetPosition(), ctx.GetFullText());
    }

    /// <summary>
    /// Lazily maps each definition to a column; a null list yields nothing.
    /// </summary>
    private static IEnumerable<Column> GetTableColumns(this IList<TSqlParser.Column_definitionContext>? ctx)
    {
        foreach (var columnContext in ctx ?? [])
        {
            yield return columnContext.GetColumn()!;
        }
    }
}
