namespace Brivitro.App.Forms.Tools.Tooltips
{
    /// <summary>
    /// Tooltips of the columns grid's own columns.
    /// </summary>
    public static class ColumnTooltips
    {
        public const string Key = "Primary key and unique keys the column is part of.";

        public const string References = "Columns this column references through relationships (foreign keys).";

        public const string DataLink = "Glossary terms linked to the column.";
    }
}
