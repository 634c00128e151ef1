using System.Collections.Generic;
using System.Linq;

namespace Parsers.Domain.Statements;

/// <summary>
/// One handler of an exception section: the exception names it catches and its statements.
/// </summary>
public class ExceptionAlternative
{
    public IReadOnlyCollection<string> ExceptionNames { get; }
    public IReadOnlyCollection<IStatement> Statements { get; }

    internal ExceptionAlternative(IEnumerable<string> exceptionNames, IEnumerable<IStatement> statements)
    {
        ExceptionNames = exceptionNames?.ToList() ?? new List<string>(0);
        Statements = statements?.ToList() ?? new List<IStatement>(0);
    }

    public override string ToString() => $"WHEN {string.Join(" OR ", ExceptionNames)}";
}
