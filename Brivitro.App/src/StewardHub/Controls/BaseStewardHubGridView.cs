/*
 * Adds shared mouse, tooltip and drawing helpers for a bulk-copy grid to the steward hub option
 * view. All three helpers read the grid from the BulkCopyGridUserControl property and hit-test or
 * inspect it for the current row and column. One shows an image tooltip for hyperlink editors. One
 * opens check, button and token editors on the first left click, and one paints non-editable
 * columns gray. Each helper swallows any exception, so a failure leaves default grid behaviour.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brivitro.App.Forms.Helpers;
using Brivitro.App.Tools.Helpers;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls;
using Brivitro.App.UserControls.Base;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.App.StewardHub.Controls
{
    public class BaseStewardHubGridView : OptionViews.BaseStewardHubOptionView
    {
        private const string IS_SELECTED_COLUMN_FIELD_NAME = "IsSelected";
    
        /// <summary>
        /// The helpers below read the grid only through this getter, so it must return the grid
        /// whose events are routed to them.
        /// </summary>
        public virtual BulkCopyGridUserControl BulkCopyGridUserControl { get; } 

        protected void GetActiveObjectInfo(ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                // Hit-tests the grid at the mouse position to find the cell under the cursor.
                var hitInfo = BulkCopyGridUserControl.CalcHitInfo(e.ControlMousePosition);

                if (HyperLinksRepositoryItems.ToolTipOnEditorImage(hitInfo, out NodeData nodeData))
                {
                    // The tooltip key joins column name and row handle, for example "Name_3", so
                    // each cell gets its own tooltip; a missing column gives a key such as "_3".
                    e.Info = App.Forms.Tools.Tooltips.ToolTips.GetToolTipControlInfoForImage(nodeData, $"{ hitInfo?.Column?.Name }_{ hitInfo?.RowHandle }");
                }
            }
            catch { }
        }

        protected void BulkCopyGridUserControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Ctrl-clicks and non-left buttons are left to the grid's default handling.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control
                        || e.Button != MouseButtons.Left)
                {
                    return;
                }

                var gridView = sender as BulkCopyGridUserControl;
                if (gridView == null)
                    return;

                var hitInfo = gridView.CalcHitInfo(e.Location);

                if (!hitInfo.InRowCell)
                    return;

                var repositoryItem = hitInfo.Column.RealColumnEdit;
                // Goes on only for check, button or token editors, excluding the Jira label
                // hyperlink editor, or for any column whose field name starts with "IsSelected",
                // whatever its editor.
                if(!(
                    (!(repositoryItem is RepositoryItemJiraLabelHyperLinkEdit)
                        && (repositoryItem is RepositoryItemCheckEdit
                            || repositoryItem is RepositoryItemButtonEdit
                            || repositoryItem is RepositoryItemTokenEdit))
                    || hitInfo.Column.FieldName.StartsWith(IS_SELECTED_COLUMN_FIELD_NAME)))
                {
                    return;
                }

                // Focuses the clicked cell first so that ShowEditor opens the editor on that cell
                // and not on the previously focused one.
                gridView.FocusedRowHandle = hitInfo.RowHandle;
                gridView.FocusedColumn = hitInfo.Column;

                gridView.ShowEditor();
                if (gridView.ActiveEditor is CheckEdit checkEdit)
                {
                    // Toggling right after opening the editor lets a single click change the
                    // checkbox.
                    checkEdit.Toggle();
                }
                else if (gridView.ActiveEditor is ButtonEdit buttonEdit)
                {
                    var objectInfo = buttonEdit.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo;
                    if (objectInfo == null)
                    { 
                        return;
                    }

                    // Only a click that lands on one of the editor's buttons triggers it; a click
                    // elsewhere in the editor just leaves it open.
                    if (objectInfo.HotInfo.HitTest == DevExpress.XtraEditors.ViewInfo.EditHitTest.Button)
                    {
                        var buttonInfo = objectInfo.HotInfo.HitObject as DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs;
                        if (buttonInfo != null)
                        {
                            buttonEdit.PerformClick(buttonInfo.Button);
                        }
                    }
                }
                else
                {
                    // Token and other editors stay open without marking the event handled, so the
                    // grid still processes the click.
                    return;
                }

                // Marks the click handled so the grid does not process it again after the editor
                // acted on it.
                if (e is DevExpress.Utils.DXMouseEventArgs dxMouseEventArgs)
                    dxMouseEventArgs.Handled = true;
            }
            catch (Exception)
            {}
        }

        protected void GrayCell(RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (GridColumnsHelper.ShouldColumnBeGrayOut(e.Column))
                {
                    // Rows selected in the focused view keep their selection colour, and the
                    // filter row is never grayed.
                    if (!(BulkCopyGridUserControl.IsFocusedView && BulkCopyGridUserControl.GetSelectedRows().Contains(e.RowHandle)))
                    {
                        if (!BulkCopyGridUserControl.IsFilterRow(e.RowHandle))
                            e.Appearance.BackColor = SkinsManager.CurrentSkin.GridNonEditableColumnsBackColor;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
