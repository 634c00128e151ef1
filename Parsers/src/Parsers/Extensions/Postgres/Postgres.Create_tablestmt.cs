/*
 * Builds a create-table model from a plain CREATE TABLE, taking table and schema from the first
 * qualified name and the columns from its element list. Null input gives null, and the no-data
 * flag is always false.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres
{

    internal static class Create_tablestmt
    {
        internal static Domain.Statements.CreateTable? GetStatement(this PostgreSQLParser.Create_tablestmtContext? context)
        {
            if (context is null)
                return null;

            var qualifiedName = context.qualified_name()?.FirstOrDefault();
            return new Domain.Statements.CreateTable(context.GetPosition(),
                                 context.GetFullText(),
                                 qualifiedName?.GetTableName(),
                                 context.opttableelementlist()
                                    ?.tableelementlist()
                                    ?.GetColumns(),
                                 false, qualifiedName?.GetTableSchema(), string.Empty);
        }
    }
}
