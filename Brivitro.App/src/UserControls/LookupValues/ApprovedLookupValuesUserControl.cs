/*
 * Shows only lookup values whose status is Approved, as a flat list. The status column is removed
 * because every row would hold the same value. The constructor applies the filter once, after the
 * base constructor has built the grid.
 */
using DevExpress.Data.Filtering;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Lookups;
using Brivitro.App.Classes.Synchronize.Lookups;
using static Brivitro.Model.Enums.LookupValueStatusEnum;
using Brivitro.App.Configuration;
using Brivitro.App.History.Services;

namespace Brivitro.App.UserControls.LookupValues {
    public class ApprovedLookupValuesUserControl : LookupValuesUserControl {
        protected override string GridNameForExcelExport => "Lookup values";
        /// <summary>
        /// Grouping is off because this panel shows a flat list of approved values only.
        /// </summary>
        protected override bool GroupDataSource => false;
        protected override bool ShowZeroInBadge => true;

        /// <summary>
        /// Fixed to Approved, so the constructor can read .Value without a null check.
        /// </summary>
        public override LookupValueStatus? FilteredLookupValueStatus => LookupValueStatus.Approved;

        public ApprovedLookupValuesUserControl(IObjectsDeletingManager objectsDeletingManager,
                                               IPortalOpener openInWebOpenObject,
                                               IHistoryService historyService)
            : base(objectsDeletingManager, openInWebOpenObject, historyService) {
            // Set as a non-column filter on LookupValueRow.LookupValueStatus, so it stays in force
            // when the user sets or clears column filters.
            GridView.ActiveFilter.NonColumnFilterCriteria =
                new BinaryOperator(nameof(LookupValueRow.LookupValueStatus), FilteredLookupValueStatus.Value, BinaryOperatorType.Equal);
            // All remaining rows share one status, so the ValueStatus column would only repeat it.
            GridView.Columns.Remove(GridView.Columns[nameof(LookupValueRow.ValueStatus)]);
        }
    }
}
