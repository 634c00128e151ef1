using Brivitro.App.Configuration;
using Brivitro.App.Forms.Tools;
using Brivitro.App.History.Services;
using Brivitro.App.Onboarding;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Enums;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.LookupValues
{
    /// <summary>
    /// Base of the tabs that list a lookup's values (all, approved, for review, rejected): the
    /// grid over the shared value rows, the count in the tab title and the usage toggle. The
    /// derived tabs set the filter and their own drawing.
    /// </summary>
    public abstract class LookupValuesUserControl : UserControl
    {
        protected const string ModifiedMark = " *";

        protected readonly IObjectsDeletingManager objectsDeletingManager;
        protected readonly IPortalOpener openInWebOpenObject;
        protected readonly IHistoryService historyService;
        protected LookupValuesDataSourceController lookupValuesDataSourceController;

        /// <summary>
        /// Row handle of the group row to highlight after a search; none when negative.
        /// </summary>
        protected int idxForHighlighting = -1;

        private readonly CheckEdit showUsageCheckEdit;
        private readonly GridColumn descriptionGridColumn;
        private readonly Dictionary<string, (GridColumn column, OnboardingSupport.OnboardingMessages columnTipElement)> modifiedColumnsForOnboarding =
            new Dictionary<string, (GridColumn column, OnboardingSupport.OnboardingMessages columnTipElement)>();
        private readonly Dictionary<string, int> modifiedRowsForOnboarding = new Dictionary<string, int>();

        protected LookupValuesUserControl(IObjectsDeletingManager objectsDeletingManager, IPortalOpener openInWebOpenObject, IHistoryService historyService)
        {
            this.objectsDeletingManager = objectsDeletingManager;
            this.openInWebOpenObject = openInWebOpenObject;
            this.historyService = historyService;

            ToolTipController = new ToolTipController();
            GridControl = new GridControl { Name = "lookupValuesGridControl", Dock = DockStyle.Fill, ToolTipController = ToolTipController };
            GridView = new GridView(GridControl) { Name = "lookupValuesGridView" };
            GridView.OptionsBehavior.AutoPopulateColumns = false;
            GridView.OptionsSelection.MultiSelect = true;
            GridView.Columns.AddVisible("Value", "Value");
            GridColumn titleGridColumn = GridView.Columns.AddVisible("Title", "Title");
            descriptionGridColumn = GridView.Columns.AddVisible("Description", "Description");
            // Edited titles and descriptions are counted, so that after saving the hint that they
            // keep their history is shown.
            modifiedColumnsForOnboarding["Title"] = (titleGridColumn, OnboardingSupport.OnboardingMessages.ViewHistoryTitleShown);
            modifiedColumnsForOnboarding["Description"] = (descriptionGridColumn, OnboardingSupport.OnboardingMessages.ViewHistoryDescriptionShown);
            GridView.CellValueChanged += (s, e) => OnboardingSupport.SetOnboardingOnCellValueChanged(e, modifiedColumnsForOnboarding, modifiedRowsForOnboarding);
            GridView.Columns.AddVisible("ValueStatus", "Status").OptionsColumn.AllowEdit = false;
            GridColumn mapToGridColumn = GridView.Columns.AddVisible("MapTo", "Map to");
            mapToGridColumn.Visible = !HideMapToColumn;
            if (GroupDataSource)
            {
                GridView.Columns["ValueStatus"].GroupIndex = 0;
            }

            showUsageCheckEdit = new CheckEdit { Name = "showUsageCheckEdit", Text = "Show usage in columns", Dock = DockStyle.Top, Visible = false };
            Controls.Add(GridControl);
            Controls.Add(showUsageCheckEdit);
        }

        public GridControl GridControl { get; }

        public GridView GridView { get; }

        public ToolTipController ToolTipController { get; }

        public SuggestedDescriptionManager SuggestedDescriptionManager { get; set; }

        /// <summary>
        /// The controller of the shared value rows; the lookup panel sets it once it has made it.
        /// </summary>
        public LookupValuesDataSourceController LookupValuesDataSourceController
        {
            get { return lookupValuesDataSourceController; }
            set { lookupValuesDataSourceController = value; }
        }

        /// <summary>
        /// The status whose values the tab shows; null shows all.
        /// </summary>
        public virtual LookupValueStatusEnum.LookupValueStatus? FilteredLookupValueStatus => null;

        protected abstract string GridNameForExcelExport { get; }

        protected virtual bool GroupDataSource => true;

        protected virtual bool ShowZeroInBadge => false;

        protected virtual bool HideMapToColumn => true;

        public void SetDescriptionsLoaded()
        {
            descriptionGridColumn.OptionsColumn.AllowEdit = true;
        }

        public void SetDescriptionsNotLoaded()
        {
            descriptionGridColumn.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Shows in the tab title how many values the tab lists; zero is shown only where the tab
        /// asks for it.
        /// </summary>
        public void RefreshBadgeInTabTitle()
        {
            if (Parent is not XtraTabPage tabPage)
            {
                return;
            }

            int count = (GridControl.DataSource as IEnumerable)?.Cast<object>()
                .Count(x => FilteredLookupValueStatus == null
                    || (x as Brivitro.App.Classes.Synchronize.Lookups.LookupValueRow)?.LookupValueStatus == FilteredLookupValueStatus) ?? 0;
            string title = GetTitleWithoutBadge(tabPage.Text);
            tabPage.Text = count > 0 || ShowZeroInBadge ? $"{title} ({count})" : title;
        }

        /// <summary>
        /// Marks the parent tab's title as changed.
        /// </summary>
        public void SetParentTabPageAsModified()
        {
            if (Parent is XtraTabPage tabPage && !tabPage.Text.EndsWith(ModifiedMark))
            {
                tabPage.Text += ModifiedMark;
            }
        }

        public void SetUsageToggle(bool showColumnsBarEditItem)
        {
            showUsageCheckEdit.Visible = showColumnsBarEditItem;
            showUsageCheckEdit.Enabled = true;
        }

        public void BlockUsageToggle()
        {
            showUsageCheckEdit.Enabled = false;
        }

        /// <summary>
        /// After saving: the hints for the edited titles and descriptions, once; the edits are then
        /// counted anew.
        /// </summary>
        public void ShowOnboardings()
        {
            OnboardingSupport.CheckOnboarding(modifiedColumnsForOnboarding, modifiedRowsForOnboarding);
            modifiedRowsForOnboarding.Clear();
        }

        private static string GetTitleWithoutBadge(string text)
        {
            string title = text?.Replace(ModifiedMark, string.Empty) ?? string.Empty;
            int badgeStart = title.LastIndexOf(" (");
            return badgeStart > 0 && title.EndsWith(")") ? title.Substring(0, badgeStart) : title;
        }
    }
}
