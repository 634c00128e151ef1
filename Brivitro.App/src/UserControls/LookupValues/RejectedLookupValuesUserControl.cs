/*
 * Turns the shared lookup values grid into a view of rejected values only. The constructor filters
 * rows on LookupValueStatus, drops the status column and routes cell drawing and tooltip lookup to
 * LookupsHelper, passing the inherited grid and data source controller. Property overrides give
 * the base class the export title, keep the map-to column visible and turn off grouping.
 */
using Brivitro.App.Configuration;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Enums;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.History.Services;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Forms.Lookups;

namespace Brivitro.App.UserControls.LookupValues
{
    public class RejectedLookupValuesUserControl : LookupValuesUserControl
    {
        protected override string GridNameForExcelExport => "Rejected Lookup values";
        protected override bool HideMapToColumn => false;
        protected override bool GroupDataSource => false;

        /// <summary>
        /// Always Rejected, so reading .Value in the constructor cannot fail.
        /// </summary>
        public override LookupValueStatusEnum.LookupValueStatus? FilteredLookupValueStatus => LookupValueStatusEnum.LookupValueStatus.Rejected;

        public RejectedLookupValuesUserControl(IObjectsDeletingManager objectsDeletingManager, IPortalOpener openInWebOpenObject, IHistoryService historyService)
            : base(objectsDeletingManager, openInWebOpenObject, historyService)
        {
            // filtering by values with status
            GridView.ActiveFilter.NonColumnFilterCriteria = new BinaryOperator("LookupValueStatus", FilteredLookupValueStatus.Value, BinaryOperatorType.Equal);
            // Every remaining row shares the Rejected status, so the column would repeat one
            // value.
            GridView.Columns.Remove(GridView.Columns["ValueStatus"]);
            GridView.CustomDrawCell += LookupValuesGridView_CustomDrawCell;
            ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
        }

        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Supplies tooltips for the map-to column, which stays visible because HideMapToColumn
            // is false.
            LookupsHelper.GetTooltipForMapToColumn(GridView, lookupValuesDataSourceController, e);
        }

        private void LookupValuesGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            LookupsHelper.LookupValuesGridViewCustomDrawCell(sender as GridView, lookupValuesDataSourceController, e);
        }
    }
}
