using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.TSql;

internal static class ScalarFunc
{
    /// <summary>
    /// Returns Column
    /// </summary>
    /// <param name="sourceTable">Source table for the query, used to resolve aliases</param>
    /// <param name="tables">Tables from FROM clause, used to resolve outer references for correlated subqueries</param>
    internal static Column GetColumn(this TSqlParser.Scalar_funcContext context,
        Table? sourceTable,
        Dictionary<string, Query>? cteData = null,
        List<Table>? tables = null)
    {
        var funcName = context.scalar_function_name()?.GetText().RemoveWrapping();
        // No argument list yields a function with null inputs, unlike an empty list. An argument
        // that produces null is dropped, so the input count may be lower than the argument count.
        var inputExpressions = context?.expression_list()?.expression();
        if (inputExpressions == null)
        {
            return Column.NewFunction(string.Empty, string.Empty, null, null, funcName);
        }

        // Each argument is resolved with the same source table, CTEs and outer tables, so
        // correlated references inside arguments still resolve.
        var inputs = new List<Column>(inputExpressions.Length);
        foreach (var expression in inputExpressions)
        {
            inputs.AddIfNotNull(expression.GetColumn(sourceTable, cteData, tables));
        }

        return Column.NewFunction(string.Empty, string.Empty, null, inputs, funcName);
    }
}
