/*
 * Builds a function model from a CREATE FUNCTION statement, holding its name, schema, full text,
 * position, parameters and the body's statements. The parameter list puts the return type first as
 * an out parameter, followed by the declared arguments. Any unnamed entry is named after its
 * one-based place in that combined list.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.Postgres
{

    internal static class CreateFunctionStmt
    {
        internal static Function GetFunction(this PostgreSQLParser.CreateFunctionStmtContext context)
        {
            Position position = context.GetPosition();

            Function function = new Function
            {
                Name = context.func_name()?.GetName(),
                Schema = context.func_name()?.GetSchema(),
                Body = context.GetFullText(),
                Position = position,

                Parameters = context.GetParameters()
            };

            // Statements come from the function options, and a missing list gives an empty list.
            List<IStatement> statements = context
                .createfunc_opt_list()
                ?.GetStatements()
                ?.ToList() ?? new List<IStatement>(0);

            function.Statements = statements;

            return function;
        }

        private static List<Parameter> GetParameters(this PostgreSQLParser.CreateFunctionStmtContext context)
        {
            List<Parameter> parameters = new List<Parameter>();

            Parameter? returnParam = context.GetReturnParameter();

            List<Parameter> funcParams = context.func_args_with_defaults()?
                .GetParameters()
                ?.ToList() ?? new List<Parameter>(0);

            // add if it isn't null
            parameters.AddIfNotNull(returnParam);

            // add range if it isn't null or empty
            parameters.AddRangeIfNotNull(funcParams);

            // The counter runs over the combined list and still counts named entries. With a
            // return parameter first, an unnamed first argument becomes $2, not $1.
            int idx = 1;

            /* Any empty names will be named $index. This also should update
             * the "out" parameters.
             */
            foreach (Parameter param in parameters)
            {
                if (string.IsNullOrEmpty(param.Name))
                    param.Name = $"${idx}";
                idx++;
            }

            return parameters;
        }

        private static Parameter? GetReturnParameter(this PostgreSQLParser.CreateFunctionStmtContext context)
        {
            PostgreSQLParser.Func_typeContext? returnType = context.func_return()?.func_type();
            // Without a RETURNS clause there is no return parameter, so argument naming starts at
            // $1.
            if (returnType is null)
                return null;

            Parameter returnParam = new Parameter
            {
                Name = Parameter.NameReturn,
                DataType = returnType.GetFullText().RemoveWrapping(),
                Mode = Parameter.ModeOut,
            };

            return returnParam;
        }
    }
}
