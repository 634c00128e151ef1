using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;

namespace Brivitro.App.Tools.Helpers
{
    /// <summary>
    /// Rules shared by the grids for drawing and sorting their columns.
    /// </summary>
    public static class GridColumnsHelper
    {
        /// <summary>
        /// A column the user cannot edit is drawn grayed out.
        /// </summary>
        public static bool ShouldColumnBeGrayOut(this GridColumn column)
        {
            return column != null && (column.ReadOnly || !column.OptionsColumn.AllowEdit);
        }

        /// <summary>
        /// Sorts an integer custom field by number; empty and non-numeric values come first.
        /// </summary>
        public static void SortIntegerCF(CustomColumnSortEventArgs e)
        {
            long? value1 = long.TryParse(e.Value1?.ToString(), out long parsed1) ? parsed1 : null;
            long? value2 = long.TryParse(e.Value2?.ToString(), out long parsed2) ? parsed2 : null;
            e.Result = Nullable.Compare(value1, value2);
            e.Handled = true;
        }
    }
}
