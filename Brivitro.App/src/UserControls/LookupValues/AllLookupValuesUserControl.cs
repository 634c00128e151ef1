/*
 * Shows every lookup value in one grid grouped at a single level. The constructor hooks the
 * inherited GridView and ToolTipController to LookupsHelper routines once, for drawing, row
 * styling, sorting, display text, expand state and tooltips, so they stay active for the life of
 * the control. The only logic kept here is selection handling. It removes group rows from the
 * selection after each change, and uses a flag so that its own unselect calls do not re-enter it.
 */
using System;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Lookups;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Configuration;
using Brivitro.App.History.Services;

namespace Brivitro.App.UserControls.LookupValues {
    public class AllLookupValuesUserControl : LookupValuesUserControl {
        protected override bool ShowZeroInBadge => true;

        /// <summary>
        /// Set while LookupValuesGridView_SelectionChanged is adjusting the selection. UnselectRow
        /// and EndSelection can raise SelectionChanged again, and this flag makes those nested
        /// calls return at once instead of recursing.
        /// </summary>
        private bool customSelectionInProgress;

        protected override string GridNameForExcelExport => "All Lookup values";

        public AllLookupValuesUserControl(IObjectsDeletingManager objectsDeletingManager,
                                          IPortalOpener openInWebOpenObject,
                                          IHistoryService historyService)
            : base(objectsDeletingManager, openInWebOpenObject, historyService) {
            // One grouping level: the grid treats the first sorted column as the group column, so
            // rows sit under one header for each value of that column.
            GridView.GroupCount = 1;
            // In the group caption, {1} is the group value text and {2} is the summary text. The
            // column caption ({0}) is left out, so each header shows the image followed by the
            // value.
            GridView.GroupFormat = "[#image]{1} {2}";

            // These handlers only forward the grid and the event args to LookupsHelper. The
            // cell-draw and tooltip handlers also pass the inherited
            // lookupValuesDataSourceController.
            GridView.CustomDrawGroupRow += LookupValuesGridView_CustomDrawGroupRow;
            GridView.RowStyle += LookupValuesGridView_RowStyle;
            // Expanding and collapsing use one handler, which passes on the group row handle
            // whichever way the state changed.
            GridView.GroupRowExpanded += LookupValuesGridView_GroupRowExpandChanged;
            GridView.GroupRowCollapsed += LookupValuesGridView_GroupRowExpandChanged;
            GridView.CustomColumnSort += LookupValuesGridView_CustomColumnSort;
            GridView.CustomColumnDisplayText += LookupValuesGridView_CustomColumnDisplayText;
            GridView.SelectionChanged += LookupValuesGridView_SelectionChanged;
            GridView.CustomDrawCell += LookupValuesGridView_CustomDrawCell;

            // Tooltips come from the inherited ToolTipController and are resolved by LookupsHelper
            // against the map-to column.
            ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
        }

        private void LookupValuesGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            LookupsHelper.LookupValuesGridViewCustomDrawCell(sender as GridView, lookupValuesDataSourceController, e);
        }

        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
            LookupsHelper.GetTooltipForMapToColumn(GridView, lookupValuesDataSourceController, e);
        }

        private void LookupValuesGridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) {
            LookupsHelper.LookupValuesGridViewCustomDrawGroupRow(GridView, e);
            // Runs after the helper's own group-row drawing, so the highlight for
            // idxForHighlighting is applied last.
            UserControlHelpers.HighlightGroupRow(idxForHighlighting, GridView, e);
        }

        private void LookupValuesGridView_RowStyle(object sender, RowStyleEventArgs e) {
            LookupsHelper.LookupValuesGridViewRowStyle(GridView, e);
        }

        private void LookupValuesGridView_GroupRowExpandChanged(object sender, RowEventArgs e) {
            LookupsHelper.LookupValuesGridViewGroupRowExpandedChanged(GridView, e.RowHandle);
        }

        private void LookupValuesGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            LookupsHelper.LookupValuesGridViewCustomColumnSort(e);
        }

        private void LookupValuesGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            LookupsHelper.LookupValuesGridViewCustomColumnDisplayText(e);
        }

        private void LookupValuesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            // Re-entry guard: the unselect calls below raise this event again.
            if (customSelectionInProgress) {
                return;
            }
            customSelectionInProgress = true;

            GridView gridView = sender as GridView;
            // Add means a single row joined the selection. If that row is a group row, it is
            // dropped at once, so only data rows stay selected.
            if (e.Action == CollectionChangeAction.Add) {
                // if new row was added and it's group row - unselect it
                if (gridView.IsGroupRow(e.ControllerRow)) {
                    gridView.UnselectRow(e.ControllerRow);
                }
            }
            // Refresh means the selection changed in bulk, so every selected handle is checked.
            // BeginSelection and EndSelection batch the unselects into one update. The handles are
            // copied first because unselecting changes the selection being walked.
            if (e.Action == CollectionChangeAction.Refresh) {
                if (gridView.SelectedRowsCount > 0) {
                    gridView.BeginSelection();
                    List<int> rowHandles = gridView.GetSelectedRows().ToList();
                    foreach (int rowHandle in rowHandles) {
                        if (gridView.IsGroupRow(rowHandle)) {
                            gridView.UnselectRow(rowHandle);
                        }
                    }

                    gridView.EndSelection();
                }
            }
            // Cleared only after all unselects and EndSelection have run, so the events they raise
            // are ignored.
            customSelectionInProgress = false;
        }
    }
}
