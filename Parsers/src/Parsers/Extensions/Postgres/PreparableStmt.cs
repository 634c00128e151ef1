/*
 * Reports the RETURNING columns of a preparable INSERT or UPDATE by building the full statement
 * and reading its output columns. It returns false with null columns for null input or any other
 * statement kind.
 */
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using static PostgreSQLParser;
using System.Collections.Generic;

namespace Parsers.Extensions.Postgres;

public static class PreparableStmt
{
    internal static bool TryGetReturningColumns(this PreparablestmtContext? context, out IList<Column>? returnColumns)
    {
        returnColumns = null;
        if (context is null)
            return false;

        // INSERT is tried before UPDATE, and the first match wins.
        if (context.insertstmt()?.GetInsert() is InsertInto insert)
        {
            returnColumns = insert.Output!.Columns;
            return true;
        }

        if (context.updatestmt()?.GetUpdate() is Update update)
        {
            returnColumns = update.Output!.Columns;
            return true;
        }

        return false;
    }
}
