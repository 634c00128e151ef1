/*
 * Builds an insert statement from a parsed Postgres INSERT by collecting its position, full text,
 * CTE data, target table, listed columns and RETURNING output, then passing them all to the insert
 * body handler. A null context returns null.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres;

internal static class InsertStmt
{
    internal static IStatement GetInsert(this PostgreSQLParser.InsertstmtContext context)
    {
        if (context is null)
        {
            return null;
        }

        var pos = context.GetPosition();
        var fullText = context.GetFullText();
        var cteData = context.opt_with_clause()?.with_clause()?.GetCteData();
        // The target table is built before the column list and RETURNING clause, since both bind
        // their columns to it.
        var targetTable = GetInsertTargetTable(context);
        // Stays null when no column list is written, as opposed to an empty list.
        var definedColumns = context.insert_column_list()?.insert_column_item()
            ?.GetDefinedColumns(targetTable).ToList();

        var output = context.returning_clause()?.GetReturn(targetTable);

        return context.insert_rest().GetInsertData(targetTable, definedColumns, cteData, output, pos, fullText);
    }

    private static Table GetInsertTargetTable(this PostgreSQLParser.InsertstmtContext ctx)
    {
        var target = ctx?.insert_target();
        string name = target?.qualified_name()?.GetTableName();
        string schema = target?.qualified_name()?.GetTableSchema();
        // The alias is read from the colid beside the qualified name.
        string alias = target?.colid()?.GetText()?.RemoveWrapping();

        return Table.New(name, alias, schema, null, null);
    }
}
