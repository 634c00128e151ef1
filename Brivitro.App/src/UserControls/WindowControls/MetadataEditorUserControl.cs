/*
 * Hosts the main window's editing area: the navigation trees on the left of a split container and
 * the opened object's panel on the right, and answers the editor calls made by the ribbon and the
 * trees. Setup has to run after construction. It publishes this control as the desktop's main
 * control and then builds both trees from the Autofac lifetime scope, and most commands depend on
 * the navigation controller it resolves. Commands that change data first pass through
 * ContinueAfterPossibleChanges, which saves or cancels based on the visible panel's edit state,
 * then open a dialog and reload the affected container or node. The object area holds whatever
 * ShowObjectControl or GoHome last placed there, and most queries read it back through
 * GetVisibleUserControl. SuspendDrawing and ResumeDrawing nest through a counter.
 */
using Autofac;
using Brivitro.App.Data.EventArgsDef;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Domains;
using Brivitro.App.Forms;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.NavigationControl;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Search;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.PanelControls.Appearance;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.App.UserControls.SchemaImportsAndChanges.Model;
using Brivitro.App.UserControls.Search;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Helpers.CustomControls.DockPanels;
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
    public class MetadataEditorUserControl : UserControl, IMetadataEditorUserControl
    {
        /// <summary>
        /// Starts the dialogs that add new containers (domains, glossaries, areas, manual
        /// documentations).
        /// </summary>
        private readonly IContainerManager containerManager;
        private readonly SplitContainer splitContainer;
        private readonly Panel navigationPanel;
        private readonly Panel objectPanel;
        /// <summary>
        /// Summary controls by object type; GetSummaryControl returns null for a type with no
        /// entry, and SaveUserColumns saves the columns of each one present.
        /// </summary>
        private readonly Dictionary<SharedObjectTypeEnum.ObjectType, BaseSummaryUserControl> summaryControls = new Dictionary<SharedObjectTypeEnum.ObjectType, BaseSummaryUserControl>();
        private readonly DataAreaClassSupport dataAreaSupport;
        private readonly BusinessAreaClassSupport businessAreaSupport;
        /// <summary>
        /// Services for the trees, designers and dialogs are resolved from this scope when they are
        /// needed, not held as fields.
        /// </summary>
        private readonly ILifetimeScope lifetimeScope;
        /// <summary>
        /// Tracks the node currently opened; its Open and Close calls keep it in step with the
        /// object area.
        /// </summary>
        private readonly OpenedObjectViewer objectViewer;
        private IDoubleTreeNavigationController navigationController;
        private Form owner;
        private INavigationHistoryController navigationHistoryController;
        private IBreadCrumbsController breadCrumbsController;
        private AutoMapper.IMapper mapper;
        /// <summary>
        /// Mirrors the wait cursor, so GetWaitFormVisibility reports the last value passed to
        /// SetWaitFormVisibility.
        /// </summary>
        private bool waitFormVisible;
        /// <summary>
        /// Set by ForceRefreshCustomFieldsControlsOnNextLoading and cleared again by
        /// LoadCustomFields.
        /// </summary>
        private bool forceRefreshCustomFields;
        /// <summary>
        /// Nesting depth of SuspendDrawing calls; layout is suspended only while it is above zero.
        /// </summary>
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
        public MetadataEditorUserControlFeatures.DataLinksSupport DataLinksSupport { get; }
        /// <summary>
        /// True only while ShowObjectControl runs; reset in its finally block even when showing
        /// fails.
        /// </summary>
        public bool GoingToNodeInProgress { get; private set; }
        public ManualDatabaseClassSupport ManualDatabaseSupport { get; }
        public ManualReportingClassSupport ManualReportingSupport { get; }
        /// <summary>
        /// Together with GetSuggestedDescriptions, decides whether ShowSuggestedEntities does
        /// anything.
        /// </summary>
        public bool ShowSuggestions { get; set; }
        public SplashScreenManager SplashScreenManager { get; }
        /// <summary>
        /// Null until Setup assigns it, so ShowSuggestedEntities returns false before then.
        /// </summary>
        public EventHandler GetSuggestedDescriptions { get; set; }
        public EventHandler<RecentProject> OpenRecentEvent { get; set; }

        public MetadataEditorUserControl(IContainerManager containerManager, OpenedObjectViewer objectViewer, IUnitOfWork unitOfWork,
            IDomainLinkingService domainLinkingService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService,
            ILifetimeScope lifetimeScope)
        {
            this.containerManager = containerManager;
            this.objectViewer = objectViewer;
            this.lifetimeScope = lifetimeScope;
            // Each support object gets this control so its container operations can call back into
            // the editor.
            BusinessDomainSupport = new BusinessDomainClassSupport(this);
            DataDomainSupport = new DataDomainClassSupport(this);
            dataAreaSupport = new DataAreaClassSupport(this);
            businessAreaSupport = new BusinessAreaClassSupport(this);
            ManualDatabaseSupport = new ManualDatabaseClassSupport(this);
            ManualReportingSupport = new ManualReportingClassSupport(this);
            GlossarySupport = new GlossaryClassSupport(this);
            DataLinksSupport = new MetadataEditorUserControlFeatures.DataLinksSupport(this, objectViewer, unitOfWork, domainLinkingService, dataProfilingService, dataProfilingManagerService);
            SplashScreenManager = new SplashScreenManager();

            navigationPanel = new Panel { Dock = DockStyle.Fill, Name = "navigationPanel" };
            objectPanel = new Panel { Dock = DockStyle.Fill, Name = "objectPanel" };
            // Fixing the first panel keeps the trees' width when the window is resized; only the
            // object area grows or shrinks.
            splitContainer = new SplitContainer { Dock = DockStyle.Fill, Name = "splitContainer", FixedPanel = FixedPanel.Panel1 };
            // The trees' width is set once the control has its size: before, it would be cut to the default size's.
            Load += (s, e) => splitContainer.SplitterDistance = 300;
            splitContainer.Panel1.Controls.Add(navigationPanel);
            splitContainer.Panel2.Controls.Add(objectPanel);
            Controls.Add(splitContainer);
            Name = "MetadataEditorUserControl";
        }

        /// <summary>The navigation panel that the tree controls are placed in.</summary>
        public Panel NavigationPanel => navigationPanel;

        /// <summary>
        /// Must run once after construction and before any command that uses the navigation
        /// controller, the owner form or the search panel.
        /// </summary>
        public void Setup(Form owner, INavigationHistoryController navigationHistoryController, IBreadCrumbsController breadCrumbsController, AutoMapper.IMapper mapper)
        {
            this.owner = owner;
            this.navigationHistoryController = navigationHistoryController;
            this.breadCrumbsController = breadCrumbsController;
            this.mapper = mapper;
            // The trees' popup menus are hosted on the main control, so it is known before they are built.
            BrivitroDesktop.MainControl = this;
            SetupNavigationTrees();
            // The search panel lives in a static field so other parts of the desktop can reach it;
            // it starts hidden until ShowSearchPanel is called.
            BrivitroDesktop.SearchPanel = new SearchPanelControl { Dock = DockStyle.Right, Width = 320, Visible = false };
            // Added after the object panel, so WinForms docks it to the right first and the object
            // panel fills what remains.
            splitContainer.Panel2.Controls.Add(BrivitroDesktop.SearchPanel);
            GetSuggestedDescriptions = (s, e) => LoadSuggestedDescriptionsOfVisiblePanel();
        }

        /// <summary>
        /// Builds the containers tree above the content tree, each in its dock panel, joins both to the
        /// navigation controller and gives the trees their services from this control's scope.
        /// </summary>
        private void SetupNavigationTrees()
        {
            // Kept in a field because navigation, opening and renaming methods further down all go
            // through it.
            navigationController = lifetimeScope.Resolve<IDoubleTreeNavigationController>();
            var navigationDataLayerController = lifetimeScope.Resolve<INavigationDataLayerController>();
            var containersMenuControl = new ContainersMenuControl(navigationController, navigationDataLayerController) { Dock = DockStyle.Fill };
            var contentMenuControl = new ContentMenuControl(navigationController, navigationDataLayerController) { Dock = DockStyle.Fill };
            // Both trees are joined to the controller before its Setup, which receives the object
            // viewer.
            navigationController.SetControls(containersMenuControl, contentMenuControl);
            navigationController.Setup(objectViewer);
            // One deletion manager, set up with the viewer, is shared by both trees.
            var objectsDeletingManager = lifetimeScope.Resolve<IObjectsDeletingManager>();
            objectsDeletingManager.Setup(objectViewer);

            // A horizontal split puts the containers tree in the top panel and the content tree in
            // the bottom one.
            var treesSplitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Name = "treesSplitContainer" };
            navigationPanel.Controls.Add(treesSplitContainer);
            // The progress manager and term adding manager are created once and shared by both
            // trees.
            var progressControlManager = new TreeMenuProgressControlManager(lifetimeScope.Resolve<IMenuProgressController>());
            var termAddingManager = new TermAddingManager(containerManager, lifetimeScope.Resolve<IObjectsAddingManager>(), GlossarySupport, navigationController,
                lifetimeScope.Resolve<IUnitOfWork>(), lifetimeScope.Resolve<Glossaries.IGlossaryMappingService>());
            // Both trees get the same setup; only the menu control, its tree list and the target
            // panel differ.
            foreach (var (menuControl, treeList, panel) in new (BaseMenuControl, MenuTreeList, SplitterPanel)[]
            {
                (containersMenuControl, containersMenuControl.TreeList, treesSplitContainer.Panel1),
                (contentMenuControl, contentMenuControl.TreeList, treesSplitContainer.Panel2)
            })
            {
                var dockPanel = new CustomDockPanel { Dock = DockStyle.Fill };
                dockPanel.Controls.Add(menuControl);
                panel.Controls.Add(dockPanel);
                // Each tree gets its own RenamingManager bound to its own tree list, while the
                // other services are resolved from the shared scope.
                treeList.Setup(owner, dockPanel, lifetimeScope.Resolve<IObjectsAddingManager>(), lifetimeScope.Resolve<IObjectsBulkAddingManager>(),
                    objectsDeletingManager, termAddingManager,
                    new RenamingManager(treeList, lifetimeScope.Resolve<History.Services.IHistoryInserterService>(), navigationController, objectViewer, this,
                        lifetimeScope.Resolve<Databases.Services.IDatabaseUpdateService>(), lifetimeScope.Resolve<Glossaries.Terms.ITermsUpdatingService>()),
                    lifetimeScope.Resolve<ILinkingManager>(), navigationController, navigationDataLayerController, lifetimeScope.Resolve<IMenuProgressController>(),
                    progressControlManager, objectViewer, navigationHistoryController, breadCrumbsController, lifetimeScope.Resolve<IUnitOfWork>(),
                    lifetimeScope.Resolve<Workflows.Controllers.IWorkflowsDataController>(), lifetimeScope.Resolve<global::Brivitro.App.Lookups.ILookupsService>(),
                    lifetimeScope.Resolve<IDomainUpdatingService>(), mapper, lifetimeScope.Resolve<AIEngines.Services.IGenerateAiDescriptionService>(),
                    lifetimeScope.Resolve<Glossaries.Terms.ITermsUpdatingService>(), lifetimeScope.Resolve<Configuration.IPortalOpener>(),
                    lifetimeScope.Resolve<History.Services.IHistoryInserterService>(), lifetimeScope.Resolve<History.Services.IHistoryService>(),
                    lifetimeScope.Resolve<IDataProfilingService>(), lifetimeScope.Resolve<IDataProfilingManagerService>(),
                    lifetimeScope.Resolve<Glossaries.IGlossaryMappingService>());
            }
        }

        /// <summary>
        /// Shows the hints of the open panel and reads the suggested descriptions of its grids.
        /// </summary>
        private void LoadSuggestedDescriptionsOfVisiblePanel()
        {
            // Does nothing when no panel is shown; otherwise hints are turned on before the grids
            // load their suggestions.
            var panel = GetVisibleUserControl();
            if (panel == null)
            {
                return;
            }
            panel.ShowHints = true;
            // Walks the panel's whole control tree depth first, so a grid nested in a tab page
            // inside a tab control is still reached; a grid's own children are visited too.
            void LoadIn(Control control)
            {
                foreach (Control child in control.Controls)
                {
                    (child as BasePanelChildWithGrid)?.LoadSuggestedDescriptions();
                    LoadIn(child);
                }
            }
            LoadIn(panel);
        }

        /// <summary>
        /// Shows a panel for the node in the object area and tells navigation and breadcrumbs.
        /// </summary>
        public void ShowObjectControl(Control control, DBTreeNode node)
        {
            // Raised for the whole switch so listeners can ignore the intermediate changes; the
            // finally block clears it and raises the ended event even if showing throws.
            GoingToNodeInProgress = true;
            try
            {
                // The page shown before goes with its tabs.
                foreach (var shownPanel in objectPanel.Controls.OfType<BasePanelControl>().Where(x => x != control).ToList())
                {
                    shownPanel.Dispose();
                }
                // Removes the remaining children, such as the home page, before the new one is
                // added.
                objectPanel.Controls.Clear();
                if (control != null)
                {
                    control.Dock = DockStyle.Fill;
                    objectPanel.Controls.Add(control);
                    if (control is BasePanelControl panel)
                    {
                        // The panel is wired to this control, its node and the custom fields
                        // before the viewer opens and listeners are told.
                        panel.MainControl = this;
                        panel.CurrentNode = node;
                        panel.CustomFieldsSupport = CustomFieldsSupport;
                    }
                }
                // Runs even for a null control, so a node without a page still becomes the opened
                // object.
                objectViewer.Open(node);
                OpenedObjectChanged?.Invoke(node);
            }
            finally
            {
                GoingToNodeInProgress = false;
                InvokeGoingToNodeEndedEvent();
            }
        }

        public void AddBusinessDomain() => AddContainer(BusinessDomainSupport);
        public void AddGlossary() => AddContainer(GlossarySupport);
        public void AddDataDomain() => AddContainer(DataDomainSupport);

        /// <summary>
        /// Adds a term of the type to the glossary open in the navigation; with none open, a glossary is added first, as
        /// for a term made from objects.
        /// </summary>
        public void AddTerm(Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermTypes termType)
        {
            // Short-circuits: with a glossary already open the dialog is skipped; otherwise a new
            // glossary is started, and a null result stops before any term is added.
            if (ContinueAfterPossibleChanges() && (navigationController.ContainerNode?.ObjectType == SharedObjectTypeEnum.ObjectType.Glossary
                || containerManager.StartAddingNewContainer(GlossarySupport, null, false, FindForm()) != null))
            {
                lifetimeScope.Resolve<IObjectsAddingManager>().AddGlossaryEntryFromNode(FindForm(), navigationController.ContainerNode, out _, initialType: termType);
            }
        }
        public void AddManualDatabase() => AddContainer(ManualDatabaseSupport);
        public void AddManualReporting() => AddContainer(ManualReportingSupport);

        public void AddArea(DBTreeNode parentNode)
        {
            if (!ContinueAfterPossibleChanges())
            {
                return;
            }
            // Areas of a business domain (or of its areas) are business areas, the others data areas.
            var areaSupport = parentNode?.ContainerClass == BusinessDomainSupport.ContainerClass ? (IContainerSupport)businessAreaSupport : dataAreaSupport;
            // Both area supports return AreaData, which the cast relies on to set the parent
            // fields.
            var data = (AreaData)areaSupport.GetDataForNewContainer();
            if (parentNode != null)
            {
                // A subarea is in its parent area's domain, the node's container; the new node is
                // placed under the parent node, found by its class.
                data.DomainId = parentNode.ContainerId;
                data.ClosestParentClass = parentNode.Class;
                // Only an area parent sets ParentAreaId; under a domain node the area is created
                // at the top level of that domain, and under a subarea it nests under that area's
                // id.
                if (parentNode.ObjectType == SharedObjectTypeEnum.ObjectType.Area)
                {
                    data.ParentAreaId = parentNode.Id;
                }
            }
            containerManager.StartAddingNewContainer(areaSupport, data, owner: FindForm());
        }

        private void AddContainer(IContainerSupport containerSupport)
        {
            if (ContinueAfterPossibleChanges())
            {
                containerManager.StartAddingNewContainer(containerSupport, owner: FindForm());
            }
        }

        public void AddDatabase() => AddDatabase(false, null);

        /// <summary>
        /// Opens the import screen for a new documentation; a copied connection starts from the
        /// node's documentation (its connection and filter).
        /// </summary>
        public void AddDatabase(bool isCopyingConnection = false, DBTreeNode dbTreeNode = null)
        {
            if (!ContinueAfterPossibleChanges())
            {
                return;
            }
            // A copy starts from the stored documentation with its Id cleared, so the import
            // creates a new documentation instead of updating the source; without a node it falls
            // back to an empty row of the plain database class.
            var databaseRow = isCopyingConnection && dbTreeNode != null
                ? new Classes.Synchronize.DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(dbTreeNode.ContainerId)) { Id = null }
                : new Classes.Synchronize.DatabaseRow { DatabaseClass = SharedDatabaseClassEnum.DatabaseClass.Database };
            // Listeners hear about a new database only when the dialog actually imported.
            if (ShowImportScreen(new ConnectAndSynchForm(databaseRow, isCopyingConnection)))
            {
                DatabaseAddedEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the import screen; after an import the documentation's node is reloaded or added.
        /// </summary>
        private bool ShowImportScreen(ConnectAndSynchForm connectAndSynchForm)
        {
            // The form is disposed when the block ends, after its import result and row have been
            // read.
            using (connectAndSynchForm)
            {
                connectAndSynchForm.ShowDialog(FindForm());
                var databaseRow = connectAndSynchForm.DocumentationImport.DatabaseRow;
                if (connectAndSynchForm.Imported)
                {
                    // The node is reloaded if it exists or added if not, using the row's id and
                    // its class, defaulting to a plain database.
                    BrivitroDesktopController.Container.Resolve<INavigationController>().ReloadOrAddContainer(databaseRow.IdValue,
                        SharedObjectTypeEnum.ObjectType.Database, databaseRow.DatabaseClass ?? SharedDatabaseClassEnum.DatabaseClass.Database);
                }
                return connectAndSynchForm.Imported;
            }
        }

        public void AddConstraintHandler() { }
        public void AddNewPostIt() { }
        public void AddPrimaryKey() { }
        public void AddRelationHandler() { }
        public void AddUniqueKey() { }

        public void ChangeLineageDiagramColumnsVisibility(bool showColumns)
        {
            // The event is raised even when the visible panel has no lineage, so the ribbon's
            // toggle still follows the user's choice.
            var dataLineageControl = (GetVisibleUserControl() as IPanelWithDataLineage)?.GetDataLineageControl();
            if (dataLineageControl != null)
            {
                dataLineageControl.ShowColumns = showColumns;
            }
            DataLineageColumnsVisibilityEvent?.Invoke(this, new BoolEventArgs(showColumns));
        }

        /// <summary>
        /// Does nothing when the visible panel has no lineage control.
        /// </summary>
        public void ChangeLineageDiagramZoom(bool zoomIn) =>
            (GetVisibleUserControl() as IPanelWithDataLineage)?.GetDataLineageControl()?.ChangeZoom(zoomIn);

        /// <summary>
        /// Progress highlights are always cleared; tab highlights only when forceAll is true.
        /// </summary>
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

        /// <summary>
        /// Shows the area again, which HideContentPanel may have hidden.
        /// </summary>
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
            // With no panel, no edit tracker or nothing edited, the caller may continue without a
            // dialog.
            var panel = GetVisibleUserControl();
            if (panel?.Edit == null || !panel.Edit.IsEdited)
            {
                return true;
            }
            // Traced: Cancel returns false and runs no action; Yes runs the first action and
            // returns what Save(true) returns; No runs both actions and returns true.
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

        /// <summary>
        /// Copies the descriptions of the documentation into another one the user chooses, which is read again after.
        /// </summary>
        public void CopyDescriptions(DBTreeNode focusedNode)
        {
            if (focusedNode == null || !ContinueAfterPossibleChanges())
            {
                return;
            }
            // Only documentations whose class allows importing and copying descriptions are
            // offered as destinations.
            var destinations = lifetimeScope.Resolve<INavigationDataLayerController>().GetDatabaseMenuObjects().Values
                .Where(x => SharedDatabaseClassEnum.MayImportAndCopyDescriptions(x.DatabaseClass));
            using var form = new CopyDescriptionsForm(FindForm(), focusedNode, destinations, lifetimeScope.Resolve<Databases.Services.IDatabaseCopyService>());
            if (form.ShowDialog(FindForm()) == DialogResult.OK)
            {
                // The destination is reloaded in the tree so it shows the copied descriptions.
                navigationController.ReloadOrAddContainer(form.Destination.DatabaseId, form.Destination.ObjectTypeEnum,
                    form.Destination.DatabaseClass ?? SharedDatabaseClassEnum.DatabaseClass.Database);
            }
        }

        public void DataLineageColumnsVisibilityChanged(bool areColumnsVisible) =>
            DataLineageColumnsVisibilityEvent?.Invoke(this, new BoolEventArgs(areColumnsVisible));

        public void DataLineageModeChanged(bool isDiagramVisible) =>
            DataLineageDiagramVisibilityEvent?.Invoke(this, new BoolEventArgs(isDiagramVisible));

        public void DataLineageTabVisibilityChanged(bool showFlowsColumnButton, bool showZoomButtons, DataLineageUserControl dataLineageUserControl) =>
            DataLineageTabVisibilityEvent?.Invoke(this, new DoubleBoolEventArgs(showFlowsColumnButton, showZoomButtons));

        /// <summary>
        /// Opens the editor of the opened object's kind: the table, procedure, report or lookup designer.
        /// </summary>
        public void DesignSelectedObject()
        {
            // The checks run in order (table-like, procedure-like, report-like, lookup); any other
            // type opens nothing.
            var node = objectViewer.CurrentlyOpenedDBTreeNode;
            if (SharedObjectTypeEnum.IsTableLikeObject(node?.ObjectType))
            {
                EditTable(node);
            }
            else if (SharedObjectTypeEnum.IsProcedureLikeObject(node?.ObjectType))
            {
                EditProcedure(node);
            }
            else if (SharedObjectTypeEnum.IsReportLikeObject(node?.ObjectType))
            {
                EditReport(node);
            }
            else if (node?.ObjectType == SharedObjectTypeEnum.ObjectType.Lookup)
            {
                EditLookupValues(node);
            }
        }

        public void EditConstraintHandler() { }
        /// <summary>
        /// Opens the custom fields' editor; after a save the fields are read again and the panels show them when next loaded.
        /// </summary>
        public void EditCustomFields()
        {
            try
            {
                // The form is limited to the number of custom fields the licence allows.
                using var form = new CustomFieldsForm(FindForm(), Licence.GetCustomFieldsLimit());
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // The order matters: LoadCustomFields clears the refresh flag, so the flag is
                    // set after it and stays set for the panels' next load.
                    LoadCustomFields();
                    ForceRefreshCustomFieldsControlsOnNextLoading();
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while opening the custom fields:", FindForm());
            }
        }
        public void EditCustomConnectors() { }
        public void AddCustomConnector() { }
        public void EditDisplayOptionsOnERD() { }

        /// <summary>
        /// Opens the lookup's designer on its stored values.
        /// </summary>
        public void EditLookupValues(DBTreeNode node)
        {
            // A lookup's designer has no schema of its own, so the node keeps its current schema.
            EditInDesigner(node, () => new Forms.Lookups.DesignLookupForm(FindForm(), node, CustomFieldsSupport,
                lifetimeScope.Resolve<Workflows.Controllers.IWorkflowsDataController>(), lifetimeScope.Resolve<History.Services.IHistoryInserterService>(),
                lifetimeScope.Resolve<IDataProfilingService>(), lifetimeScope.Resolve<IDataProfilingManagerService>()),
                form => (node.Schema, form.LookupDesigner.Name, form.LookupDesigner.Title));
        }

        /// <summary>
        /// Opens the procedure designer on the stored procedure-like object and its parameters.
        /// </summary>
        public void EditProcedure(DBTreeNode node)
        {
            EditInDesigner(node, () => new DesignProcedureForm(FindForm(), node, CustomFieldsSupport, lifetimeScope.Resolve<History.Services.IHistoryInserterService>()),
                form => (form.ProcedureDesigner.Schema, form.ProcedureDesigner.Name, form.ProcedureDesigner.Title));
        }

        public void EditRelationHandler() { }

        /// <summary>
        /// A report is edited as it is designed by hand: its names and its visualizations, in the table designer.
        /// </summary>
        public void EditReport(DBTreeNode invokingNode) => EditTable(invokingNode);

        public void EditSelectedERDLink() { }

        /// <summary>
        /// Opens the table designer on the stored table-like object and its columns.
        /// </summary>
        public void EditTable(DBTreeNode node)
        {
            EditInDesigner(node, () => new DesignTableForm(FindForm(), node, CustomFieldsSupport, lifetimeScope.Resolve<History.Services.IHistoryInserterService>(),
                lifetimeScope.Resolve<History.Services.IHistoryService>()),
                form => (form.TableDesigner.Schema, form.TableDesigner.Name, form.TableDesigner.Title));
        }

        /// <summary>
        /// Shows a designer on a stored object once unsaved changes are settled; after a save the node, the tree and the
        /// open object take the saved names.
        /// </summary>
        private void EditInDesigner<TForm>(DBTreeNode node, Func<TForm> createForm, Func<TForm, (string Schema, string Name, string Title)> getSaved)
            where TForm : Form
        {
            // Nothing opens for a null node or when the user cancels over unsaved changes.
            if (node == null || !ContinueAfterPossibleChanges())
            {
                return;
            }
            try
            {
                // The names are read through getSaved while the form is still undisposed, inside
                // the using scope.
                using var form = createForm();
                if (form.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }
                (node.Schema, node.BaseName, node.Title) = getSaved(form);
                // The controller is null until Setup has run, hence the conditional call.
                navigationController?.AfterRenamingNode(node);
                objectViewer.AfterRenamingNode(node);
                GetVisibleSummaryUserControl()?.RefreshData();
            }
            catch (Exception exception)
            {
                // The message names the object's type, e.g. "Error while opening the " followed by
                // the type's singular name and a colon.
                GeneralExceptionHandling.Handle(exception, "Error while opening the " + SharedObjectTypeEnum.TypeToStringForSingle(node.ObjectType) + ":", FindForm());
            }
        }

        public void FillHighlights(ResultItem row, bool allowChangingTab = true, SharedObjectTypeEnum.ObjectType? elementType = null)
        {
            // Refills the visible panel's progress highlights; the row and the tab arguments do
            // not change what is filled.
            GetVisibleUserControl()?.FillControlProgressHighlights();
        }

        public void ForceRefreshCustomFieldsControlsOnNextLoading() => forceRefreshCustomFields = true;

        /// <summary>
        /// Opens the documentation generator with the node's documentation chosen (all of them
        /// for the repository, a domain or no node).
        /// </summary>
        public void GenerateDocumentation(DBTreeNode invokingNode)
        {
            // A null node is what ShowDocReportForm passes, which opens the generator for all
            // documentations.
            using var docWizardForm = new DocWizardForm(DocWizardForm.GetDocumentations(invokingNode), Tools.Export.Universal.TemplatesFactory.MakeHtmlTemplatesManager(FindForm()));
            docWizardForm.ShowDialog(FindForm());
        }

        public BaseSummaryUserControl GetSummaryControl(SharedObjectTypeEnum.ObjectType objectType)
        {
            // TryGetValue leaves the value null when the type has no entry.
            summaryControls.TryGetValue(objectType, out var control);
            return control;
        }

        public BaseSummaryUserControl GetVisibleSummaryUserControl() =>
            objectPanel.Controls.OfType<BaseSummaryUserControl>().FirstOrDefault(x => x.Visible);

        /// <summary>
        /// Only the first visible panel counts; a hidden one or a non-panel control such as the
        /// home page is skipped.
        /// </summary>
        public BasePanelControl GetVisibleUserControl() =>
            objectPanel.Controls.OfType<BasePanelControl>().FirstOrDefault(x => x.Visible);

        public bool GetWaitFormVisibility() => waitFormVisible;

        /// <summary>
        /// Shows the home page: the welcome page's sections for the repository's documentations.
        /// </summary>
        public void GoHome()
        {
            // The area is emptied and the viewer closed before the home page is added, and
            // listeners are told that no object is open.
            ClearDataPanel();
            objectViewer.Close();
            OpenedObjectChanged?.Invoke(null);
            var homePage = new Onboarding.Home.Controls.HomePageControl { Dock = DockStyle.Fill };
            objectPanel.Controls.Add(homePage);
            try
            {
                // Choosing a documentation on the home page opens its container node, defaulting
                // to the plain database class.
                homePage.LoadPage(lifetimeScope.Resolve<INavigationDataLayerController>().GetDatabaseMenuObjects().Values,
                    database => navigationController.OpenContainerNode(database.Id, database.DatabaseClass ?? SharedDatabaseClassEnum.DatabaseClass.Database));
            }
            catch (Exception exception)
            {
                // A loading error is reported while the home page stays in the area.
                GeneralExceptionHandling.Handle(exception, FindForm());
            }
        }

        public void HideSearchPanelOnEscapeKey(Keys key)
        {
            // Only the Escape key hides the panel; other keys are ignored.
            if (key == Keys.Escape && BrivitroDesktop.SearchPanel != null)
            {
                BrivitroDesktop.SearchPanel.Visible = false;
            }
        }

        public void HideHistoryPanelOnEscapeKey(Keys key) { }

        /// <summary>
        /// Loads descriptions (of a glossary: definitions) from pasted rows or a file into the documentation's objects.
        /// </summary>
        public void ImportDescription(DBTreeNode invokingNode)
        {
            if (invokingNode == null || !ContinueAfterPossibleChanges())
            {
                return;
            }
            using var form = new ImportDescriptionsForm(FindForm(), invokingNode, CustomFieldsSupport, lifetimeScope.Resolve<History.Services.IHistoryInserterService>());
            if (form.ShowDialog(FindForm()) == DialogResult.OK)
            {
                // Refreshes the visible summary so the imported descriptions show.
                GetVisibleSummaryUserControl()?.RefreshData();
            }
        }

        /// <summary>
        /// Opens the dialog that imports the lookup's values from its linked columns.
        /// </summary>
        public void ImportLookupValues(DBTreeNode dbTreeNode)
        {
            if (dbTreeNode == null)
            {
                return;
            }

            // Fresh profiling services are built for each call and their switch mode read before
            // the form opens.
            var dataProfilingManagerService = new DataProfilingManagerService();
            var dataProfilingService = new DataProfilingService(StaticData.UnitOfWork, dataProfilingManagerService, new DataProfiling.Tools.ColumnProfilingTypeConverter());
            dataProfilingService.RefreshDataProfilingKillerSwitchMode();
            Forms.Lookups.LookupsHelper.ShowImportLookupValuesForm(dbTreeNode.Id, dbTreeNode.Name, this, dataProfilingService, dataProfilingManagerService);
        }


        public void InvokeSaveButtonChangeEvent() => SaveButtonChangeEvent?.Invoke(this, EventArgs.Empty);
        public void InvokeHideDeletedLineageChangedEvent() => HideDeletedLineageChanged?.Invoke(this, EventArgs.Empty);

        public void LoadCustomFields()
        {
            // Reloads the custom field definitions with the licence limit and clears the pending
            // refresh flag.
            CustomFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit());
            forceRefreshCustomFields = false;
        }

        /// <summary>
        /// Opens the object of the search panel's selected row, on the tab of its element, and marks
        /// the words found.
        /// </summary>
        public void OpenCurrentlySelectedSearchRow()
        {
            // Nothing happens when the search panel is missing or has no selected row.
            var row = BrivitroDesktop.SearchPanel?.SelectedResult;
            if (row == null)
            {
                return;
            }
            // The documentation is always opened as a plain database, and the object and element
            // types are parsed from the row's strings.
            navigationController.OpenElementInObjectNode(row.DocumentationId, SharedDatabaseClassEnum.DatabaseClass.Database, row.ObjectId,
                SharedObjectTypeEnum.StringToType(row.ObjectType), row.ElementId, SharedObjectTypeEnum.StringToType(row.ElementType));
            FillHighlights(row);
        }
        public void OpenDataTab(ResultItem row) => FillHighlights(row);

        /// <summary>
        /// Copies a domain or area node (its areas, links and history with it) and reloads the tree,
        /// through the program's duplication manager and tree controllers.
        /// </summary>
        public void DuplicateDomainArea(DBTreeNode dbTreeNode)
        {
            // The manager receives the tree controllers and custom fields it needs to insert the
            // copy.
            lifetimeScope.Resolve<IDuplicateDomainAreaManager>().Duplicate(dbTreeNode,
                lifetimeScope.Resolve<INavigationDataLayerController>(), lifetimeScope.Resolve<IMenuProgressController>(), CustomFieldsSupport);
        }

        /// <summary>
        /// Shows the page of the opened tree node (none for the nodes without one) and reads its object.
        /// </summary>
        public void OpenPageControl(bool showControl = true, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode = null, Data.MetadataServer.Model.DependencyRow.DependencyNodeCommonType? dependencyType = null, string filterColumn = null)
        {
            // Without a tree node only the area's visibility changes.
            if (treeNode != null)
            {
                var node = treeNode.ToDBTreeNode();
                // A page is created, with the node passed into its constructor, only for nodes the
                // page shows; other nodes get a null page.
                var page = ObjectPageUserControl.Shows(node) ? lifetimeScope.Resolve<ObjectPageUserControl>(TypedParameter.From(node)) : null;
                ShowObjectControl(page, node);
                // The page reads its object after ShowObjectControl has placed it in the area and
                // wired it.
                page?.ReadObject();
                // The viewer is opened again, this time with the tree node itself.
                objectViewer.Open(null, treeNode);
            }
            // A false value hides the area even after a page was shown.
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

            // Nothing is shown for a null node.
            Forms.Lookups.LookupsHelper.ShowPreviewLookupValuesForm(dbTreeNode.Id, dbTreeNode.ContainerId, dbTreeNode.Name, this);
        }

        public void ProfileMultipleTables(DBTreeNode dbTreeNode) => OpenProfileForm(dbTreeNode);
        public void ProfileSingleTable(DBTreeNode dbTreeNode) => OpenProfileForm(dbTreeNode);

        public void RebuildHomePage(bool forceReload)
        {
            // Without forcing, the home page is rebuilt only while no object is open.
            if (forceReload || objectViewer.CurrentlyOpenedDBTreeNode == null)
            {
                GoHome();
            }
        }

        public void RefreshObjectProgress(bool showWaitForm, int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            var panel = GetVisibleUserControl();
            // Refreshes only when the visible panel shows that very object; both id and type must
            // match, since objects of different types can share an id.
            if (panel?.CurrentNode != null && panel.CurrentNode.Id == objectId && panel.CurrentNode.ObjectType == objectType)
            {
                panel.FillControlProgressHighlights();
            }
        }

        public void RefreshProfilingInVisibleTableSummaryControl() => GetVisibleSummaryUserControl()?.RefreshData();

        public void RefreshProgressIfShown(bool showWaitForm = false, DBTreeNode mainNode = null)
        {
            var panel = GetVisibleUserControl();
            // Panels whose progress is hidden are left alone.
            if (panel != null && panel.ProgressIsVisible)
            {
                panel.FillControlProgressHighlights();
            }
        }

        public void ReloadDataAfterProfiling() => GetVisibleSummaryUserControl()?.RefreshData();

        public void ReloadUserControlAfterMovingNode(DBTreeNode movedDBTreeNode)
        {
            // Compares node references, so only the same node instance the viewer holds raises the
            // event.
            if (objectViewer.CurrentlyOpenedDBTreeNode == movedDBTreeNode)
            {
                OpenedObjectChanged?.Invoke(movedDBTreeNode);
            }
        }

        public void ResetOnboardings() => global::Brivitro.App.Onboarding.OnboardingSupport.ResetShownMessages();

        public void RestoreDefaultTabView() => GetVisibleUserControl()?.RestoreDefaultTabsOrder();

        /// <summary>
        /// Saves the open panel through its own save; false when it could not save.
        /// </summary>
        public bool Save(bool changingPages)
        {
            // With no panel there is nothing to save and the result is true; the save button is
            // updated in either case.
            bool saved = GetVisibleUserControl()?.Save(changingPages) ?? true;
            InvokeSaveButtonChangeEvent();
            return saved;
        }

        public void SaveUserColumns()
        {
            // Saves the column settings of every registered summary control, shown or not.
            foreach (var summary in summaryControls.Values)
            {
                summary.SaveColumns();
            }
        }

        public void SaveVisibleControl() => Save(false);

        public void SelectDependencyObject(Data.MetadataServer.Model.DependencyRow dependency) =>
            navigationController.OpenDependencyRow(dependency);

        /// <summary>
        /// Opens the lookup in the navigation and shows the values tab of its panel.
        /// </summary>
        public void SelectLookupAndShowValueTab(int lookupId, int lookupDatabaseId, char valuesStatus = 'A')
        {
            // The tab changes only when opening the lookup succeeded and the visible panel
            // supports switching tabs.
            if (navigationController.OpenObjectNode(lookupDatabaseId, GetDocumentationClass(lookupDatabaseId), lookupId, SharedObjectTypeEnum.ObjectType.Lookup))
            {
                (GetVisibleUserControl() as ITabChangable)?.ChangeTab(SharedObjectTypeEnum.ObjectType.LookupValue);
            }
        }

        /// <summary>
        /// The class of a documentation as the navigation knows it (a plain database when it does not).
        /// </summary>
        private SharedDatabaseClassEnum.DatabaseClass GetDocumentationClass(int documentationId)
        {
            // A documentation unknown to the navigation gives the plain database class, e.g. an id
            // missing from the menu objects maps to Database.
            lifetimeScope.Resolve<INavigationDataLayerController>().GetDatabaseMenuObjects().TryGetValue(documentationId, out var documentation);
            return documentation?.DatabaseClass ?? SharedDatabaseClassEnum.DatabaseClass.Database;
        }

        public void SelectObjectAndShowDataLineageTab(SharedObjectTypeEnum.ObjectType objectType, ObjectEventArgs databaseEventArgs, int? processId,
            bool selectDiagramTab = false, bool showColumns = false)
        {
            // Both ribbon toggles follow the requested tab and column state.
            DataLineageDiagramVisibilityEvent?.Invoke(this, new BoolEventArgs(selectDiagramTab));
            DataLineageColumnsVisibilityEvent?.Invoke(this, new BoolEventArgs(showColumns));
        }

        /// <summary>
        /// Opens the object that a row of the schema imports and changes names.
        /// </summary>
        public void SelectSchemaImportsAndChangesObject(SchemaImportsAndChangesObjectModel schemaImportsAndChangesObjectModel)
        {
            // The pattern match skips a null model or a model without a database id.
            if (schemaImportsAndChangesObjectModel?.DatabaseId is int databaseId)
            {
                navigationController.OpenObjectNode(databaseId, GetDocumentationClass(databaseId), schemaImportsAndChangesObjectModel.ObjectId,
                    SharedObjectTypeEnum.StringToType(schemaImportsAndChangesObjectModel.ObjectType));
            }
        }

        public void SetAddDataLinkButtonVisibility(ManageLinksEventArgs visibility) => AddDataLinkVisibilityEvent?.Invoke(this, visibility);
        public void SetAddPrimaryKeyButtonVisibility(BoolEventArgs visibility) => AddPrimaryKeyVisibilityEvent?.Invoke(this, visibility);
        public void SetHideLineageButtonVisibility(BoolEventArgs visibility) => HideLineageButtonVisibilityEvent?.Invoke(this, visibility);
        public void SetAddRelationButtonVisibility(BoolEventArgs visibility) => AddRelationVisibilityEvent?.Invoke(this, visibility);
        public void SetAddUniqueKeyButtonVisibility(BoolEventArgs visibility) => AddUniqueKeyVisibilityEvent?.Invoke(this, visibility);
        public void SetBannerFunctionality() { }
        public void SetEditConstraintButtonVisibility(BoolEventArgs visibility) => EditConstraintVisibilityEvent?.Invoke(this, visibility);
        public void SetEditRelationButtonVisibility(BoolEventArgs visibility) => EditRelationVisibilityEvent?.Invoke(this, visibility);
        public void SetERDGroupVisibility(BoolEventArgs visibility)
        {
            // A null argument counts as hidden, so the viewer is told the ERD is not visible.
            objectViewer.IsERDVisible = visibility?.Value == true;
            ERDGroupVisibilityEvent?.Invoke(this, visibility);
        }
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
            // The wait cursor follows the flag on this control and its children.
            UseWaitCursor = visible;
        }

        public void ShowDataLinksButtons(SharedObjectTypeEnum.ObjectType objectType) { }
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
            // Returns whether suggestions were requested, which is false when they are switched
            // off or before Setup.
            if (!ShowSuggestions || GetSuggestedDescriptions == null)
            {
                return false;
            }
            GetSuggestedDescriptions(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Opens the import screen for the node's documentation, to import the source's changes.
        /// </summary>
        public void Synchronize(DBTreeNode dBTreeNode, bool manualDatabaseImportChanges = false)
        {
            // Nothing opens for a null node or when the user cancels over unsaved changes; the row
            // carries the custom fields support.
            if (dBTreeNode != null && ContinueAfterPossibleChanges())
            {
                ShowImportScreen(new ConnectAndSynchForm(new Classes.Synchronize.DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(dBTreeNode.ContainerId), CustomFieldsSupport)));
            }
        }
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
            // Empties the object area and closes the viewer once the opened node is gone.
            ClearDataPanel();
            objectViewer.Close();
        }

        /// <summary>
        /// Opens what the link kept by the program names (the folder of a class's containers, a container, or an object
        /// in it), when it is for the repository signed in to, and tells what could not be opened.
        /// </summary>
        public void OpenNodeFromUrlProtocol()
        {
            var urlProtocolArgsService = lifetimeScope.Resolve<Tools.URLProtocol.IUrlProtocolArgsService>();
            var args = urlProtocolArgsService.GetUrlProtocolArgs();
            // When there are no arguments, or a repository connection has to come first, the
            // arguments are not cleared and the method returns.
            if (args == null || urlProtocolArgsService.ShouldConnectToRepository())
            {
                return;
            }
            // Cleared before anything opens, so the same link is not opened a second time.
            urlProtocolArgsService.Clear();

            bool containerOpened = false;
            bool objectOpened = false;
            if (args.IsFolderOfContainers())
            {
                // A folder link opens the folder node for the container class the link names.
                containerOpened = navigationController.OpenContainersFolderNode(args.ContainerDatabaseClass.Value);
            }
            else if (args.IsCorrectContainer())
            {
                // Without a class in the link, the class is looked up from the navigation by
                // container id.
                var containerClass = args.ContainerDatabaseClass ?? GetDocumentationClass(args.ContainerId);
                containerOpened = navigationController.OpenContainerNode(args.ContainerId, containerClass);
                // The object is opened only after its container opened and only when the link
                // names a valid object.
                objectOpened = containerOpened && args.IsCorrectObject()
                    && navigationController.OpenObjectNode(args.ContainerId, containerClass, args.ObjectId, args.ObjectType);
            }
            // Both results go to the dialog handler, which decides what to report.
            lifetimeScope.Resolve<Tools.URLProtocol.IUrlProtocolDialogHandler>().ShowErrorDialogIfNeeded(args, objectOpened, containerOpened, FindForm());
        }

        public void ReloadTermTypes() => GlossarySupport.LoadTermRelationshipTypes();

        public void InvokeErdSavedEvent() => ErdSavedEvent?.Invoke();
        public void InvokeGoingToNodeEndedEvent() => GoingToNodeEndedEvent?.Invoke();

        public void ResumeDrawing()
        {
            // Traced: two SuspendDrawing calls give a count of 2 and one SuspendLayout; the first
            // resume drops it to 1 and does nothing, and the second reaches 0, resumes layout and
            // repaints. A resume at 0 is ignored.
            if (drawingSuspendCount > 0 && --drawingSuspendCount == 0)
            {
                ResumeLayout(true);
                Refresh();
            }
        }

        public bool SuspendDrawing()
        {
            // Only the first call of a nested series suspends layout; it always returns true.
            if (drawingSuspendCount++ == 0)
            {
                SuspendLayout();
            }
            return true;
        }

        public string GetRepositoryName() => StaticData.CurrentRepository;

        public void RestoreGridColumnsOrder() => RestoreDefaultTabView();

        /// <summary>
        /// The single Steward Hub window this control opens, kept so a second request reuses it.
        /// </summary>
        private global::Brivitro.App.StewardHub.Forms.StewardHubForm stewardHubForm;

        /// <summary>
        /// Opens the Steward Hub window, or brings the open one to the front.
        /// </summary>
        public void OpenStewardHub()
        {
            // A closed window is disposed, so a new one is created in that case; either way the
            // window is activated.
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
                // The window is closed only when the licence lacks the functionality and a window
                // exists.
                stewardHubForm?.Close();
            }
        }
    }
}
