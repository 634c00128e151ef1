/*
 * Converts a function-call parse node into a Call statement. A call with a routine name keeps its
 * schema or package qualifiers and turns its arguments into parameters. A standard function gets
 * only a name, taken from the column built by GetColumn, and no argument array. A node with
 * neither form yields null.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class FunctionStatement
{
    /// <summary>
    /// Get statement of procedure of function call
    /// </summary>
    internal static Call? GetProcOrFuncCall(this PlSqlParser.Function_callContext? callCtx)
    {
        if (callCtx is null)
        {
            return null;
        }

        // The routine name is checked first, so it wins when both forms are present.
        return callCtx.routine_name() is not null
            ? ProcessCustomFunction(callCtx)
            : callCtx.standard_function() is not null
                ? ProcessStandardFunction(callCtx)
                : null;
    }

    private static Call ProcessCustomFunction(PlSqlParser.Function_callContext ctx)
    {
        var identifier = ProcessRoutineName(ctx.routine_name());
        var functionArguments = ProcessFunctionArguments(ctx.function_argument());
        var position = ctx.GetPosition();
        var body = ctx.GetFullText();
        return new Call(identifier, functionArguments.ToArray(), position, body);
    }

    private static Call ProcessStandardFunction(PlSqlParser.Function_callContext ctx)
    {
        var identifier = new ObjectIdentifier(name: ctx.GetColumn().Name);
        var position = ctx.GetPosition();
        var body = ctx.GetFullText();
        return new Call(identifier, null, position, body);
    }

    private static ObjectIdentifier ProcessRoutineName(PlSqlParser.Routine_nameContext ctx)
    {
        var linkName = ctx.link_name?.GetFullText();
        var name = ctx.name.GetFullText().RemoveWrapping();
        // With schema_or_package set, that single qualifier is used as the schema. Otherwise the
        // schema part becomes the host schema and the package part becomes the database.
        if (ctx.schema_or_package is not null)
        {
            var schema = ctx.schema_or_package.GetFullText().RemoveWrapping();
            return new ObjectIdentifier(name, schema, linkName: linkName);
        }

        var hostSchema = ctx.schema.GetFullText().RemoveWrapping();
        var database = ctx.package.GetFullText().RemoveWrapping();
        return new ObjectIdentifier(name, database, hostSchema, linkName);
    }

    private static IEnumerable<Parameter> ProcessFunctionArguments(PlSqlParser.Function_argumentContext ctx)
    {
        // Select is lazy, so the arguments are read only when ProcessCustomFunction calls ToArray.
        return ctx.argument().Select(argumentCtx =>
        {
            var name = argumentCtx.identifier()?.GetFullText().RemoveWrapping();
            var value = argumentCtx.expression().GetFullText().RemoveWrapping();

            // Arguments that carry an identifier become named parameters; the others keep only
            // their value.
            return name is null ? Parameter.ValueOnly(value) : Parameter.WithName(name, value);
        });
    }
}
