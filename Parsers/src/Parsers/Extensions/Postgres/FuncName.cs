/*
 * Builds an ObjectIdentifier from a parsed function name by reading name, schema and database
 * parts separately, each unwrapped and defaulting to an empty string. A null context gives a null
 * identifier rather than an empty one.
 */
using Parsers.Domain;

namespace Parsers.Extensions.Postgres;

internal static class FuncName
{
    internal static ObjectIdentifier GetObjectIdentifier(this PostgreSQLParser.Func_nameContext context)
    {
        if (context is null)
        {
            return null;
        }

        return new(GetName(context), GetSchema(context), GetDatabase(context), string.Empty);
    }

    /// <summary>
    /// Prefers the object_name form and falls back to type_function_name when it is absent, then to
    /// an empty string.
    /// </summary>
    internal static string GetName(this PostgreSQLParser.Func_nameContext context)
        => context?.object_name()?.objName.GetText()?.RemoveWrapping()
            ?? context?.type_function_name()?.GetText()?.RemoveWrapping()
            ?? string.Empty;

    internal static string GetSchema(this PostgreSQLParser.Func_nameContext context)
        => context?.object_name()?.schema?.GetText()?.RemoveWrapping() ?? string.Empty;

    internal static string GetDatabase(this PostgreSQLParser.Func_nameContext context)
        => context?.object_name()?.database?.GetText()?.RemoveWrapping() ?? string.Empty;
}
