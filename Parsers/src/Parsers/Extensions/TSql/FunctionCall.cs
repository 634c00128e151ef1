/*
 * Converts a parsed function call into a Column by dispatching on the concrete call context to the
 * aggregate-windowed, built-in or scalar function handlers, passing the source table, CTE data and
 * tables through unchanged.
 */
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class FunctionCall
{
    internal static Column GetColumn(this TSqlParser.Function_callContext context,
                                     Table sourceTable = null,
                                     Dictionary<string, Query> cteData = null,
                                     List<Table> tables = null)
    {
        // Any other kind of call becomes a function column with an empty name whose expression is
        // the call's full text.
        return context switch
        {
            TSqlParser.Aggregate_windowedContext windowed     => windowed.GetColumn(sourceTable, cteData, tables),
            TSqlParser.Built_in_funcContext builtInFunc       => builtInFunc.GetColumn(sourceTable, cteData, tables),
            TSqlParser.Scalar_funcContext scalarFunc => scalarFunc.GetColumn(sourceTable, cteData, tables),
            _                                         => Column.NewFunction(string.Empty, context.GetFullText(), context.GetPosition())
        };
    }
}
