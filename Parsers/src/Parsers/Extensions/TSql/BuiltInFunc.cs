/*
 * Converts a built-in function call into a function Column whose sources are its argument columns.
 * The function name is the text of the node's first child after RemoveWrapping. Arguments come
 * from the private GetSourceColumns iterator, so they are built when the sources are enumerated.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql
{
    internal static class BuiltInFunc
    {
        internal static Column GetColumn(this TSqlParser.Built_in_funcContext context, Table? sourceTable, Dictionary<string, Query>? cteData = null, List<Table>? tables = null)
        {
            TSqlParser.Built_in_functionsContext builtInFuncCtx = context?.built_in_functions();
            if (builtInFuncCtx is not null)
            {
                return Column.NewFunction(
                    string.Empty,
                    string.Empty,
                    null,
                    builtInFuncCtx.GetSourceColumns(sourceTable, cteData, tables),
                    builtInFuncCtx.GetChild(0)?.GetText()?.RemoveWrapping()
                    );
            }

            return Column.Empty;
        }

        private static IEnumerable<Column> GetSourceColumns(this TSqlParser.Built_in_functionsContext context, Table? sourceTable, Dictionary<string, Query>? cteData = null, List<Table>? tables = null)
        {
            if (context == null)
            {
                yield break;
            }

            // An expression list wins over the single-expression array, and if both are null this
            // loop yields nothing. A * argument is yielded after the expressions as a star column
            // on sourceTable.
            var expressionList = context.expression_list()?.expression() ?? context.expression() ?? Array.Empty<TSqlParser.ExpressionContext>();
            foreach (TSqlParser.ExpressionContext expr in expressionList)
            {
                // Argument expressions are resolved with a null source table; only the star column
                // receives sourceTable.
                yield return Expression.GetColumn(expr, null, cteData, tables);
            }

            if (context.STAR() is not null)
            {
                yield return Column.NewStar(sourceTable);
            }
        }
    }
}
