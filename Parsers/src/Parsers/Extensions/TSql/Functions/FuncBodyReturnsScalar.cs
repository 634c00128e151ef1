/*
 * Extracts a scalar T-SQL function's body as the statements from its SQL clauses, with the RETURN
 * statement appended last as an UnknownStatement. It also returns an output parameter named
 * Parameter.NameReturn that carries the declared return type and length.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;

namespace Parsers.Extensions.TSql.Functions
{
    internal static class FuncBodyReturnsScalar
    {
        internal static (Parameter Returns, List<IStatement> Sql) GetFunctionData(this TSqlParser.Func_body_returns_scalarContext context)
        {
            if (context is null)
            {
                return (null, null);
            }

            var sqlClausesChildren = context
                .GetEveryChildExcept<TSqlParser.Sql_clausesContext, TSqlParser.Sql_clausesContext>()
                .ToArray();

            // The statements are built from the SQL clause children before the RETURN is added,
            // which keeps RETURN at the end of the list.
            var statements = sqlClausesChildren.GetStatements();

            var returnStatement = context.return_statement();
            if (returnStatement is not null)
            {
                // The null-conditional Add means the RETURN is not recorded when GetStatements
                // yields null.
                statements?.Add(new UnknownStatement(
                    position: returnStatement.GetPosition(),
                    body: returnStatement.GetFullText(),
                    type: returnStatement));
            }

            return (context.GetParameter(), statements);
        }

        private static Parameter GetParameter(this TSqlParser.Func_body_returns_scalarContext context)
        {
            if (context is null)
            {
                return null;
            }

            // Without a data type, both type and length are null, but a parameter is still
            // returned.
            var (dataType, length) = context.data_type()?.GetDataType() ?? (null, null);
            return new Parameter
            {
                Name = Parameter.NameReturn,
                DataType = dataType,
                Length = length,
                Mode = Parameter.ModeOut
            };
        }
    }
}
