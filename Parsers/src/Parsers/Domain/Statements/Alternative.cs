using System.Collections.Generic;
using System.Linq;

namespace Parsers.Domain.Statements;

/// <summary>
/// One branch of a conditional: its condition text (empty or null for ELSE) and its statements.
/// </summary>
public class Alternative
{
    public string Condition { get; }
    public IReadOnlyCollection<IStatement> Statements { get; }

    internal Alternative(string Condition, IEnumerable<IStatement> Block)
    {
        this.Condition = Condition;
        Statements = Block?.ToList() ?? new List<IStatement>(0);
    }

    public override string ToString() => $"ALTERNATIVE {Condition}";
}
