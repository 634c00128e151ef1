namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// Placement of a sticky note's text; stored as an upper-case code. No caller names a
    /// member, so none is declared.
    /// </summary>
    public static class PostItTextPositionEnum
    {
        public enum PostItTextPosition
        {
        }

        public static string TypeToString(PostItTextPosition? textPosition)
        {
            return textPosition.HasValue ? textPosition.Value.ToString().ToUpperInvariant() : null;
        }
    }
}
