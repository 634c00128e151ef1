/*
 * Maps a DDL clause node to a statement. CREATE TABLE and CREATE TABLE AS SELECT go to their
 * builders, and anything else becomes an UnknownStatement wrapping the node.
 */
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class DdlClause
{
    internal static IStatement GetStatement(this TSqlParser.Ddl_clauseContext context)
    {
        var caseAlt = ContextAlt.Default;

        // create_table is checked first, so if both children were present the plain table form
        // would win.
        if (context.create_table() is not null)
        {
            caseAlt = ContextAlt.CreateTable;
        }
        else if (context.create_table_as() is not null)
        {
            caseAlt = ContextAlt.CreateTableAsSelect;
        }

        return caseAlt switch
        {
            ContextAlt.CreateTable => CreateTable.GetCreateStaticTable(context.create_table())!,
            ContextAlt.CreateTableAsSelect => CreateTableAs.GetCreateTable(context.create_table_as())!,
            _ => new UnknownStatement(context),
        };
    }

    private enum ContextAlt
    {
        Default = 0,
        CreateTable = 1,
        CreateTableAsSelect = 2,
    }
}
