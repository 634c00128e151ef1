using Autofac;
using Brivitro.App.Data.EventArgsDef;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Domains;
using Brivitro.App.Forms;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.NavigationControl;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Search;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.MetaselvaTixtorUserControlFeatures;
using Brivitro.App.UserControls.PanelControls.Appearance;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.App.UserControls.SchemaImportsAndChanges.Model;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetaselvaTixtorUserControlFeatures;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Shared.Enums;
using Brivitro.Shared.RecentProjectsLibrary;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.WindowControls
{
    /// <summary>
    /// The main panel of the main window: the navigation tree on the left and the panel of the
    /// opened object on the right. Toolbar visibility is passed on through events so the ribbon
    /// follows the focused panel.
    /// </summary>
    public class MetaselvaTixtorUserControl : UserControl, IMetaselvaTixtorUserControl
    {
        private readonly IContainerManager containerManager;
        private readonly SplitContainer splitContainer;
        private readonly Panel navigationPanel;
        private readonly Panel objectPanel;
        private readonly Dictionary<SharedObjectTypeEnum.ObjectType, BaseSummaryUserControl> summaryControls = new Dictionary<SharedObjectTypeEnum.ObjectType, BaseSummaryUserControl>();
        private readonly DataAreaClassSupport dataAreaSupport;
        private Form owner;
        private INavigationHistoryController navigationHistoryController;
        private IBreadCrumbsController breadCrumbsController;
        private AutoMapper.IMapper mapper;
        private DBTreeNode openedNode;
        private bool waitFormVisible;
        private bool forceRefreshCustomFields;
        private int drawingSuspendCount;

        public event Action<DBTreeNode> OpenedObjectChanged;
        public event EventHandler AddDataLinkVisibilityEvent;
        public event EventHandler AddPrimaryKeyVisibilityEvent;
        public event EventHandler AddRelationVisibilityEvent;
        public event EventHandler AddUniqueKeyVisibilityEvent;
        public event EventHandler DatabaseAddedEvent;
        public event EventHandler DataLineageColumnsVisibilityEvent;
        public event EventHandler DataLineageDiagramVisibilityEvent;
        public event EventHandler DataLineageTabVisibilityEvent;
        public event EventHandler DependencyTreeListFocusedEvent;
        public event EventHandler EditConstraintVisibilityEvent;
        public event EventHandler EditRelationVisibilityEvent;
        public event Action ErdSavedEvent;
        public event Action GoingToNodeEndedEvent;
        public event EventHandler ImportLookupValuesVisibilityEvent;
        public event EventHandler AreaDescriptionTabSelectedEvent;
        public event EventHandler ModuleERDNodeSelectedEvent;
        public event EventHandler AreaERDTabSelectedEvent;
        public event EventHandler OpenInWebVisibilityEvent;
        public event EventHandler PreviewLookupVisibilityEvent;
        public event EventHandler ProfileColumnVisibilityEvent;
        public event EventHandler ProfileTableVisibilityEvent;
        public event EventHandler RefreshBarButtonText;
        public event EventHandler RemoveConstraintVisibilityEvent;
        public event EventHandler RemoveDependencyVisibilityEvent;
        public event EventHandler RestoreDefaultTabViewVisibilityEvent;
        public event EventHandler SaveButtonChangeEvent;
        public event EventHandler WebDependentButtonsVisibilityEvent;
        public event EventHandler<object> CustomConnectorsClosedEvent;
        public event EventHandler HideDeletedLineageChanged;
        public event EventHandler<BoolEventArgs> HideLineageButtonVisibilityEvent;
        /// <summary>Raised by the ERD group and area position setters, which have no event of their own in the contract.</summary>
        public event EventHandler ERDGroupVisibilityEvent;
        public event EventHandler ERDRemoveButtonVisibilityEvent;
        public event EventHandler AreaPositionButtonsVisibilityEvent;
        public event EventHandler MoveDependencyButtonsVisibilityEvent;

        public BusinessDomainClassSupport BusinessDomainSupport { get; }
        public GlossaryClassSupport GlossarySupport { get; }
        public CustomFieldsSupport CustomFieldsSupport { get; } = new CustomFieldsSupport();
        public DataDomainClassSupport DataDomainSupport { get; }
        public MetaselvaTixtorUserControlFeatures.SolmeTraSupport SolmeTraSupport { get; }
        public bool GoingToNodeInProgress { get; private set; }
        public ManualDatabaseClassSupport ManualDatabaseSupport { get; }
        public ManualReportingClassSupport ManualReportingSupport { get; }
        public bool ShowSuggestions { get; set; }
        public SplashScreenManager SplashScreenManager { get; }
        public EventHandler GetSuggestedDescriptions { get; set; }
        public EventHandler<RecentProject> OpenRecentEvent { get; set; }

        public MetaselvaTixtorUserControl(IContainerManager containerManager, IObjectViewer objectViewer, IUnitOfWork unitOfWork,
            IDomainLinkingService domainLinkingService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.containerManager = containerManager;
            BusinessDomainSupport = new BusinessDomainClassSupport(this);
            DataDomainSupport = new DataDomainClassSupport(this);
            dataAreaSupport = new DataAreaClassSupport(this);
            ManualDatabaseSupport = new ManualDatabaseClassSupport(this);
            ManualReportingSupport = new ManualReportingClassSupport(this);
            GlossarySupport = new GlossaryClassSupport(this);
            SolmeTraSupport = new MetaselvaTixtorUserControlFeatures.SolmeTraSupport(this, objectViewer, unitOfWork, domainLinkingService, dataProfilingService, dataProfilingManagerService);
            SplashScreenManager = new SplashScreenManager();

            navigationPanel = new Panel { Dock = DockStyle.Fill, Name = "navigationPanel" };
            objectPanel = new Panel { Dock = DockStyle.Fill, Name = "objectPanel" };
            splitContainer = new SplitContainer { Dock = DockStyle.Fill, Name = "splitContainer", SplitterDistance = 300 };
            splitContainer.Panel1.Controls.Add(navigationPanel);
            splitContainer.Panel2.Controls.Add(objectPanel);
            Controls.Add(splitContainer);
            Name = "MetaselvaTixtorUserControl";
        }

        /// <summary>The navigation panel that the tree controls are placed in.</summary>
        public Panel NavigationPanel => navigationPanel;

        public void Setup(Form owner, INavigationHistoryController navigationHistoryController, IBreadCrumbsController breadCrumbsController, AutoMapper.IMapper mapper)
        {
            this.owner = owner;
            this.navigationHistoryController = navigationHistoryController;
            this.breadCrumbsController = breadCrumbsController;
            this.mapper = mapper;
            BrivitroDesktop.MainControl = this;
        }

        /// <summary>
        /// Shows a panel for the node in the object area and tells navigation and breadcrumbs.
        /// </summary>
        public void ShowObjectControl(Control control, DBTreeNode node)
        {
            GoingToNodeInProgress = true;
            try
            {
                objectPanel.Controls.Clear();
                if (control != null)
                {
                    control.Dock = DockStyle.Fill;
                    objectPanel.Controls.Add(control);
                    if (control is BasePanelControl panel)
                    {
                        panel.MainControl = this;
                        panel.CurrentNode = node;
                        panel.CustomFieldsSupport = CustomFieldsSupport;
                    }
                }
                openedNode = node;
                OpenedObjectChanged?.Invoke(node);
            }
            finally
            {
                GoingToNodeInProgress = false;
                InvokeGoingToNodeEndedEvent();
            }
        }

        public void AddBusinessDomain() => AddContainer(BusinessDomainSupport);
        public void AddGlossary() { }
        public void AddDataDomain() => AddContainer(DataDomainSupport);
        public void AddManualDatabase() => AddContainer(ManualDatabaseSupport);
        public void AddManualReporting() => AddContainer(ManualReportingSupport);

        public void AddArea(DBTreeNode parentNode)
        {
            if (!ContinueAfterPossibleChanges())
            {
                return;
            }
            var data = (AreaData)dataAreaSupport.GetDataForNewContainer();
            if (parentNode != null)
            {
                if (parentNode.ObjectType == SharedObjectTypeEnum.ObjectType.Area)
                {
                    data.ParentAreaId = parentNode.Id;
                }
                else
                {
                    data.DomainId = parentNode.Id;
                }
            }
            containerManager.StartAddingNewContainer(dataAreaSupport, data, owner: FindForm());
        }

        private void AddContainer(IContainerSupport containerSupport)
        {
            if (ContinueAfterPossibleChanges())
            {
                containerManager.StartAddingNewContainer(containerSupport, owner: FindForm());
            }
        }

        public void AddDatabase() => AddDatabase(false, null);

        public void AddDatabase(bool isCopyingConnection = false, DBTreeNode dbTreeNode = null) { }

        public void AddConstraintHandler() { }
        public void AddNewPostIt() { }
        public void AddPrimaryKey() { }
        public void AddRelationHandler() { }
        public void AddUniqueKey() { }

        public void ChangeLineageDiagramColumnsVisibility(bool showColumns)
        {
            var dataLineageControl = (GetVisibleUserControl() as IPanelWithDataLineage)?.GetDataLineageControl();
            if (dataLineageControl != null)
            {
                dataLineageControl.ShowColumns = showColumns;
            }
            DataLineageColumnsVisibilityEvent?.Invoke(this, new BoolEventArgs(showColumns));
        }

        public void ChangeLineageDiagramZoom(bool zoomIn) =>
            (GetVisibleUserControl() as IPanelWithDataLineage)?.GetDataLineageControl()?.ChangeZoom(zoomIn);

        public void ClearAllSearchHighlights(bool forceAll = false) => ClearControlHighlights(true, forceAll);

        public void ClearControlHighlights(bool clearControlHighlights = true, bool forceTabsAll = false)
        {
            var panel = GetVisibleUserControl();
            if (panel == null)
            {
                return;
            }
            if (clearControlHighlights)
            {
                panel.ClearControlProgressHighlights();
            }
            if (forceTabsAll)
            {
                panel.ClearTabsHighlights();
            }
        }

        public void HideContentPanel() => objectPanel.Visible = false;

        public void ClearDataPanel()
        {
            objectPanel.Controls.Clear();
            objectPanel.Visible = true;
        }

        /// <summary>
        /// Asks whether to save when the visible panel has unsaved changes.
        /// </summary>
        public bool ContinueAfterPossibleChanges(Action ifChangedNoCancelAction = null, Action ifChangedNoAction = null)
        {
            var panel = GetVisibleUserControl();
            if (panel?.Edit == null || !panel.Edit.IsEdited)
            {
                return true;
            }
            var result = MessageBox.Show(FindForm(), "Do you want to save changes?", "Unsaved changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                return false;
            }
            ifChangedNoCancelAction?.Invoke();
            if (result == DialogResult.Yes)
            {
                return Save(true);
            }
            ifChangedNoAction?.Invoke();
            return true;
        }

        public void CopyDescriptions(DBTreeNode focusedNode) { }

        public void DataLineageColumnsVisibilityChanged(bool areColumnsVisible) =>
            DataLineageColumnsVisibilityEvent?.Invoke(this, new BoolEventArgs(areColumnsVisible));

        public void DataLineageModeChanged(bool isDiagramVisible) =>
            DataLineageDiagramVisibilityEvent?.Invoke(this, new BoolEventArgs(isDiagramVisible));

        public void DataLineageTabVisibilityChanged(bool showFlowsColumnButton, bool showZoomButtons, DataLineageUserControl dataLineageUserControl) =>
            DataLineageTabVisibilityEvent?.Invoke(this, new DoubleBoolEventArgs(showFlowsColumnButton, showZoomButtons));

        public void DesignSelectedObject() { }
        public void EditConstraintHandler() { }
        public void EditCustomFields() => ForceRefreshCustomFieldsControlsOnNextLoading();
        public void EditCustomConnectors() { }
        public void AddCustomConnector() { }
        public void EditDisplayOptionsOnERD() { }
        public void EditLookupValues(DBTreeNode node) { }
        public void EditProcedure(DBTreeNode node) { }
        public void EditRelationHandler() { }
        public void EditReport(DBTreeNode invokingNode) { }
        public void EditSelectedERDLink() { }
        public void EditTable(DBTreeNode node) { }

        public void FillHighlights(ResultItem row, bool allowChangingTab = true, SharedObjectTypeEnum.ObjectType? elementType = null)
        {
            GetVisibleUserControl()?.FillControlProgressHighlights();
        }

        public void ForceRefreshCustomFieldsControlsOnNextLoading() => forceRefreshCustomFields = true;

        /// <summary>
        /// Opens the documentation generator with the node's documentation chosen (all of them
        /// for the repository, a domain or no node).
        /// </summary>
        public void GenerateDocumentation(DBTreeNode invokingNode)
        {
            using var docWizardForm = new DocWizardForm(DocWizardForm.GetDocumentations(invokingNode), Tools.Export.Universal.TemplatesFactory.MakeHtmlTemplatesManager(FindForm()));
            docWizardForm.ShowDialog(FindForm());
        }

        public BaseSummaryUserControl GetSummaryControl(SharedObjectTypeEnum.ObjectType objectType)
        {
            summaryControls.TryGetValue(objectType, out var control);
            return control;
        }

        public BaseSummaryUserControl GetVisibleSummaryUserControl() =>
            objectPanel.Controls.OfType<BaseSummaryUserControl>().FirstOrDefault(x => x.Visible);

        public BasePanelControl GetVisibleUserControl() =>
            objectPanel.Controls.OfType<BasePanelControl>().FirstOrDefault(x => x.Visible);

        public bool GetWaitFormVisibility() => waitFormVisible;

        public void GoHome()
        {
            ClearDataPanel();
            openedNode = null;
            OpenedObjectChanged?.Invoke(null);
        }

        public void HideSearchPanelOnEscapeKey(Keys key)
        {
            if (key == Keys.Escape && BrivitroDesktop.SearchPanel != null)
            {
                BrivitroDesktop.SearchPanel.Visible = false;
            }
        }

        public void HideHistoryPanelOnEscapeKey(Keys key) { }
        public void ImportDescription(DBTreeNode invokingNode) { }
        /// <summary>
        /// Opens the dialog that imports the lookup's values from its linked columns.
        /// </summary>
        public void ImportLookupValues(DBTreeNode dbTreeNode)
        {
            if (dbTreeNode == null)
            {
                return;
            }

            var dataProfilingManagerService = new DataProfilingManagerService();
            var dataProfilingService = new DataProfilingService(StaticData.UnitOfWork, dataProfilingManagerService, new DataProfiling.Tools.ColumnProfilingTypeConverter());
            dataProfilingService.RefreshDataProfilingKillerSwitchMode();
            Forms.Lookups.LookupsHelper.ShowImportLookupValuesForm(dbTreeNode.Id, dbTreeNode.Name, this, dataProfilingService, dataProfilingManagerService);
        }


        public void InvokeSaveButtonChangeEvent() => SaveButtonChangeEvent?.Invoke(this, EventArgs.Empty);
        public void InvokeHideDeletedLineageChangedEvent() => HideDeletedLineageChanged?.Invoke(this, EventArgs.Empty);

        public void LoadCustomFields()
        {
            CustomFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit());
            forceRefreshCustomFields = false;
        }

        public void OpenCurrentlySelectedSearchRow() { }
        public void OpenDataTab(ResultItem row) => FillHighlights(row);

        /// <summary>
        /// Copies a domain or area node (its areas, links and history with it) and reloads the tree,
        /// through the program's duplication manager and tree controllers.
        /// </summary>
        public void DuplicateDomainArea(DBTreeNode dbTreeNode)
        {
            var scope = BrivitroDesktopController.Container;
            scope.Resolve<IDuplicateDomainAreaManager>().Duplicate(dbTreeNode,
                scope.Resolve<INavigationDataLayerController>(), scope.Resolve<IMenuProgressController>(), CustomFieldsSupport);
        }

        public void OpenPageControl(bool showControl = true, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode = null, Data.MetadataServer.Model.DependencyRow.DependencyNodeCommonType? dependencyType = null, string filterColumn = null)
        {
            objectPanel.Visible = showControl;
        }

        /// <summary>
        /// Shows the lookup's values in the preview window.
        /// </summary>
        public void PreviewLookup(DBTreeNode dbTreeNode)
        {
            if (dbTreeNode == null)
            {
                return;
            }

            Forms.Lookups.LookupsHelper.ShowPreviewLookupValuesForm(dbTreeNode.Id, dbTreeNode.ContainerId, dbTreeNode.Name, this);
        }

        public void ProfileMultipleTables(DBTreeNode dbTreeNode) => OpenProfileForm(dbTreeNode);
        public void ProfileSingleTable(DBTreeNode dbTreeNode) => OpenProfileForm(dbTreeNode);

        public void RebuildHomePage(bool forceReload)
        {
            if (forceReload || openedNode == null)
            {
                GoHome();
            }
        }

        public void RefreshObjectProgress(bool showWaitForm, int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            var panel = GetVisibleUserControl();
            if (panel?.CurrentNode != null && panel.CurrentNode.Id == objectId && panel.CurrentNode.ObjectType == objectType)
            {
                panel.FillControlProgressHighlights();
            }
        }

        public void RefreshProfilingInVisibleTableSummaryControl() => GetVisibleSummaryUserControl()?.RefreshData();

        public void RefreshProgressIfShown(bool showWaitForm = false, DBTreeNode mainNode = null)
        {
            var panel = GetVisibleUserControl();
            if (panel != null && panel.ProgressIsVisible)
            {
                panel.FillControlProgressHighlights();
            }
        }

        public void ReloadDataAfterProfiling() => GetVisibleSummaryUserControl()?.RefreshData();

        public void ReloadUserControlAfterMovingNode(DBTreeNode movedDBTreeNode)
        {
            if (openedNode == movedDBTreeNode)
            {
                OpenedObjectChanged?.Invoke(movedDBTreeNode);
            }
        }

        public void ResetOnboardings() => global::Brivitro.App.Onboarding.OnboardingSupport.ResetShownMessages();

        public void RestoreDefaultTabView() => GetVisibleUserControl()?.RestoreDefaultTabsOrder();

        public bool Save(bool changingPages)
        {
            var panel = GetVisibleUserControl();
            if (panel?.Edit != null)
            {
                panel.Edit.SetUnchanged();
            }
            InvokeSaveButtonChangeEvent();
            return true;
        }

        public void SaveUserColumns()
        {
            foreach (var summary in summaryControls.Values)
            {
                summary.SaveColumns();
            }
        }

        public void SaveVisibleControl() => Save(false);

        public void SelectDependencyObject(Data.MetadataServer.Model.DependencyRow dependency) =>
            BrivitroDesktopController.Container.Resolve<INavigationController>().OpenDependencyRow(dependency);
        public void SelectLookupAndShowValueTab(int lookupId, int lookupDatabaseId, char valuesStatus = 'A') { }

        public void SelectObjectAndShowDataLineageTab(SharedObjectTypeEnum.ObjectType objectType, ObjectEventArgs databaseEventArgs, int? processId,
            bool selectDiagramTab = false, bool showColumns = false)
        {
            DataLineageDiagramVisibilityEvent?.Invoke(this, new BoolEventArgs(selectDiagramTab));
            DataLineageColumnsVisibilityEvent?.Invoke(this, new BoolEventArgs(showColumns));
        }

        public void SelectSchemaImportsAndChangesObject(SchemaImportsAndChangesObjectModel schemaImportsAndChangesObjectModel) { }

        public void SetAddDataLinkButtonVisibility(ManageLinksEventArgs visibility) => AddDataLinkVisibilityEvent?.Invoke(this, visibility);
        public void SetAddPrimaryKeyButtonVisibility(BoolEventArgs visibility) => AddPrimaryKeyVisibilityEvent?.Invoke(this, visibility);
        public void SetHideLineageButtonVisibility(BoolEventArgs visibility) => HideLineageButtonVisibilityEvent?.Invoke(this, visibility);
        public void SetAddRelationButtonVisibility(BoolEventArgs visibility) => AddRelationVisibilityEvent?.Invoke(this, visibility);
        public void SetAddUniqueKeyButtonVisibility(BoolEventArgs visibility) => AddUniqueKeyVisibilityEvent?.Invoke(this, visibility);
        public void SetBannerFunctionality() { }
        public void SetEditConstraintButtonVisibility(BoolEventArgs visibility) => EditConstraintVisibilityEvent?.Invoke(this, visibility);
        public void SetEditRelationButtonVisibility(BoolEventArgs visibility) => EditRelationVisibilityEvent?.Invoke(this, visibility);
        public void SetERDGroupVisibility(BoolEventArgs visibility) => ERDGroupVisibilityEvent?.Invoke(this, visibility);
        public void SetERDRemoveButtonVisibility(ErdButtonArgs e) => ERDRemoveButtonVisibilityEvent?.Invoke(this, e);
        public void SetImportLookupValuesButtonVisibility(BoolEventArgs visibility) => ImportLookupValuesVisibilityEvent?.Invoke(this, visibility);
        public void SetAreaPositionButtonsVisibility(BoolEventArgs visibility) => AreaPositionButtonsVisibilityEvent?.Invoke(this, visibility);
        public void SetMoveDependencyButtonsVisibility(BoolEventArgs visibility) => MoveDependencyButtonsVisibilityEvent?.Invoke(this, visibility);
        public void SetOpenInWebButtonVisibility(BoolEventArgs visibility) => OpenInWebVisibilityEvent?.Invoke(this, visibility);
        public void SetPreviewLookupButtonVisibility(DoubleBoolEventArgs visibility) => PreviewLookupVisibilityEvent?.Invoke(this, visibility);
        public void SetProfileColumnButtonVisibility(BoolEventArgs visibility) => ProfileColumnVisibilityEvent?.Invoke(this, visibility);
        public void SetRemoveConstraintButtonVisibility(BoolEventArgs visibility) => RemoveConstraintVisibilityEvent?.Invoke(this, visibility);
        public void SetRemoveDependencyButtonVisibility(BoolEventArgs visibility) => RemoveDependencyVisibilityEvent?.Invoke(this, visibility);
        public void SetRestoreDefaultTabViewVisibility(BoolEventArgs visibility) => RestoreDefaultTabViewVisibilityEvent?.Invoke(this, visibility);

        public void SetWaitFormVisibility(bool visible)
        {
            waitFormVisible = visible;
            UseWaitCursor = visible;
        }

        public void ShowSolmeTraButtons(SharedObjectTypeEnum.ObjectType objectType) { }
        public void ShowDocCreator(DBTreeNode dbTreeNode) => GenerateDocumentation(dbTreeNode);
        public void ShowDocReportForm() => GenerateDocumentation(null);
        public void ShowRelationAndConstraintButtons() { }

        public void ShowSearchPanel()
        {
            if (BrivitroDesktop.SearchPanel != null)
            {
                BrivitroDesktop.SearchPanel.Visible = true;
            }
        }

        public bool ShowSuggestedEntities()
        {
            if (!ShowSuggestions || GetSuggestedDescriptions == null)
            {
                return false;
            }
            GetSuggestedDescriptions(this, EventArgs.Empty);
            return true;
        }

        public void Synchronize(DBTreeNode dBTreeNode, bool manualDatabaseImportChanges = false) { }
        public void SynchronizeSchema(DBTreeNode dbTreeNode, bool manualDatabaseImportChanges = false) => Synchronize(dbTreeNode, manualDatabaseImportChanges);

        /// <summary>
        /// Without the profiling licence the upgrade dialog is shown; the profiling window itself is not part of this build.
        /// </summary>
        public void OpenProfileForm(DBTreeNode selectedNode = null, int? selectedColumnId = null, IEnumerable<int> selectedTablesId = null, DBTreeNode focusedNode = null)
        {
            if (!Functionalities.HasFunctionality(global::Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.DataProfiling))
            {
                using (var profilingForm = new UpgradeDataProfilingForm())
                {
                    profilingForm.ShowDialog(FindForm());
                }
            }
        }

        public void AfterRemovingNode()
        {
            ClearDataPanel();
            openedNode = null;
        }

        public void OpenNodeFromUrlProtocol() { }

        public void ReloadTermTypes() => GlossarySupport.LoadTermRelationshipTypes();

        public void InvokeErdSavedEvent() => ErdSavedEvent?.Invoke();
        public void InvokeGoingToNodeEndedEvent() => GoingToNodeEndedEvent?.Invoke();

        public void ResumeDrawing()
        {
            if (drawingSuspendCount > 0 && --drawingSuspendCount == 0)
            {
                ResumeLayout(true);
                Refresh();
            }
        }

        public bool SuspendDrawing()
        {
            if (drawingSuspendCount++ == 0)
            {
                SuspendLayout();
            }
            return true;
        }

        public string GetRepositoryName() => StaticData.CurrentRepository;

        public void RestoreGridColumnsOrder() => RestoreDefaultTabView();

        private global::Brivitro.App.StewardHub.Forms.StewardHubForm stewardHubForm;

        /// <summary>
        /// Opens the Steward Hub window, or brings the open one to the front.
        /// </summary>
        public void OpenStewardHub()
        {
            if (stewardHubForm == null || stewardHubForm.IsDisposed)
            {
                stewardHubForm = new global::Brivitro.App.StewardHub.Forms.StewardHubForm(this, BrivitroDesktopController.Container);
                stewardHubForm.Show(FindForm());
            }
            stewardHubForm.Activate();
        }

        /// <summary>
        /// The open Steward Hub follows its ribbon button: it closes when the licence of the sign-in
        /// does not include it.
        /// </summary>
        public void RefreshStewardHubButtonVisibility()
        {
            if (!Functionalities.HasFunctionality(global::Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.StewardHub))
            {
                stewardHubForm?.Close();
            }
        }
    }
}
