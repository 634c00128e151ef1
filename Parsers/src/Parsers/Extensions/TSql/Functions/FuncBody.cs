/*
 * Dispatches a T-SQL function body to the handler for its return form (scalar, table or select).
 * Each handler yields the return parameter and the body statements.
 */
using System.Collections.Generic;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.TSql.Functions
{
    internal static class FuncBody
    {
        internal static (Parameter Returns, List<IStatement> Sql) GetFunctionData(this TSqlParser.Func_bodyContext context)
        {
            switch (context)
            {
                case TSqlParser.ReturnScalarContext returnScalarContext:
                    return returnScalarContext.func_body_returns_scalar().GetFunctionData();

                case TSqlParser.ReturnTableContext returnTableContext:
                    return returnTableContext.func_body_returns_table().GetFunctionData();

                case TSqlParser.ReturnSelectContext returnSelectContext:
                    return returnSelectContext.func_body_returns_select().GetFunctionData();

                // Any other body form, including a null context, yields (null, null), so callers
                // must handle both parts being null.
                default:
                    return (null, null);
            }
        }
    }
}
