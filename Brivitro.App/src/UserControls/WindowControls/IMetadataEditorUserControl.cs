/*
 * Declares the full contract of the metadata editor window. It exposes support objects for
 * business domains, glossaries, custom fields, data domains, data links and manual databases, plus
 * a large set of notification events. Its commands take a DBTreeNode, a search ResultItem or an id
 * and type pair to add, edit, open, profile, synchronize or document repository objects. Summary
 * panels reach it through ISummaryUserControl.MainControl. It hands summary and panel controls
 * back through GetSummaryControl, GetVisibleSummaryUserControl and GetVisibleUserControl. Button
 * state is declared twice: as Set…Visibility methods that take event-args objects, and as
 * …VisibilityEvent events.
 */
using Brivitro.App.Data.EventArgsDef;
using Brivitro.App.MenuTree;
using Brivitro.App.NavigationControl;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Search;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.App.UserControls.SchemaImportsAndChanges.Model;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.Shared.Enums;
using Brivitro.Shared.RecentProjectsLibrary;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using System;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.WindowControls
{
    public interface IMetadataEditorUserControl
    {
        /// <summary>
        /// OpenedObjectChanged is an Action&lt;DBTreeNode&gt; event, so handlers receive the node
        /// directly instead of a sender and EventArgs pair.
        /// </summary>
        event Action<DBTreeNode> OpenedObjectChanged;

        BusinessDomainClassSupport BusinessDomainSupport { get; }
        GlossaryClassSupport GlossarySupport { get; }
        CustomFieldsSupport CustomFieldsSupport { get; }
        DataDomainClassSupport DataDomainSupport { get; }
        MetadataEditorUserControlFeatures.DataLinksSupport DataLinksSupport { get; }
        bool GoingToNodeInProgress { get; }
        ManualDatabaseClassSupport ManualDatabaseSupport { get; }
        ManualReportingClassSupport ManualReportingSupport { get; }

        /// <summary>
        /// Unlike the other properties above it, ShowSuggestions has a setter.
        /// </summary>
        bool ShowSuggestions { get; set; }
        SplashScreenManager SplashScreenManager { get; }
        event EventHandler AddDataLinkVisibilityEvent;
        event EventHandler AddPrimaryKeyVisibilityEvent;
        event EventHandler AddRelationVisibilityEvent;
        event EventHandler AddUniqueKeyVisibilityEvent;
        event EventHandler DatabaseAddedEvent;
        event EventHandler DataLineageColumnsVisibilityEvent;
        event EventHandler DataLineageDiagramVisibilityEvent;
        event EventHandler DataLineageTabVisibilityEvent;
        event EventHandler DependencyTreeListFocusedEvent;
        event EventHandler EditConstraintVisibilityEvent;
        event EventHandler EditRelationVisibilityEvent;
        /// <summary>
        /// ErdSavedEvent and GoingToNodeEndedEvent are Action events with no arguments. C# lets
        /// only the declaring class raise an event, and the interface declares public
        /// InvokeErdSavedEvent and InvokeGoingToNodeEndedEvent methods alongside them.
        /// </summary>
        event Action ErdSavedEvent;
        event Action GoingToNodeEndedEvent;
        event EventHandler ImportLookupValuesVisibilityEvent;
        event EventHandler AreaDescriptionTabSelectedEvent;
        event EventHandler ModuleERDNodeSelectedEvent;
        event EventHandler AreaERDTabSelectedEvent;
        event EventHandler OpenInWebVisibilityEvent;
        event EventHandler PreviewLookupVisibilityEvent;
        event EventHandler ProfileColumnVisibilityEvent;
        event EventHandler ProfileTableVisibilityEvent;
        event EventHandler RefreshBarButtonText;
        event EventHandler RemoveConstraintVisibilityEvent;
        event EventHandler RemoveDependencyVisibilityEvent;
        event EventHandler RestoreDefaultTabViewVisibilityEvent;
        event EventHandler SaveButtonChangeEvent;
        event EventHandler WebDependentButtonsVisibilityEvent;
        /// <summary>
        /// EventHandler&lt;object&gt; gives handlers an untyped payload, which they must cast
        /// themselves.
        /// </summary>
        event EventHandler<object> CustomConnectorsClosedEvent;
        event EventHandler HideDeletedLineageChanged;
        /// <summary>
        /// The payload here is the same BoolEventArgs type that SetHideLineageButtonVisibility
        /// takes.
        /// </summary>
        event EventHandler<Data.EventArgsDef.BoolEventArgs> HideLineageButtonVisibilityEvent;

        /// <summary>
        /// GetSuggestedDescriptions and OpenRecentEvent are delegate-typed properties, not events.
        /// Any holder of the interface can overwrite the whole handler chain by assignment, invoke
        /// it directly, or clear it by assigning null.
        /// </summary>
        EventHandler GetSuggestedDescriptions { get; set; }
        EventHandler<RecentProject> OpenRecentEvent { get; set; }

        void AddBusinessDomain();
        void AddGlossary();
        void AddTerm(Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermTypes termType);
        void AddConstraintHandler();
        /// <summary>
        /// A call written AddDatabase() with no arguments binds to this parameterless overload,
        /// because C# prefers the candidate that needs no default values filled in. The overload
        /// below is reached only when at least one argument is passed.
        /// </summary>
        void AddDatabase();
        /// <summary>
        /// isCopyingConnection defaults to false and dbTreeNode to null. For example,
        /// AddDatabase(true, node) binds here.
        /// </summary>
        void AddDatabase(bool isCopyingConnection = false, DBTreeNode dbTreeNode = null);
        void AddDataDomain();
        void AddManualDatabase();
        void AddManualReporting();
        /// <summary>
        /// Unlike the parameterless Add… commands around it, AddArea requires the parent node.
        /// </summary>
        void AddArea(DBTreeNode parentNode);
        void AddNewPostIt();
        void AddPrimaryKey();
        void AddRelationHandler();
        void AddUniqueKey();
        void ChangeLineageDiagramColumnsVisibility(bool showColumns);
        void ChangeLineageDiagramZoom(bool zoomIn);
        /// <summary>
        /// forceAll defaults to false, so ClearAllSearchHighlights() is the same call as
        /// ClearAllSearchHighlights(false).
        /// </summary>
        void ClearAllSearchHighlights(bool forceAll = false);
        /// <summary>
        /// Both flags are optional, so ClearControlHighlights() is the same call as
        /// ClearControlHighlights(true, false).
        /// </summary>
        void ClearControlHighlights(bool clearControlHighlights = true, bool forceTabsAll = false);
        void HideContentPanel();
        void ClearDataPanel();
        /// <summary>
        /// Returns a bool to the caller. Both callbacks are optional and default to null.
        /// </summary>
        bool ContinueAfterPossibleChanges(Action ifChangedNoCancelAction = null, Action ifChangedNoAction = null);
        void CopyDescriptions(DBTreeNode focusedNode);
        void DataLineageColumnsVisibilityChanged(bool areColumnsVisible);
        void DataLineageModeChanged(bool isDiagramVisible);
        void DataLineageTabVisibilityChanged(bool showFlowsColumnButton, bool showZoomButtons, DataLineageUserControl dataLineageUserControl);
        void DesignSelectedObject();
        void EditConstraintHandler();
        void EditCustomFields();
        void EditCustomConnectors();
        void AddCustomConnector();
        void EditDisplayOptionsOnERD();
        void EditLookupValues(DBTreeNode node);
        void EditProcedure(DBTreeNode node);
        void EditRelationHandler();
        void EditReport(DBTreeNode invokingNode);
        void EditSelectedERDLink();
        void EditTable(DBTreeNode node);
        /// <summary>
        /// allowChangingTab defaults to true and elementType to null, so FillHighlights(row) passes
        /// true and no element type.
        /// </summary>
        void FillHighlights(ResultItem row, bool allowChangingTab = true,
            Shared.Enums.SharedObjectTypeEnum.ObjectType? elementType = null);

        void ForceRefreshCustomFieldsControlsOnNextLoading();

        void GenerateDocumentation(DBTreeNode invokingNode);
        /// <summary>
        /// GetSummaryControl selects by ObjectType, while the two GetVisible… methods below take no
        /// key.
        /// </summary>
        BaseSummaryUserControl GetSummaryControl(Shared.Enums.SharedObjectTypeEnum.ObjectType objectType);
        BaseSummaryUserControl GetVisibleSummaryUserControl();
        BasePanelControl GetVisibleUserControl();
        /// <summary>
        /// Pairs with SetWaitFormVisibility(bool), which is declared further down.
        /// </summary>
        bool GetWaitFormVisibility();
        void GoHome();
        void HideSearchPanelOnEscapeKey(Keys key);
        void HideHistoryPanelOnEscapeKey(Keys key);
        void ImportDescription(DBTreeNode invokingNode);
        void ImportLookupValues(DBTreeNode dbTreeNode);
        void InvokeSaveButtonChangeEvent();
        void InvokeHideDeletedLineageChangedEvent();
        void LoadCustomFields();
        void OpenCurrentlySelectedSearchRow();
        void OpenDataTab(ResultItem row);
        /// <summary>
        /// Every parameter is optional: showControl defaults to true and the rest to null, so
        /// OpenPageControl() equals OpenPageControl(true, null, null, null).
        /// </summary>
        void OpenPageControl(bool showControl = true, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode = null, Data.MetadataServer.Model.DependencyRow.DependencyNodeCommonType? dependencyType = null, string filterColumn = null);
        void PreviewLookup(DBTreeNode dbTreeNode);
        void ProfileMultipleTables(DBTreeNode dbTreeNode);
        void ProfileSingleTable(DBTreeNode dbTreeNode);
        void RebuildHomePage(bool forceReload);
        /// <summary>
        /// Takes an explicit object id and type plus a required wait-form flag.
        /// RefreshProgressIfShown instead defaults showWaitForm to false and mainNode to null.
        /// </summary>
        void RefreshObjectProgress(bool showWaitForm, int objectId, SharedObjectTypeEnum.ObjectType objectType);
        void RefreshProfilingInVisibleTableSummaryControl();
        void RefreshProgressIfShown(bool showWaitForm = false, DBTreeNode mainNode = null);
        void ReloadDataAfterProfiling();
        void ReloadUserControlAfterMovingNode(DBTreeNode movedDBTreeNode);
        void ResetOnboardings();
        void RestoreDefaultTabView();
        bool Save(bool changingPages);
        void SaveUserColumns();
        void SaveVisibleControl();
        void SelectDependencyObject(Data.MetadataServer.Model.DependencyRow dependency);
        /// <summary>
        /// valuesStatus defaults to the character 'A' when the caller omits it.
        /// </summary>
        void SelectLookupAndShowValueTab(int lookupId, int lookupDatabaseId, char valuesStatus = 'A');
        /// <summary>
        /// processId is nullable but has no default, so callers must always pass it, even when it
        /// is null. selectDiagramTab and showColumns both default to false.
        /// </summary>
        void SelectObjectAndShowDataLineageTab(Shared.Enums.SharedObjectTypeEnum.ObjectType objectType,
            ObjectEventArgs databaseEventArgs, int? processId,
            bool selectDiagramTab = false, bool showColumns = false);
        void SelectSchemaImportsAndChangesObject(SchemaImportsAndChangesObjectModel schemaImportsAndChangesObjectModel);

        /// <summary>
        /// Each Set…Visibility method from here down takes one event-args object rather than a
        /// plain bool. Most take BoolEventArgs; ManageLinksEventArgs, DoubleBoolEventArgs and
        /// ErdButtonArgs appear once each.
        /// </summary>
        void SetAddDataLinkButtonVisibility(ManageLinksEventArgs visibility);
        void SetAddPrimaryKeyButtonVisibility(BoolEventArgs visibility);

        void SetHideLineageButtonVisibility(BoolEventArgs visibility);
        void SetAddRelationButtonVisibility(BoolEventArgs visibility);
        void SetAddUniqueKeyButtonVisibility(BoolEventArgs visibility);
        void SetBannerFunctionality();
        void SetEditConstraintButtonVisibility(BoolEventArgs visibility);
        void SetEditRelationButtonVisibility(BoolEventArgs visibility);
        void SetERDGroupVisibility(BoolEventArgs visibility);
        void SetERDRemoveButtonVisibility(ErdButtonArgs e);
        void SetImportLookupValuesButtonVisibility(BoolEventArgs visibility);
        void SetAreaPositionButtonsVisibility(BoolEventArgs visibility);
        void SetMoveDependencyButtonsVisibility(BoolEventArgs visibility);
        void SetOpenInWebButtonVisibility(BoolEventArgs visibility);
        void SetPreviewLookupButtonVisibility(DoubleBoolEventArgs visibility);
        void SetProfileColumnButtonVisibility(BoolEventArgs visibility);
        void SetRemoveConstraintButtonVisibility(BoolEventArgs visibility);
        void SetRemoveDependencyButtonVisibility(BoolEventArgs visibility);
        void SetRestoreDefaultTabViewVisibility(BoolEventArgs visibility);
        /// <summary>
        /// Setup receives the owner form, the navigation-history and breadcrumb controllers and an
        /// AutoMapper IMapper as arguments rather than through properties.
        /// </summary>
        void Setup(Form owner, INavigationHistoryController navigationHistoryController, IBreadCrumbsController breadCrumbsController, AutoMapper.IMapper mapper);
        void SetWaitFormVisibility(bool visible);
        void ShowDataLinksButtons(SharedObjectTypeEnum.ObjectType objectType);
        void ShowDocCreator(DBTreeNode dbTreeNode);
        void ShowDocReportForm();
        void ShowRelationAndConstraintButtons();
        void ShowSearchPanel();
        bool ShowSuggestedEntities();
        /// <summary>
        /// Synchronize and SynchronizeSchema have the same parameters, and
        /// manualDatabaseImportChanges defaults to false in both.
        /// </summary>
        void Synchronize(DBTreeNode dBTreeNode, bool manualDatabaseImportChanges = false);
        void SynchronizeSchema(DBTreeNode dbTreeNode, bool manualDatabaseImportChanges = false);
        /// <summary>
        /// Refresh(), Focus() and FindForm() have the same signatures as public members of
        /// System.Windows.Forms.Control. A class deriving from Control can therefore satisfy them
        /// with its inherited members.
        /// </summary>
        void Refresh();
        bool Focus();
        Form FindForm();
        /// <summary>
        /// Every parameter is optional and defaults to null. selectedTablesId accepts any
        /// IEnumerable&lt;int&gt;, so either a list or an array of ids fits.
        /// </summary>
        void OpenProfileForm(DBTreeNode selectedNode = null, int? selectedColumnId = null, System.Collections.Generic.IEnumerable<int> selectedTablesId = null, DBTreeNode focusedNode = null);
        void AfterRemovingNode();
        void OpenNodeFromUrlProtocol();
        void ReloadTermTypes();
        void InvokeErdSavedEvent();
        void InvokeGoingToNodeEndedEvent();
        void ResumeDrawing();
        /// <summary>
        /// SuspendDrawing returns a bool while ResumeDrawing takes no argument. A caller that needs
        /// that result must keep it itself between the two calls.
        /// </summary>
        bool SuspendDrawing();
        string GetRepositoryName();
        void RestoreGridColumnsOrder();
        void OpenStewardHub();
        void RefreshStewardHubButtonVisibility();
    }
}
