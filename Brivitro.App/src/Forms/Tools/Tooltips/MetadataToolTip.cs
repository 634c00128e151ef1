using DevExpress.XtraGrid.Columns;

namespace Brivitro.App.Forms.Tools.Tooltips
{
    /// <summary>
    /// Tooltips of the grid columns that show when and by whom an element was first imported and
    /// last updated, keyed by the metadata field's name.
    /// </summary>
    public static class MetadataToolTip
    {
        public static string GetToolTip(string field)
        {
            return field switch
            {
                "first_imported" => "Date and time the element was first imported or added to the repository.",
                "first_imported_by" => "User who first imported or added the element.",
                "last_updated" => "Date and time the element was last updated in the repository.",
                "last_updated_by" => "User who last updated the element.",
                _ => null
            };
        }

        /// <summary>
        /// Sets the column's tooltip to the text of the given metadata field; an unknown field leaves
        /// the tooltip as it is.
        /// </summary>
        public static void SetColumnToolTip(GridColumn column, string field)
        {
            string toolTip = GetToolTip(field);
            if (toolTip != null)
            {
                column.ToolTip = toolTip;
            }
        }
    }
}
