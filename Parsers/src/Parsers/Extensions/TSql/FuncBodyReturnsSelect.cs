/*
 * For a function body that returns a select, produces only an output return parameter of data type
 * Table and no statements; a null context gives a pair of nulls.
 */
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class FuncBodyReturnsSelect
{
    internal static (Parameter Parameter, List<IStatement> Statements) GetFunctionData(this TSqlParser.Func_body_returns_selectContext context)
    {
        if (context == null)
        {
            return (null, null);
        }

        return (new Parameter() { Name = Parameter.NameReturn, DataType = "Table", Mode = Parameter.ModeOut }, null);
    }
}
