/*
 * Converts a MySQL CALL statement into a Call domain object. The procedure name and optional
 * qualifier are read from the full identifier. Each argument expression becomes a Parameter named
 * by its unwrapped text.
 */
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.MySql
{
    internal static class CallStatement
    {
        internal static Call GetCall(this MySqlParser.CallStatementContext context)
        {
            if (context is null) return null;

            // The dedicated name part is preferred, otherwise the first uid is used. A one-part
            // name such as p1 therefore gives spName p1.
            var spName = context.fullId()?.name?.GetText()?.RemoveWrapping()
                         ?? context.fullId()?.uid()?.FirstOrDefault()?.GetText()?.RemoveWrapping();

            // With more than one uid, the first one is taken as the schema; a single-part name has
            // no schema.
            var db = context.fullId()?.uid()?.Length > 1?
                context.fullId()?.uid()?.FirstOrDefault()?.GetText()?.RemoveWrapping()
                    : null;

            ObjectIdentifier identifier = new(spName, database: null, schema: db);

            // A call written without arguments gets an empty parameter array rather than null.
            if (context.expressions()?.expression() is {} expressions)
                return new Call(identifier, expressions.GetParameters(), context.GetPosition(), context.GetFullText());

            return new Call(identifier, [], context.GetPosition(), context.GetFullText());
        }

        /// <summary>
        /// Parameters keep the argument order. Each one is named by the argument's text and never
        /// by its evaluated value.
        /// </summary>
        private static Parameter[] GetParameters(this MySqlParser.ExpressionContext[] contexts)
        {
            Parameter[] parameters = new Parameter[contexts.Length];
            for (var i = 0; i < contexts.Length; i++)
            {
                var argName = contexts[i].GetText().RemoveWrapping();
                parameters[i] = new Parameter(){Name = argName};
            }

            return parameters;
        }
    }
}
