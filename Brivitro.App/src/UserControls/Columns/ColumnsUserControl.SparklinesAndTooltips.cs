/*
 * Drives the profiling visuals, context buttons and tooltips of the columns grid. Profile data in
 * profiledColumns is matched to each ColumnRow by column id. Two helpers use that match: one
 * decides whether a row-distribution column has anything to show, and the other copies each
 * profile's sparkline text onto its row. The custom-draw handler paints row-distribution and
 * top-values sparklines inside cells. All tooltips go through one shared controller, which is
 * reset to plain settings and then set to an HTML foreign-key tip, a lookup tip or a
 * row-statistics flyout, depending on the hovered column; selection changes refresh the profiling
 * and lookup-preview buttons.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.EventArgsDef;
using Brivitro.App.DataProfiling.DataProfilingUserControls;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.Helpers.Controls;
using Brivitro.App.Helpers.CustomFields;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Shared.Enums;
using Brivitro.Tracking;

#endregion

namespace Brivitro.App.UserControls.Columns
{
    public partial class ColumnsUserControl : BasePanelChildWithGridWithLinkedTerms, IWebShareableObjectControl, IWebShareableTabControl
    {
        #region Data profiling - Sparkline

        /// <summary>
        /// Returns false when there are no profiles or no columns. Otherwise returns true as soon
        /// as one listed column has a profile with a positive RowCount and at least one positive
        /// distinct, non-distinct, null or empty count.
        /// </summary>
        private bool ShouldShowRowDistributionValuesColumn()
        {
            if (profiledColumns.IsNullOrEmpty() || TableColumns.IsNullOrEmpty())
            {
                return false;
            }

            // Profiles are keyed by ColumnId, and a column with several profiles keeps only the
            // first one in profiledColumns, so duplicate ids cannot make ToDictionary throw.
            var profilesFromColumns = profiledColumns?.Where(x => TableColumns.Select(y => y.Id).Contains(x.ColumnId))
                .GroupBy(x => x.ColumnId).ToDictionary(x => x.Key, x => x.First());

            foreach (var columnRow in TableColumns ?? new BindingList<ColumnRow>())
            {
                var profiledColumn = profilesFromColumns.GetValueOrDefault(columnRow.Id);
                // Example: a profile with RowCount 10 and all four value counts at 0 does not
                // count, while RowCount 10 with ValuesNullRowCount 10 returns true.
                if (profiledColumn is not null && profiledColumn.RowCount > 0 &&
                    (profiledColumn.ValuesDistinctRowCount > 0 || profiledColumn.ValuesNondistinctRowCount > 0 ||
                     profiledColumn.ValuesNullRowCount > 0 || profiledColumn.ValuesEmptyRowCount > 0))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies each matched profile's TextForSparkLine onto its ColumnRow using the same
        /// first-profile-per-column rule as above; rows with no profile keep whatever text they
        /// already had.
        /// </summary>
        private void FillSparklineRowDistributionText()
        {
            if (profiledColumns.IsNullOrEmpty() || TableColumns.IsNullOrEmpty())
            {
                return;
            }

            var profilesFromColumns = profiledColumns?.Where(x => TableColumns.Select(y => y.Id).Contains(x.ColumnId))
                .GroupBy(x => x.ColumnId).ToDictionary(x => x.Key, x => x.First());

            foreach (var columnRow in TableColumns)
            {
                var profiledColumn = profilesFromColumns.GetValueOrDefault(columnRow.Id);
                if (profiledColumn is not null)
                {
                    columnRow.SparklineRowDistributionText = profiledColumn.TextForSparkLine;
                }
            }
        }

        #endregion

        #region Save to Project Columns

        /// <summary>
        /// Stored procedures are skipped; for other object types the grid layout is saved under a
        /// view name built from this control, the grid view and the object type.
        /// </summary>
        public void SaveColumns()
        {
            if (ObjectType != SharedObjectTypeEnum.ObjectType.StoredProcedures)
            {
                UserViewData.SaveColumns(UserViewData.GetViewName(this, GridView, ObjectType), GridView);
            }
        }

        #endregion

        #region Table Columns

        /// <summary>
        /// The selected handles are read when this is called, but each handle is turned into a row
        /// only when the result is enumerated; handles whose row is not a ColumnRow, such as group
        /// rows, are dropped.
        /// </summary>
        public IEnumerable<ColumnRow> GetSelectedColumnRows()
        {
            return tableColumnsGridView.GetSelectedRows()
                .Select(x => tableColumnsGridView.GetRow(x) as ColumnRow).Where(x => x is not null);
        }

        #region Table Columns - Grid View Events

        /// <summary>
        /// Runs for every painted cell in two phases. First it styles the background:
        /// empty-progress cells, the non-editable colour on the fixed metadata columns of the
        /// table-columns grid for non-report-like objects, and row highlighting. Then, only for the
        /// two sparkline columns, it sets the text colour from the profile and draws the sparkline
        /// through DataProfilingUtils.
        /// </summary>
        private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            int? offset = null;
            Brivitro.App.Forms.Tools.ProgressPainter.SetEmptyProgressCellsBackground(e, ProgressType, ShowProgress);
            var bulkCopyControl = sender as BulkCopyGridUserControl;

            if (sender.Equals(tableColumnsGridView) && !SharedObjectTypeEnum.IsReportLikeObject(ObjectType))
            {
                // Only this branch passes 0 to HighlightRowCellStyle; every other grid or object
                // type passes null.
                offset = 0;

                if (e.Column == ordinalPositionTableColumnsGridColumn || e.Column == nameTableColumnsGridColumn ||
                    e.Column == dataTypeTableColumnsGridColumn || e.Column == keyTableColumnsGridColumn ||
                    e.Column == referencesTableColumnsGridColumn || e.Column == nullableTableColumnsGridColumn ||
                    e.Column == identityTableColumnsGridColumn || e.Column == defaultComputedTableColumnsGridColumn ||
                    e.Column == lookupNameGridColumn || e.Column == lookupValuesGridColumn ||
                    e.Column == createdByGridColumn || e.Column == createdGridColumn ||
                    e.Column == lastUpdatedByGridColumn || e.Column == lastUpdatedGridColumn ||
                    e.Column == sourceDescriptionGridColumn || e.Column == aiDescriptionTableColumnsGridColumn)
                {
                    // Because && binds tighter than ||, both halves require a
                    // BulkCopyGridUserControl sender. For any other sender bulkCopyControl is null
                    // and this colour is not applied.
                    if (bulkCopyControl is not null && !bulkCopyControl.IsFocusedView ||
                        bulkCopyControl is not null && !bulkCopyControl.GetSelectedRows().Contains(e.RowHandle))
                    {
                        e.Appearance.BackColor = SkinsManager.CurrentSkin.GridNonEditableColumnsBackColor;
                    }
                }
                Brivitro.App.Forms.Tools.ProgressPainter.SetEmptyDescriptionCellsBackground(e, ProgressType, ShowProgress);
            }

            UserControlHelpers.HighlightRowCellStyle(offset, sender, e);
            if (ShowHints)
            {
                // Invoke runs the reset synchronously on the grid control's thread, and nothing
                // happens if GridControl is null. It returns the shared controller to a plain
                // default tooltip, undoing the HTML template, images and type that
                // GetColumnFKToolTip sets.
                GridControl?.Invoke((Action)(() =>
                {
                    rowDistributionSparkLineToolTipController.HtmlTemplate.Styles = string.Empty;
                    rowDistributionSparkLineToolTipController.HtmlTemplate.Template = string.Empty;
                    rowDistributionSparkLineToolTipController.AllowHtmlText = false;
                    rowDistributionSparkLineToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.Default;
                    rowDistributionSparkLineToolTipController.HtmlImages = null;
                }));
            }
            
            int rowHandle = e.RowHandle;
            var columnRow = tableColumnsGridView.GetRow(rowHandle) as ColumnRow;
            // These names are compared with the grid column's Name string, and SetRowStatsTooltip
            // uses the same literal, so renaming the designer columns would stop sparkline drawing
            // and the row-stats flyout.
            string sparklineRowDistributionColumnName = "sparklineRowDistributionColumn";
            string sparklineTopValuesColumnName = "sparklineTopValuesColumn";

            if (e.Column.Name != sparklineRowDistributionColumnName && e.Column.Name != sparklineTopValuesColumnName)
            {
                return;
            }

            // Takes the first profile whose ColumnId equals the row's Id, the same choice the
            // helpers above make.
            var profiledColumn = profiledColumns.Where(columnProfiledDataObject =>
                columnRow?.Id == columnProfiledDataObject.ColumnId).FirstOrDefault();

            // A cell with no profile returns here with its default text colour. A profile whose
            // sparkline text is exactly "100% NULL" gets black text, and every other profile gets
            // white.
            if (profiledColumn is null)
            {
                return;
            }
            else if (profiledColumn.TextForSparkLine == "100% NULL")
            {
                e.Appearance.ForeColor = Color.Black;
            }
            else
            {
                e.Appearance.ForeColor = Color.White;
            }

            if (e.Column.Name == sparklineRowDistributionColumnName)
            {
                DataProfilingUtils.ShowRowDistributionSparklines(e.Cache, e.Bounds, profiledColumn);
                return;
            }
            else if (e.Column.Name == sparklineTopValuesColumnName)
            {
                // Top-values sparklines are drawn only for ValuesListMode "T" or "R". Any other
                // mode, an empty top-values list or no qualifying values leaves the cell with only
                // its background.
                if (profiledColumn.ValuesListMode == "T" || profiledColumn.ValuesListMode == "R")
                {
                    if (!listOfDataProfilingTopValues.IsNullOrEmpty())
                    {
                        int topValuesCount = 20;
                        // Keeps entries of ColumnValueType "C" for this column with a positive
                        // RowCount, takes the first 20 in list order and draws their row counts.
                        // Example: with 25 qualifying entries only the first 20 counts are drawn,
                        // and zero-count entries are removed before Take so they never use up one
                        // of the 20 slots.
                        var sourceList = listOfDataProfilingTopValues?
                            .Where(colValueDO =>
                                colValueDO.ColumnValueType == "C" && colValueDO.ColumnId == profiledColumn.ColumnId)
                            .Where(colValueDO => colValueDO.RowCount > 0)
                            .Take(topValuesCount)
                            .Select(colValueDO => colValueDO.RowCount)
                            .ToList();

                        if (sourceList.IsNullOrEmpty())
                        {
                            return;
                        }

                        DataProfilingUtils.DrawValuesSparklines(sourceList, e.Cache, e.Bounds, 0);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        ///     Handler for popup menu showing
        /// </summary>
        private void tableColumnsGridView_PopupMenuShowing(object sender,
            DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            CommonFunctionsPanels.ManageOptionsInHeaderPopup(e, true);
            // The hit info is stored in a field, so it is still available after this handler
            // returns while the menu is open.
            clickHitInfo = e.HitInfo;
            Grids.ShowPopupMenu(columnsPopupMenu, e, false);
        }

        /// <summary>
        ///     Handler for changing column selection to refresh buttons
        /// </summary>
        private void TableColumnsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Passes true, so the lookup-preview visibility update carries showOnboarding set; the
            // parameter defaults to false.
            RefreshColumnsButtons(true);
        }

        #endregion

        #region Table Columns - Refresh

        /// <summary>
        /// With any selection count other than one, the lookup-preview and profiling buttons are
        /// hidden. With one row, profiling buttons show only when the parent allows profiling the
        /// current object, the column itself can be profiled and profiling is not disabled; the
        /// main control's profile button also needs a non-floating document. Lookup preview needs a
        /// LookupId and a non-floating document.
        /// </summary>
        public void RefreshColumnsButtons(bool showOnboarding = false)
        {
            if (tableColumnsGridView.SelectedRowsCount != 1)
            {
                MainControl.SetPreviewLookupButtonVisibility(new DoubleBoolEventArgs(false, showOnboarding));
                HideProfilingButtons();
                return;
            }

            int[] rows = tableColumnsGridView.GetSelectedRows();
            var columnRow = tableColumnsGridView.GetRow(rows.First()) as ColumnRow;

            if (!ColumnsParentControl.CurrentObjectCanBeProfiled || !DataProfilingUtils.ObjectCanBeProfiled(columnRow) ||
                dataProfilingManagerService.DataProfilingIsDisabled)
            {
                HideProfilingButtons();
            }
            else
            {
                MainControl.SetProfileColumnButtonVisibility(new BoolEventArgs(!ParentDocument.IsFloating));
                profileColumnBarButtonItem.Visibility = BarItemVisibility.Always;
                previewProfilingBarButtonItem.Visibility = BarItemVisibility.Always;
            }

            MainControl.SetPreviewLookupButtonVisibility(
                new DoubleBoolEventArgs(columnRow.LookupId.HasValue && !ParentDocument.IsFloating, showOnboarding));
        }

        /// <summary>
        /// Hides profiling in both places it appears: the main control's button and the two local
        /// bar items.
        /// </summary>
        private void HideProfilingButtons()
        {
            MainControl.SetProfileColumnButtonVisibility(new BoolEventArgs(false));
            profileColumnBarButtonItem.Visibility = BarItemVisibility.Never;
            previewProfilingBarButtonItem.Visibility = BarItemVisibility.Never;
        }

        #endregion

        private void RowDistributionSparkLineToolTipController_GetActiveObjectInfo(object sender,
            DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Suggested-description tooltips are set first. SetTableColumnsTooltip may then
            // replace e.Info for specific columns, so its result takes precedence.
            BasePanelControlHelpers.SetSuggestedDescriptionTooltips(GridView, e, ShowHints);
            SetTableColumnsTooltip(e);
        }

        private void SetTableColumnsTooltip(DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridHitInfo hitInfo = GridView?.CalcHitInfo(e.ControlMousePosition);

            // Info produced by the earlier handler becomes a super tip, and the controller is
            // reset to a flyout with no HTML, so foreign-key HTML from a previous hover is not
            // reused.
            if (e.Info is not null)
            {
                e.Info.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                rowDistributionSparkLineToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.Flyout;
                rowDistributionSparkLineToolTipController.HtmlTemplate.Styles = string.Empty;
                rowDistributionSparkLineToolTipController.HtmlTemplate.Template = string.Empty;
            }

            // Headers, group rows and empty areas have no column or a negative row handle, so they
            // get no custom tooltip.
            if (hitInfo?.Column is null || hitInfo.RowHandle < 0)
            {
                return;
            }

            // If no foreign-key tip can be built, control falls through; the lookup and row-stats
            // checks do not match this column, so e.Info stays as set above.
            if (ReferenceEquals(hitInfo.Column, referencesTableColumnsGridColumn))
            {
                var foreignKeyToolTipControlInfo = GetColumnFKToolTip(hitInfo);

                if (foreignKeyToolTipControlInfo is not null)
                {
                    e.Info = foreignKeyToolTipControlInfo;
                    return;
                }
            }

            if (hitInfo.Column == lookupNameGridColumn)
            {
                e.Info = ToolTips.GetToolTipControlInfo(GridView, hitInfo, SharedObjectTypeEnum.ObjectType.Lookup);
                return;
            }

            SetRowStatsTooltip(e, hitInfo);
        }

        /// <summary>
        /// Returns null when the row is not a ColumnRow with a TableId, when the column has no FK
        /// constraint or its first FK lacks a PkColumnID, when the table has no relations, or when
        /// no template is built. On success it loads template, styles and images into the shared
        /// controller and switches it to HTML mode. The resets in GridView_CustomDrawCell and
        /// SetTableColumnsTooltip later clear those settings.
        /// </summary>
        private DevExpress.Utils.ToolTipControlInfo GetColumnFKToolTip(GridHitInfo hitInfo)
        {
            var rowObject = GridView?.GetRow(hitInfo.RowHandle);
            if (rowObject is not ColumnRow columnRow || columnRow.TableId is not int intTableId)
            {
                return null;
            }

            // Only the first FK entry is checked for a PkColumnID.
            var fks = columnRow.UniqueConstraintsDataContainer.Data.OfType<ColumnUniqueConstraintWithFkData>().Where(x => x.IsFk).ToList();
            if (fks.IsNullOrEmpty() || fks.FirstOrDefault().PkColumnID == null)
            {
                return null;
            }

            BindingList<RelationRow> relations = StaticData.UnitOfWork.Relation
                    .GetDataObjectByTableId(intTableId, ContextShowSchema, CustomFieldsSupport);

            if (relations.IsNullOrEmpty())
            {
                return null;
            }

            IEnumerable<RelationRow> relationRowsOfParentTable =
                relations.Where(x => x.Columns.Any(c => c.ColumnFkId == columnRow.Id));

            if (relationRowsOfParentTable is null)
            {
                return null;
            }

            var images = new ImageCollection();
            var toolTipHtmlTemplate = GetFKToolTipHtmlTemplate(relationRowsOfParentTable, images);
            if (toolTipHtmlTemplate is null)
            {
                return null;
            }

            rowDistributionSparkLineToolTipController.HtmlTemplate.Template = toolTipHtmlTemplate.Template;
            rowDistributionSparkLineToolTipController.HtmlTemplate.Styles = toolTipHtmlTemplate.Styles;

            // The super tip holds one HTML item whose text is a single space; the visible content
            // comes from the controller's HTML template.
            var supertTipForeignKeyItems = new SuperToolTip();
            var toolTipItem = new ToolTipItem { AllowHtmlText = DevExpress.Utils.DefaultBoolean.True, Text = " " };
            supertTipForeignKeyItems.Items.Add(toolTipItem);

            rowDistributionSparkLineToolTipController.AllowHtmlText = true;
            rowDistributionSparkLineToolTipController.ToolTipType = ToolTipType.Html;
            rowDistributionSparkLineToolTipController.HtmlImages = images;

            // Object identifies this tooltip to the controller. Hashing template and styles gives
            // cells with identical foreign-key HTML the same identity.
            return new DevExpress.Utils.ToolTipControlInfo
            {
                AllowHtmlText = DevExpress.Utils.DefaultBoolean.True,
                ToolTipType = DevExpress.Utils.ToolTipType.Html,
                SuperTip = supertTipForeignKeyItems,
                Object = HashCodeHelper.CalculateGeneric(rowDistributionSparkLineToolTipController.HtmlTemplate.Template, rowDistributionSparkLineToolTipController.HtmlTemplate.Styles)
            };
        }

        /// <summary>
        /// Shows a row-statistics flyout only over the row-distribution sparkline column, and only
        /// for rows that have a profile. A new 302x125 RowStatsUserControl is built on each call
        /// and configured for in-grid flyout use; when it reports ShowThisUserControl false, it is
        /// dropped and no tooltip is set.
        /// </summary>
        private void SetRowStatsTooltip(DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e, DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo)
        {
            if (hitInfo?.Column is null || sparklineRowDistributionColumn is null)
            {
                return;
            }

            object rowObject = GridView?.GetRow(hitInfo.RowHandle);
            if (rowObject is not ColumnRow columnRow || columnRow?.Id is null)
            {
                return;
            }

            string ColumnName = "sparklineRowDistributionColumn";
            if (hitInfo.Column.Name != ColumnName)
            {
                return;
            }

            var profiledColumn = profiledColumns.FirstOrDefault(columnProfiledDataObject =>
                columnRow?.Id == columnProfiledDataObject?.ColumnId);

            if (profiledColumn is null)
            {
                return;
            }

            var rowStatsUserControl = new RowStatsUserControl { Width = 302, Height = 125 };
            rowStatsUserControl.ChangeSizeOfControl();
            rowStatsUserControl.DoLeftPaddingManually();

            bool flyoutInGrid = true;
            rowStatsUserControl.SetParameters(profiledColumn, flyoutInGrid);

            rowStatsUserControl.BorderStyle = BorderStyle.FixedSingle;

            if (!rowStatsUserControl.ShowThisUserControl)
            {
                return;
            }

            e.Info = new DevExpress.Utils.ToolTipControlInfo();
            // The identity joins the hit-test kind and the row handle, for example RowCell and 5
            // give "RowCell5". Moving within one row keeps the same flyout, and moving to another
            // row creates a new one.
            e.Info.Object = e.Info.Object = hitInfo.HitTest.ToString() + hitInfo.RowHandle.ToString();
            e.Info.FlyoutControl = rowStatsUserControl;
        }

        #endregion

        private void tableColumnsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The custom-field parse runs before the tab page and the row are marked as modified.
            CustomFieldsParser.ParseDisplayedNameToIdForUserCF(tableColumnsGridView, e);
            // The row whose cell changed is flagged as modified; non-data rows are skipped.
            SetParentTabPageAsModified();
            (tableColumnsGridView.GetRow(e.RowHandle) as ColumnRow)?.SetModified();
        }
    }
}
