/*
 * Converts a PostgreSQL VALUES clause into InsertedValues with one column list per row. Each row's
 * columns are passed to AssignTables with the merge source's table references.
 */
using System;
using System.Collections.Generic;
using Parsers.Domain;
using static PostgreSQLParser;

namespace Parsers.Extensions.Postgres;

internal static class ValuesClause
{
    internal static InsertedValues<Column> GetValues(this Values_clauseContext context, Source mergeSource)
    {
        // A null clause yields an empty InsertedValues instead of null.
        if (context is null)
        {
            return new InsertedValues<Column>();
        }

        var exprList = context.expr_list() ?? Array.Empty<Expr_listContext>();
        var docs = new List<List<Column>>(exprList.Length);

        foreach (var el in exprList)
        {
            var exprCols = el.a_expr()?.GetColumns() ?? new List<Column>(0);
            exprCols.AssignTables(mergeSource?.TableRefs);
            docs.AddIfNotNull(exprCols);
        }

        return new InsertedValues<Column>(docs);
    }
}
