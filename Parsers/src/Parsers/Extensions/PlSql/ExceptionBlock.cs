/*
 * Builds an ExceptionHandler from an EXCEPTION block. Each handler becomes an ExceptionAlternative
 * holding its exception names and its parsed statements. A null block still yields a handler,
 * whose position, text and alternatives are all null.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.PlSql;

internal static class ExceptionBlock
{
    internal static ExceptionHandler GetExceptionHandler(this PlSqlParser.Exception_blockContext? context)
    {
        var position = context?.GetPosition();
        var formattedText = context?.GetFullText();
        var alternatives = context?.exception_handler()?.GetAlternatives();

        return new ExceptionHandler(position, formattedText, alternatives);
    }

    private static IReadOnlyCollection<ExceptionAlternative>? GetAlternatives(this PlSqlParser.Exception_handlerContext[]? contexts)
        => contexts?.Select(static c => c.GetExceptionAlternative()).ToArray();

    private static ExceptionAlternative GetExceptionAlternative(this PlSqlParser.Exception_handlerContext context)
    {
        // A name that cannot be read becomes an empty string, so each listed exception keeps a
        // slot.
        var exceptionNames = context._exception_name?.Select(static c => c.GetName() ?? string.Empty).ToArray()
                             ?? [];

        var statements = context.seq_of_statements()?.statement()?.GetStatements()?.ToArray()
                         ?? [];

        return new ExceptionAlternative(exceptionNames, statements);
    }
}
