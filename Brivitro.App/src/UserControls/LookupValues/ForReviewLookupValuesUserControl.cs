/*
 * Shows only lookup values with status ForReview in an ungrouped grid. It applies the same status
 * filter and ValueStatus column removal as the approved panel, but keeps the base ShowZeroInBadge
 * setting.
 */
using DevExpress.Data.Filtering;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Lookups;
using Brivitro.App.Classes.Synchronize.Lookups;
using static Brivitro.Model.Enums.LookupValueStatusEnum;
using System.Linq;
using Brivitro.App.Configuration;
using Brivitro.App.History.Services;

namespace Brivitro.App.UserControls.LookupValues {
    public class ForReviewLookupValuesUserControl : LookupValuesUserControl {
        protected override string GridNameForExcelExport => "Lookup values For Review";
        protected override bool GroupDataSource => false;

        /// <summary>
        /// A non-null constant, so reading .Value in the constructor cannot throw.
        /// </summary>
        public override LookupValueStatus? FilteredLookupValueStatus => LookupValueStatus.ForReview;

        public ForReviewLookupValuesUserControl(IObjectsDeletingManager objectsDeletingManager,
                                                IPortalOpener openInWebOpenObject,
                                                IHistoryService historyService)
            : base(objectsDeletingManager, openInWebOpenObject, historyService) {
            // Compared against LookupValueRow.LookupValueStatus and kept outside the column
            // filters, so clearing column filters still leaves only ForReview rows.
            GridView.ActiveFilter.NonColumnFilterCriteria =
                new BinaryOperator(nameof(LookupValueRow.LookupValueStatus), FilteredLookupValueStatus.Value, BinaryOperatorType.Equal);
            // Every row left shares one status, so this column would repeat the same text and is
            // dropped.
            GridView.Columns.Remove(GridView.Columns[nameof(LookupValueRow.ValueStatus)]);
        }
    }
}
