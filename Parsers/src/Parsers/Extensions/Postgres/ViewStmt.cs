/*
 * Collects, in order, the column names declared in a PostgreSQL CREATE VIEW column list. With no
 * list it returns an empty list, never null.
 */
using System.Collections.Generic;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class ViewStmt
{
    internal static List<string> GetDeclaredNames(this ViewstmtContext context)
    {
        var result = new List<string>();

        var columnNameList = context
            .opt_column_list()
            ?.columnlist()
            ?.columnElem();

        if (columnNameList is null)
        {
            return result;
        }

        foreach (var columnContext in columnNameList)
        {
            result.Add(columnContext.GetFullText().RemoveWrapping());
        }

        return result;
    }
}
