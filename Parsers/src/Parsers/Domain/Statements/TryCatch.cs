/*
 * Holds two block statements: an exception handler with its alternatives, and a try/catch with the
 * statements of each part. Both constructors replace a null body with an empty string and null
 * collections with empty ones. Right after construction, those members are therefore never null.
 */
using System;
using System.Collections.Generic;

namespace Parsers.Domain.Statements;

public class ExceptionHandler : IStatement
{
    public Position Position { get; internal set; }
    public string Body { get; init; }
    public IReadOnlyCollection<ExceptionAlternative> Alternatives { get; internal set; }

    public ExceptionHandler(Position position, string body, IReadOnlyCollection<ExceptionAlternative> alternatives)
    {
        Position = position;
        Body = body ?? string.Empty;
        Alternatives = alternatives ?? Array.Empty<ExceptionAlternative>();
    }
}

public class TryCatch : IStatement
{
    public Position Position { get; internal init; }
    public string Body { get; internal init; }
    public List<IStatement> TryStatements { get; internal init; }
    public List<IStatement> CatchStatements { get; internal init; }

    internal TryCatch(Position position, string body, List<IStatement> tryStatements, List<IStatement> catchStatements)
    {
        Position = position;
        Body = body ?? string.Empty;
        TryStatements = tryStatements ?? new List<IStatement>(0);
        CatchStatements = catchStatements ?? new List<IStatement>(0);
    }
}
