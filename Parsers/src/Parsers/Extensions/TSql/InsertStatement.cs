/*
 * Resolves the target table of an INSERT: an empty Table when there is no target object, a table
 * named by the local variable for a table variable, and otherwise the unwrapped name, schema and
 * database.
 */
using Parsers.Domain;

namespace Parsers.Extensions.TSql;

internal static class InsertStatement
{
    internal static Table GetInsertedTable(this TSqlParser.Insert_statementContext context)
    {
        var tableContext = context.ddl_object();

        if (tableContext == null)
        {
            return new Table();
        }

        var isLocal = tableContext.LOCAL_ID() != null;

        if (isLocal)
        {
            return new Table(tableContext.LOCAL_ID().GetText());
        }

        var name = tableContext.full_table_name()?.table?.GetText().RemoveWrapping();
        var schema = tableContext.full_table_name()?.schema?.GetText().RemoveWrapping();
        var database = tableContext.full_table_name()?.database?.GetText().RemoveWrapping();

        return new Table(name, schema, database);
    }
}
