namespace Parsers.Domain
{
    /// <summary>
    /// Where a parsed element stands in the script: first and last line, first and last character
    /// index in the whole script, and first and one-past-last column in the line.
    /// </summary>
    public class Position
    {
        public uint LineStart { get; }
        public uint LineEnd { get; }
        public uint IndexStart { get; }
        public uint IndexEnd { get; }
        public uint IndexStartInLine { get; }
        public uint IndexEndInLine { get; }

        public Position(uint lineStart, uint lineEnd, uint indexStart, uint indexEnd, uint indexStartInLine, uint indexEndInLine)
        {
            LineStart = lineStart;
            LineEnd = lineEnd;
            IndexStart = indexStart;
            IndexEnd = indexEnd;
            IndexStartInLine = indexStartInLine;
            IndexEndInLine = indexEndInLine;
        }

        /// <summary>
        /// Prints as "line:column-line:column", e.g. "13:0-15:4".
        /// </summary>
        public override string ToString() => $"{LineStart}:{IndexStartInLine}-{LineEnd}:{IndexEndInLine}";
    }
}
