using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class SelectListElem
{
    /// <summary>
    /// Returns Column
    /// </summary>
    /// <param name="tables">Tables from FROM clause, used to resolve outer references for correlated subqueries</param>
    internal static Column GetColumn(this TSqlParser.Select_list_elemContext context,
        Dictionary<string, Query>? cteData = null,
        List<Table>? tables = null)
    {
        // Unrecognised select-list element kinds yield Column.Empty rather than null, so callers
        // always receive a column.
        return context switch
        {
            TSqlParser.Expression_columnContext c => c.GetColumn(cteData, tables),
            TSqlParser.StarContext c => c.GetColumn(),
            TSqlParser.UdtContext c => c.GetColumn(),
            TSqlParser.Next_value_forContext c => c.next_value().GetColumn(),
            _ => Column.Empty
        };
    }
}
