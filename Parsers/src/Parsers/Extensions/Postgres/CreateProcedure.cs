/*
 * Builds a Procedure from a PostgreSQL CREATE PROCEDURE parse tree: the identifier and full text
 * first, then parameters from the argument list and statements from the option list, with a log
 * line before parsing and another after.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Logging;

namespace Parsers.Extensions.Postgres
{

    internal static class CreateProcedure
    {

        /// <summary>
        /// Unlike functions, no return parameter is added, and Parameters stays null when no
        /// argument list exists.
        /// </summary>
        internal static Procedure GetProcedure(this PostgreSQLParser.Create_procedureContext context)
        {

            var position = context.GetPosition();

            Procedure procedure = new()
            {
                Identifier = new Domain.ObjectIdentifier(context.func_name().GetName(),
                                                        context.func_name().GetSchema(),
                                                        string.Empty, string.Empty),
                Body = context.GetFullText(),
            };

            // This is logged before parameters and statements are read, so the logged procedure
            // holds only its identifier and body.
            Logger.Info($"Parsing object CREATE PROCEDURE ; {procedure} ; {position}");

            IEnumerable<Parameter>? parameters = context.func_args_with_defaults()?.GetParameters();
            procedure.Parameters = parameters is not null ? parameters.ToList() : null;

            // A missing option list, or a null statement sequence, gives an empty list, so
            // Statements is never null and the Any check below works on it.
            List<IStatement> statements = context
                .createfunc_opt_list()
                ?.GetStatements()
                ?.ToList() ?? new List<IStatement>(0);


            procedure.Statements = statements;

            // An empty step list is logged rather than treated as an error.
            Logger.Info(procedure.Statements.Any() ? $"Successfully parsed object CREATE PROCEDURE {position}" : $"Procedure {procedure} parsed but no steps recovered {position}");

            return procedure;
        }
    }
}
