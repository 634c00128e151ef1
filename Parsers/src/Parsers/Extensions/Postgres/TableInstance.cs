
/*
 * Builds a Table from a table reference: the name's table, schema and database parts, each
 * unwrapped and null when absent, form its identifier, and the optional alias colid becomes its
 * alias.
 */
using Parsers.Domain;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class TableInstance
{
    internal static Table GetTable(this Table_instanceContext context)
    {
        var tableName = context.table_name()?.tabName?.GetText().RemoveWrapping();
        var schemaName = context.table_name()?.schema?.GetText().RemoveWrapping();
        var databaseName = context.table_name()?.database?.GetText().RemoveWrapping();
        var tableAlias = context.opt_alias_clause()?.alias_clause()?.colid()?.GetFullText().RemoveWrapping();

        var identifier = new ObjectIdentifier(tableName, schemaName, databaseName);

        return new Table { Identifier = identifier, Alias = tableAlias };
    }
}
