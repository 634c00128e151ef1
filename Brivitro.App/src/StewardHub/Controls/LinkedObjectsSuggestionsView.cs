/*
 * A base grid control lists linking suggestions, each with a check column for picking which
 * suggestions to act on. Derived controls must supply GridView, SelectionCounter and DataType.
 * OnLoad hooks the context menu, the grid events and the check column. Values for the check column
 * are read from and written to each suggestion's IsSelected through the unbound-data handler.
 * Every path that changes the selection ends in SetSelectionCounterLabel, which rewrites the
 * counter text and raises ColumnsSelectionChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Classes;
using Brivitro.App.Forms.Helpers;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Helpers;
using Brivitro.App.Tools.UI;
using static Brivitro.App.Tools.UI.Grids;
using Brivitro.App.UserControls.Base;
using Brivitro.App.UserControls.ConnectorsControls;
using Brivitro.App.UserControls.Lookups;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.StewardHub.Interfaces;
using Brivitro.Resources;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Controls
{
    public class LinkedObjectsSuggestionsView : BaseUserControl
    {
        /// <summary>
        /// Editor for rows that cannot be selected, so the cell shows the approved or rejected icon
        /// supplied by the unbound-data handler instead of a checkbox.
        /// </summary>
        protected readonly RepositoryItemPictureEdit emptyRepositoryItem = new RepositoryItemPictureEdit();

        private readonly RepositoryItemCheckEdit
            linkToObjectRepositoryItemCheckEdit = new RepositoryItemCheckEdit();

        private DXMenuItem selectItem;
        private DXMenuItem unselectItem;
        private DXPopupMenu popupMenu;

        /// <summary>
        /// Field name given to the check column in OnLoad; the values for this field come from
        /// ColumnsGridView_CustomUnboundColumnData.
        /// </summary>
        private string IsSelectedField => "IsSelectedField";

        /// <summary>
        /// The base getters throw, and OnLoad uses all three outside design mode, so a derived
        /// control that does not override them fails on load.
        /// </summary>
        public virtual GridView GridView => throw new MustBeOverriddenException();

        protected virtual LabelControl SelectionCounter => throw new MustBeOverriddenException();
        protected virtual SharedObjectTypeEnum.ObjectType DataType => throw new MustBeOverriddenException();

        [Browsable(true)]
        public event ImportLookupValuesUserControl.ColumnsSelectionChangedHandler ColumnsSelectionChanged;

        /// <summary>
        /// Null until a list of suggestions is bound, so the properties below yield null, or false
        /// for EverythingProcessed.
        /// </summary>
        protected IEnumerable<IObjectForLinkingSuggestion> ObjectsSuggestions =>
            GridView.DataSource as IEnumerable<IObjectForLinkingSuggestion>;

        /// <summary>
        /// An empty bound list counts as processed, because All returns true for no items.
        /// </summary>
        public bool EverythingProcessed =>
            ObjectsSuggestions != null &&
            ObjectsSuggestions.All(x => !x.CanBeSelected);

        public IEnumerable<IObjectForLinkingSuggestion> SelectedObjects =>
            ObjectsSuggestions?.Where(x => x.IsSelected);

        public IEnumerable<int> SelectedObjectsIds => SelectedObjects?.Select(x => x.Id);

        public IEnumerable<int> SelectedSuggestionsIds => SelectedObjects?.Select(x => x.SuggestionId);

        /// <summary>
        /// Looks the column up by its renamed field, so this only works after OnLoad has run.
        /// </summary>
        private bool SelectionAllowed => GridView.Columns[IsSelectedField].Visible;

        public LinkedObjectsSuggestionsView() : base()
        {
        }

        /// <summary>
        /// Hooked to GridControl.MouseClick: a right click with at least one highlighted row opens
        /// the check/uncheck menu at the cursor.
        /// </summary>
        private void ShowPopupMenuOnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && SelectionAllowed)
            {
                if (sender is GridControl gridControl &&
                    gridControl.MainView is GridView gridView && gridView.SelectedRowsCount > 0
                   )
                {
                    popupMenu.ShowPopup(gridControl, e.Location);
                }
            }
        }

        /// <summary>
        /// Sets the check state of highlighted rows that can still be selected, leaving approved or
        /// rejected rows alone. For example, with three rows highlighted and one of them not
        /// selectable, two rows change. Unlike the other handlers, errors here go to the general
        /// exception handling.
        /// </summary>
        private void CheckRowsSelection(bool select)
        {
            try
            {
                var selectedObjects = GridView.GetSelectedRows()
                    .Select(x => GridView.GetRow(x))
                    .OfType<IObjectForLinkingSuggestion>()
                    .Where(x => x.CanBeSelected)
                    .ToArray();

                foreach (var selectedObject in selectedObjects)
                {
                    selectedObject.IsSelected = select;
                }

                GridView.RefreshData();
                SetSelectionCounterLabel();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer the abstract members cannot be used, so nothing is wired.
            if (DesignMode)
            {
                return;
            }

            selectItem = new DXMenuItem("Check selected rows", (s, a) => { CheckRowsSelection(true); });
            unselectItem = new DXMenuItem("Uncheck selected rows", (s, b) => { CheckRowsSelection(false); });

            popupMenu = new DXPopupMenu(GridView?.GridControl);
            popupMenu.Items.Add(selectItem);
            popupMenu.Items.Add(unselectItem);

            // Attached to the control rather than the view, so the menu can open from a right
            // click anywhere on the grid.
            GridView.GridControl.MouseClick += ShowPopupMenuOnMouseDown;

            // Columns[string] finds columns by field name, so after this rename the column is
            // reached only through IsSelectedField.
            GridView.Columns["IsSelected"].FieldName = IsSelectedField;

            // Registering the editors with the grid control lets GridViewOnCustomRowCellEdit
            // assign them per cell.
            GridView.GridControl.RepositoryItems.AddRange(new RepositoryItem[]
                { emptyRepositoryItem, linkToObjectRepositoryItemCheckEdit });

            // Each toggle is posted at once, so the counter follows every click instead of waiting
            // until the cell loses focus.
            linkToObjectRepositoryItemCheckEdit.CheckedChanged += RepositoryItemCheckEdit_CheckedChanged;

            GridView.CustomUnboundColumnData += ColumnsGridView_CustomUnboundColumnData;
            GridView.ShowingEditor += ColumnsGridView_ShowingEditor;
            GridView.CustomDrawCell +=
                DataLinksGridView_CustomDrawCell;
            GridView.MouseDown += GridViewOnMouseDown;
            GridView.CustomRowCellEdit += GridViewOnCustomRowCellEdit;
            GridView.PopupMenuShowing += GridView_PopupMenuShowing;
            GridView.RefreshData();
        }

        private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            CommonFunctionsPanels.ManageOptionsInHeaderPopup(e, true);
        }

        /// <summary>
        /// Protected so derived controls can attach it to their own tooltip controller; on failure
        /// no tooltip is shown.
        /// </summary>
        protected void TableToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                var hitInfo = GridView.CalcHitInfo(e.ControlMousePosition);
                if (RepositoryItemsWithIcons.ToolTipOnEditorImage(hitInfo))
                {
                    e.Info = ToolTips.GetToolTipControlInfoForImage(GridView, hitInfo, DataType);
                }
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Cancels editing of the check cell on rows that cannot be selected, so their icon cannot
        /// be changed.
        /// </summary>
        private void ColumnsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                if (GridView.FocusedColumn?.FieldName == IsSelectedField &&
                    GridView.GetRow(GridView.FocusedRowHandle) is IObjectForLinkingSuggestion item &&
                    !item.CanBeSelected
                   )
                {
                    e.Cancel = true;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Selectable rows store and return a bool. Other rows return an icon on reads and ignore
        /// writes. For example, an approved, unselectable row shows the green check image, and an
        /// unapproved one shows the delete image.
        /// </summary>
        private void ColumnsGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                if (!(e.Row is IObjectForLinkingSuggestion item))
                {
                    return;
                }

                if (item.CanBeSelected)
                {
                    if (e.IsSetData)
                    {
                        item.IsSelected = (bool)e.Value;
                    }
                    else if (e.IsGetData)
                    {
                        e.Value = item.IsSelected;
                    }
                }
                else if (e.IsGetData)
                {
                    e.Value = item.IsApproved ? Brivitro.Resources.Resources.check_green_16 : Brivitro.Resources.Resources.delete_16;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Shades columns marked for graying, except on highlighted rows of the focused view, which
        /// keep the selection colour.
        /// </summary>
        private void DataLinksGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (e.Column.ShouldColumnBeGrayOut())
                {
                    if (!GridView.IsFocusedView || !GridView.GetSelectedRows().Contains(e.RowHandle))
                    {
                        e.Appearance.BackColor = SkinsManager.CurrentSkin.GridNonEditableColumnsBackColor;
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Opens the checkbox editor on the first click in the check column rather than needing a
        /// second click.
        /// </summary>
        private void GridViewOnMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                Grids.ShowEditorOnClick(sender, e, IsSelectedField);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Wrapping the bind in BeginUpdate/EndUpdate gives one repaint, with column widths fitted
        /// to the new rows. If the grid control is missing, nothing is bound and the counter is not
        /// updated.
        /// </summary>
        public void SetDataSource(IList dataSource)
        {
            if (GridView?.GridControl != null)
            {
                GridView.GridControl.BeginUpdate();
                GridView.GridControl.DataSource = dataSource;
                GridView.BestFitColumns();
                GridView.GridControl.EndUpdate();

                SetSelectionCounterLabel();
            }
        }

        private void RepositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Pushes the new check value through the unbound-data setter before counting;
                // without it the counter would lag one click behind.
                GridView.PostEditor();
                SetSelectionCounterLabel();
            }
            catch
            {
                //ignore - some errors related to edit can occur, but overall user sees grid as it should - no need to go to error handling
            }
        }

        /// <summary>
        /// Clears the flag on every data row the view shows, including rows that cannot be
        /// selected. DataRowCount covers only rows in the view, so rows hidden by a filter keep
        /// their state.
        /// </summary>
        protected void SelectNoneHyperlinkLabelControl_Click(object sender, ItemClickEventArgs e)
        {
            try
            {
                GridView.GridControl.BeginUpdate();

                for (var rowHandle = 0; rowHandle < GridView.DataRowCount; rowHandle++)
                {
                    if (GridView.GetRow(rowHandle) is IObjectForLinkingSuggestion suggestion)
                    {
                        suggestion.IsSelected = false;
                    }
                }

                GridView.GridControl.EndUpdate();
                GridView.RefreshData();
                SetSelectionCounterLabel();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Sets each row's flag to CanBeSelected, so selectable rows become checked and the rest
        /// are cleared. As in Select none, filtered-out rows are not visited.
        /// </summary>
        protected void SelectAllHyperlinkLabelControl_Click(object sender, ItemClickEventArgs e)
        {
            try
            {
                GridView.BeginDataUpdate();
                for (var rowHandle = 0; rowHandle < GridView.DataRowCount; rowHandle++)
                {
                    if (GridView.GetRow(rowHandle) is IObjectForLinkingSuggestion suggestion)
                    {
                        suggestion.IsSelected = suggestion.CanBeSelected;
                    }
                }
                // EndDataUpdate reloads the view, so no separate RefreshData is needed here.
                GridView.EndDataUpdate();
                SetSelectionCounterLabel();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Counts the checked suggestions, or 0 when no list is bound. One selection gives "1 "
        /// plus the singular type name; 0 or 3 gives the menu type name in lower case, e.g. "3 …
        /// selected".
        /// </summary>
        private void SetSelectionCounterLabel()
        {
            int x = ObjectsSuggestions?.Count(y => y.IsSelected) ?? 0;
            SelectionCounter.Text = x == 1 ?
                "1 " + SharedObjectTypeEnum.TypeToStringForSingleLower(DataType) + " selected" :
                    $"{x} {SharedObjectTypeEnum.TypeToStringForMenu(DataType)?.ToLower()} selected";

            // Listeners are notified after every selection change and can re-read SelectedObjects
            // or SelectedSuggestionsIds.
            ColumnsSelectionChanged?.Invoke();
        }

        /// <summary>
        /// Public so callers that change suggestion states outside the grid can redraw the grid and
        /// update the counter.
        /// </summary>
        public void RefreshGrid()
        {
            GridView.RefreshData();
            SetSelectionCounterLabel();
        }

        private void GridViewOnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
                if (!(GridView.GetRow(e.RowHandle) is IObjectForLinkingSuggestion item))
                {
                    return;
                }
                // Only the check column varies by row: selectable rows get a checkbox, others the
                // image editor that shows their status icon.
                if (e.Column.FieldName == IsSelectedField)
                {
                    e.RepositoryItem = !item.CanBeSelected ?
                        emptyRepositoryItem : linkToObjectRepositoryItemCheckEdit;
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
