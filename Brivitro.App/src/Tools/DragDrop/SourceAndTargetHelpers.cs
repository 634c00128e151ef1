/*
 * Resolves a drop on a grid into the row under the cursor, cast to the caller's type, and the
 * DBTreeNode dragged from a tree list. When the view, the tree node or a usable row is missing, it
 * sets e.Effect to None and returns. On success it leaves e.Effect for the caller to set.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using Brivitro.App.MenuTree;

namespace Brivitro.App.Tools.DragDrop
{
    internal static class SourceAndTargetHelpers
    {
        public static void RetrieveTargetFromGridAndDraggedFromTree<Target>(object sender, DragEventArgs e, out Target target, out DBTreeNode dragged)
            where Target : class
        {
            GridControl grid = sender as GridControl;
            var point = grid.PointToClient(new System.Drawing.Point(e.X, e.Y));
            var view = grid.DefaultView;
            // Both outputs start as null so that each early return hands back defined values.
            target = null;
            dragged = null;
            if (view == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            TreeListNode source = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            if (source == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // dragged is filled before the row check, so a drop outside a row returns with dragged
            // set and target null.
            dragged = source.TreeList.GetDataRecordByNode(source) as DBTreeNode;
            var hitInfo = view.CalcHitInfo(point) as GridHitInfo;
            // The auto-filter row is refused even though the cursor is inside a row.
            if (!hitInfo.InRow || hitInfo.RowHandle == GridControl.AutoFilterRowHandle)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // The as cast gives null when the row object is not a Target, and e.Effect is not
            // reset in that case.
            target = view.GetRow(hitInfo.RowHandle) as Target;   
        }
    }
}
