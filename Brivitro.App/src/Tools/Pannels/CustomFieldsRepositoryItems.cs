using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;

namespace Brivitro.App.Tools.Pannels
{
    /// <summary>
    /// Helpers for the in-place editors of custom field cells.
    /// </summary>
    public static class CustomFieldsRepositoryItems
    {
        /// <summary>
        /// Ends in-place editing in the grid or tree list that hosts the editor
        /// <paramref name="sender"/>, so the chosen value is written to the row.
        /// </summary>
        public static void CloseEditor(object sender)
        {
            Control parent = (sender as BaseEdit)?.Parent;
            if (parent is GridControl gridControl)
            {
                (gridControl.FocusedView as ColumnView)?.CloseEditor();
            }
            else if (parent is TreeList treeList)
            {
                treeList.PostEditor();
                treeList.CloseEditor();
            }
        }
    }
}
