using DevExpress.XtraGrid.Views.Grid;
using System.Linq;

namespace Brivitro.App.Extensions
{
    public static class GridViewExtensions
    {
        /// <summary>
        /// The handles of the rows the user chose to delete: the selected data rows in ascending
        /// order (group rows and the new-item row are never deleted), so callers can delete from
        /// the last one without shifting the others. With <paramref name="skipEmptyRows"/> the
        /// rows that hold no object are left out as well.
        /// </summary>
        public static int[] GetDeletedRows(this GridView gridView, bool skipEmptyRows)
        {
            return gridView.GetSelectedRows()
                .Where(handle => gridView.IsDataRow(handle) && !gridView.IsNewItemRow(handle))
                .Where(handle => !skipEmptyRows || gridView.GetRow(handle) != null)
                .OrderBy(handle => handle)
                .ToArray();
        }
    }
}
