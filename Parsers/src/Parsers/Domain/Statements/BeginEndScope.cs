/*
 * Groups the statements nested between BEGIN and END with the block's position and text. The
 * Statements list is stored as given, not copied, and code in the assembly can replace it.
 */
using System.Collections.Generic;

namespace Parsers.Domain.Statements
{
    public class BeginEndScope : IStatement
    {
        public Position Position { get; internal init; }
        public string Body { get; internal init; }
        public List<IStatement> Statements { get; internal set; }

        internal BeginEndScope(Position position, string body, List<IStatement> statements)
        {
            Position = position;
            Body = body;
            Statements = statements;
        }

        public override string ToString()
        {
            return $"BEGIN END ; {Position}";
        }
    }
}
