namespace Brivitro.Model.Enums
{
    /// <summary>
    /// Output formats of a documentation export; stored as the upper-case member name.
    /// </summary>
    public static class DocFormatEnum
    {
        public enum DocFormat
        {
            PDF,
            HTML,
            Excel
        }

        public static string TypeToString(DocFormat docFormat)
        {
            return docFormat.ToString().ToUpperInvariant();
        }
    }
}
