/*
 * Builds a Domain.Procedure from a CREATE PROCEDURE parse node. The name and schema become its
 * identifier, followed by its parameters, full text and the statements of its SQL clauses. A blank
 * name logs a warning and yields null.
 */
using System.Linq;
using Parsers.Domain;
using Parsers.Logging;

namespace Parsers.Extensions.TSql;

internal static class CreateOrAlterProcedure
{
    internal static Domain.Procedure? GetProcedure(this TSqlParser.Create_or_alter_procedureContext ctx)
    {
        // ctx itself is dereferenced without a null check, so callers must pass a node; a name
        // that unwraps to empty text also counts as missing.
        var procedureName = ctx.procName?.procedure?.GetText()
                              .RemoveWrapping();

        if (string.IsNullOrEmpty(procedureName))
        {
            Logger.Warn("Cannot retrieve data from CREATE PROCEDURE!");

            return null;
        }

        var schemaName = ctx.procName?.schema?.GetText()
                           ?.RemoveWrapping();

        var result = new Domain.Procedure
                     {
                         Identifier = new(procedureName, schemaName, string.Empty, string.Empty)
                     };

        Logger.Info($"Parsing object CREATE PROCEDURE ; {result} ; {ctx.GetPosition()}");

        var parameters = ctx.procedure_param()
                            .GetParameters()
                            .ToArray();

        result.Parameters.AddRangeIfNotNull(parameters);

        result.Body = ctx.GetFullText();
        var sqlClauses = ctx.sql_clauses();

        result.Statements = sqlClauses.GetStatements();

        return result;
    }
}
