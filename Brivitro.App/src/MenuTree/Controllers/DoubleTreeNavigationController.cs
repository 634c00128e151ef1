/*
 * Coordinates two linked navigation trees: a containers tree and a content tree that lists what is
 * inside the opened container. Both trees are kept in step with a navigation data layer and the
 * object viewer. The trees are supplied through SetControls and the viewer through Setup after
 * construction, so SetControls must run before nearly every other member. Edits such as titles,
 * workflow statuses, links and schema flags are written onto data-layer objects first, and then
 * one or both trees are refreshed or rebuilt. Opening anything loads the owning container in the
 * containers tree first, then opens the node in the content tree. Reloads back up the opened,
 * focused and expanded nodes, rebuild the trees, then restore them, and hide drawing and show a
 * wait form only where nothing else already has.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.App.Classes;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.App.Enums;
using Brivitro.App.Forms;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.PanelControls.Appearance;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using Brivitro.Import.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.MenuTree.Controllers
{
    public class DoubleTreeNavigationController : IDoubleTreeNavigationController, INavigationController
    {
        #region Fields

        /// <summary>
        /// Holds the menu objects that this controller changes in place. It is also asked to clear,
        /// reload or refresh data before the trees are redrawn.
        /// </summary>
        private readonly INavigationDataLayerController navigationDataLayerController;
        /// <summary>
        /// Workflow data. It is reloaded together with the navigation data by both
        /// ReloadWholeNavigation and InitNavigationAsync.
        /// </summary>
        private readonly IWorkflowsDataController workflowsDataController;
        /// <summary>
        /// Assigned only by SetControls, not by the constructor, so it stays null until SetControls
        /// runs and every delegating member fails before that.
        /// </summary>
        private ContainersMenuControl containersMenuControl;
        /// <summary>
        /// The content tree, also assigned by SetControls. It supplies OpenedContainer,
        /// IncludeNestedAreas and ViewType to the public properties.
        /// </summary>
        private ContentMenuControl contentMenuControl;
        /// <summary>
        /// Assigned by Setup. It is read only while backing up the opened node, through
        /// null-conditional access, so an absent viewer just means no opened node is remembered.
        /// </summary>
        private IObjectViewer objectViewer;

        #endregion

        #region Properties

        public DBTreeNode RepositoryNode => containersMenuControl.RepositoryNode;
        public DBTreeNode ContainerNode => contentMenuControl.OpenedContainer;
        public bool IncludeNestedAreas => contentMenuControl.IncludeNestedAreas;
        public ViewType ViewType => contentMenuControl.ViewType;
        /// <summary>
        /// Resolved from BrivitroDesktop.MainControl on each access rather than cached, so it
        /// always targets the current main control.
        /// </summary>
        private IMetadataEditorUserControl MetadataEditorUserControl => BrivitroDesktop.MainControl;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores only the two data controllers. The trees and the viewer arrive later through
        /// SetControls and Setup.
        /// </summary>
        public DoubleTreeNavigationController(INavigationDataLayerController navigationDataLayerController, IWorkflowsDataController workflowsDataController)
        {
            this.navigationDataLayerController = navigationDataLayerController;
            this.workflowsDataController = workflowsDataController;
        }

        #endregion

        #region Methods

        public void Setup(IObjectViewer objectViewer)
        {
            this.objectViewer = objectViewer;
        }

        /// <summary>
        /// Only a node flagged as a container loads content. A null node or any non-container node
        /// empties the content tree instead, so passing a table node clears the list rather than
        /// failing.
        /// </summary>
        public void LoadContentTree(DBTreeNode containerNode)
        {
            if (containerNode?.IsContainer == true)
            {
                contentMenuControl.LoadContentTree(containerNode);
            }
            else
            {
                contentMenuControl.ClearData();
            }
        }

        /// <summary>
        /// Changes the title on the shared data-layer object and redraws both trees so every node
        /// that shows it picks up the new text. If the data layer returns null, nothing is changed
        /// or refreshed.
        /// </summary>
        public void UpdateObjectTitle(int objectId, SharedObjectTypeEnum.ObjectType objectType, string newTitle)
        {
            var dataObject = navigationDataLayerController.GetOrAddObjectToDataLayer(objectId, objectType);
            if (dataObject != null)
            {
                dataObject.Title = newTitle;
                RefreshNavigation();
            }
        }

        /// <summary>
        /// Returns false if workflow status was not actually changed
        /// </summary>
        public bool UpdateObjectWorkflowStatus(int objectId, SharedObjectTypeEnum.ObjectType objectType, int newStatusId)
        {
            // Example: a stored status of 3 and newStatusId 3 returns false with no refresh. A
            // stored null, or a stored 2, is set to 3, both trees are refreshed, and the method
            // returns true. A null data object also returns false.
            var dataObject = navigationDataLayerController.GetOrAddObjectToDataLayer(objectId, objectType);
            if (dataObject != null)
            {
                // A missing status counts as different, so the first assignment always triggers a
                // refresh.
                if (!dataObject.WorkflowStatusId.HasValue || dataObject.WorkflowStatusId.Value != newStatusId)
                {
                    dataObject.WorkflowStatusId = newStatusId;
                    RefreshNavigation();
                    return true;
                }
            }
            return false;
        }

        public void RefreshNavigation()
        {
            // Both trees keep their focused node across the refresh. The header is set after the
            // content tree has been refreshed.
            containersMenuControl.RefreshTree(rememberFocusedNode: true);
            contentMenuControl.RefreshTree(rememberFocusedNode: true);
            contentMenuControl.SetDockPanelHeader();
        }

        /// <summary>
        /// Must be called before any method that touches either tree, including the RepositoryNode,
        /// ContainerNode, IncludeNestedAreas and ViewType properties.
        /// </summary>
        public void SetControls(ContainersMenuControl containersMenuControl, ContentMenuControl contentMenuControl)
        {
            this.containersMenuControl = containersMenuControl;
            this.contentMenuControl = contentMenuControl;
        }

        /// <summary>
        /// Unknown database ids are ignored silently. Only the content tree is refreshed, keeping
        /// its focused node.
        /// </summary>
        public void UpdateDatabaseObject(int databaseId, bool? showSchemaOverride)
        {
            if (navigationDataLayerController.GetDatabaseMenuObjects().TryGetValue(databaseId, out var databaseObject))
            {
                databaseObject.ShowSchemaOverride = showSchemaOverride;
                contentMenuControl.RefreshTree(rememberFocusedNode: true);
            }
        }

        /// <summary>
        /// Ends in-place name editing in both trees. Both reload paths call it first, before the
        /// trees are rebuilt.
        /// </summary>
        public void CloseEditors()
        {
            containersMenuControl.CloseTreeEditor();
            contentMenuControl.CloseTreeEditor();
        }

        /// <summary>
        /// Order matters: the links are reloaded in the data layer before the content tree re-reads
        /// it. Progress for that one object is then recalculated with a wait form.
        /// </summary>
        public void ReloadObjectLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            navigationDataLayerController.ReloadObjectLinks(objectId, objectType);
            contentMenuControl.ReloadDataFromDataLayer();
            MetadataEditorUserControl.RefreshObjectProgress(showWaitForm: true, objectId, objectType);
        }

        /// <summary>
        /// Full reload. It discards and re-fetches all navigation data, reloads supporting lookups
        /// and search state, rebuilds the trees, and restores what the user had opened, focused and
        /// expanded. Progress is recalculated only when refreshProgress is set.
        /// </summary>
        public void ReloadWholeNavigation(
            bool showWaitForm,
            bool refreshProgress,
            ProgressTypeModel progressTypeModel = null,
            bool rememberOpenedNode = true,
            bool rememberFocusedNode = true,
            bool rememberExpandedNodes = true)
        {
            // Closes editors before the backup so an open editor does not outlive the nodes it is
            // attached to.
            CloseEditors();

            // The flag records whether this call suspended drawing. It is resumed at the end only
            // in that case, so nested callers are not resumed early.
            bool wasSuspended = MetadataEditorUserControl.SuspendDrawing();

            // Reads the wait form state first so it is shown and hidden only when it was not
            // already visible. An outer caller's wait form is left alone.
            bool waitFormVisibilityBefore = BrivitroDesktop.SplashScreenManager.IsSplashFormVisible;

            if (showWaitForm && waitFormVisibilityBefore == false)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, true);
            }

            // The backup must be taken before ClearAllData, because it reads node data and index
            // paths from the trees as they stand now.
            CreateBackupForReloading(rememberOpenedNode, rememberFocusedNode, rememberExpandedNodes,
                out NodeData contentFocusedNodeBackupData, out List<NodeData> contentExpandedNodesBackupData, out List<int> contentSelectedNodeTreeIndexPath,
                out NodeData containersFocusedNodeBackupData, out List<NodeData> containersExpandedNodesBackupData, out List<int> containersSelectedNodeTreeIndexPath,
                out NodeData openedNodeData, out List<int> openedNodePath, out NodeData openedContainerNode, out List<int> openedContainerNodePath);

            // Clears the data layer and then force-loads it again, so the trees built below read
            // freshly loaded data.
            navigationDataLayerController.ClearAllData();
            navigationDataLayerController.ForceLoadingData();
            workflowsDataController.ReloadData();

            // Custom fields are loaded with the licence limit, and glossary relationship types are
            // reloaded, before the trees are rebuilt.
            MetadataEditorUserControl.CustomFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit());
            MetadataEditorUserControl.GlossarySupport.LoadTermRelationshipTypes();
            BrivitroDesktop.MainForm.SetFunctionality();
            // Rebuilds the containers tree from the newly loaded data. The content tree is
            // reloaded later, during restoration, when the previously opened container is
            // reopened.
            containersMenuControl.LoadContainersTree();
            containersMenuControl.RefreshDockPanelHeader();

            // Search databases, custom fields, highlights and search support are reset so they do
            // not point at data from before the reload.
            SearchController.RefreshSearchDatabases();
            SearchController.RefreshSearchCustomFields();
            BrivitroDesktop.MainControl.ClearAllSearchHighlights(false);
            BrivitroDesktop.MainControl.GetVisibleUserControl()?.SetTabsProgressHighlights();
            BrivitroDesktop.MainControl.ClearControlHighlights(true, false);

            BrivitroDesktop.SearchPanel.ResetSearchSupport();

            // Runs after all data is reloaded. It reopens the previous object or container, or
            // falls back to the home page.
            RestoreBackupAfterReloading(rememberOpenedNode, rememberFocusedNode, rememberExpandedNodes,
                contentFocusedNodeBackupData, contentExpandedNodesBackupData, contentSelectedNodeTreeIndexPath,
                containersFocusedNodeBackupData, containersExpandedNodesBackupData, containersSelectedNodeTreeIndexPath,
                openedNodeData, openedNodePath, openedContainerNode, openedContainerNodePath);

            // Progress is reloaded in the data layer first, then pushed into both trees, then the
            // trees are refreshed so the new values are drawn.
            if (refreshProgress)
            {
                navigationDataLayerController.ReloadProgress(showWaitForm, progressTypeModel);
                RefreshProgressInTree(showWaitForm);
                RefreshNavigation();
            }
            
            if (wasSuspended)
            {
                MetadataEditorUserControl.ResumeDrawing();
            }

            if (showWaitForm && waitFormVisibilityBefore == false)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, false);
            }
        }

        /// <summary>
        /// Startup counterpart of ReloadWholeNavigation. It awaits the asynchronous data load and
        /// has no backup, restore, wait form, drawing suspension or progress step. Workflows are
        /// reloaded before the data layer is cleared here, and custom fields and glossary types are
        /// read through BrivitroDesktop rather than the main control.
        /// </summary>
        public async Task InitNavigationAsync()
        {
            workflowsDataController.ReloadData();
            navigationDataLayerController.ClearAllData();
            await navigationDataLayerController.ForceLoadingDataAsync();
            BrivitroDesktop.CustomFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit());
            BrivitroDesktop.GlossarySupport.LoadTermRelationshipTypes();
            
            BrivitroDesktop.MainForm.SetFunctionality();
            containersMenuControl.LoadContainersTree();
            containersMenuControl.RefreshDockPanelHeader();

            SearchController.RefreshSearchDatabases();
            SearchController.RefreshSearchCustomFields();
            BrivitroDesktop.MainControl.ClearAllSearchHighlights(false);
            BrivitroDesktop.MainControl.GetVisibleUserControl()?.SetTabsProgressHighlights();
            BrivitroDesktop.MainControl.ClearControlHighlights(true, false);

            BrivitroDesktop.SearchPanel.ResetSearchSupport();
        }

        /// <summary>
        /// Only updates the data layer: removals are applied before additions and null arrays are
        /// skipped. No tree is refreshed here, so callers that need the change shown must refresh
        /// the trees themselves.
        /// </summary>
        public void RefreshNavigationAfterChangingDomainsLinks(LinkedObject[] removedLinks, LinkedObject[] addedLinks)
        {
            if (removedLinks != null)
            {
                foreach (var link in removedLinks)
                {
                    navigationDataLayerController.DeleteLink(link);
                }
            }

            if (addedLinks != null)
            {
                foreach (var link in addedLinks)
                {
                    navigationDataLayerController.AddNewLink(link);
                }
            }
        }

        /// <summary>
        /// Rebuilds the trees from data already held in the data layer, without clearing or
        /// re-fetching it. Unlike the full reload, it also keeps each tree's scroll position.
        /// </summary>
        public void ReloadDataFromDataLayer(bool showWaitForm, bool rememberOpenedNode, bool rememberFocusedNode, bool rememberExpandedNodes)
        {
            CloseEditors();

            bool wasSuspended = MetadataEditorUserControl.SuspendDrawing();

            bool waitFormVisibilityBefore = BrivitroDesktop.SplashScreenManager.IsSplashFormVisible;

            if (showWaitForm && waitFormVisibilityBefore == false)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, true);
            }

            // The top visible node index is captured before anything changes and restored only
            // after the opened and focused nodes are back, so restoring focus cannot leave the
            // scroll position shifted.
            containersMenuControl.SetTopVisibleNodeIndex();
            contentMenuControl.SetTopVisibleNodeIndex();

            CreateBackupForReloading(rememberOpenedNode, rememberFocusedNode, rememberExpandedNodes,
                out NodeData contentFocusedNodeBackupData, out List<NodeData> contentExpandedNodesBackupData, out List<int> contentSelectedNodeTreeIndexPath,
                out NodeData containersFocusedNodeBackupData, out List<NodeData> containersExpandedNodesBackupData, out List<int> containersSelectedNodeTreeIndexPath,
                out NodeData openedNodeData, out List<int> openedNodePath, out NodeData openedContainerNode, out List<int> openedContainerNodePath);

            containersMenuControl.LoadContainersTree();
            containersMenuControl.RefreshDockPanelHeader();

            RestoreBackupAfterReloading(rememberOpenedNode, rememberFocusedNode, rememberExpandedNodes,
                contentFocusedNodeBackupData, contentExpandedNodesBackupData, contentSelectedNodeTreeIndexPath,
                containersFocusedNodeBackupData, containersExpandedNodesBackupData, containersSelectedNodeTreeIndexPath,
                openedNodeData, openedNodePath, openedContainerNode, openedContainerNodePath);

            containersMenuControl.RestoreTopVisibleNodeIndex();
            contentMenuControl.RestoreTopVisibleNodeIndex();

            if (wasSuspended)
            {
                MetadataEditorUserControl.ResumeDrawing();
            }

            if (showWaitForm && waitFormVisibilityBefore == false)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, false);
            }
        }

        /// <summary>
        /// Tries three ways to reopen what was open. First it uses the node's data, meaning its id
        /// and type. If that fails, it reloads the old container's content and opens the saved
        /// index path inside it. If that also fails, it opens the container at its saved path in
        /// the containers tree. The home page is shown if all three fail.
        /// </summary>
        private void RestoreBackupAfterReloading(
            bool rememberOpenedNode,
            bool rememberFocusedNode,
            bool rememberExpandedNodes,
            NodeData contentFocusedNodeBackupData,
            List<NodeData> contentExpandedNodesBackupData,
            List<int> contentSelectedNodeTreeIndexPath,
            NodeData containersFocusedNodeBackupData,
            List<NodeData> containersExpandedNodesBackupData,
            List<int> containersSelectedNodeTreeIndexPath,
            NodeData openedNodeData,
            List<int> openedNodePath,
            NodeData openedContainerNode,
            List<int> openedContainerNodePath)
        {
            bool objectOpened = false;
            if (rememberOpenedNode)
            {
                if (openedNodeData != null)
                {
                    objectOpened = OpenNodeByNodeData(openedNodeData);
                }

                // This second attempt needs both the opened container's data and the content index
                // path. The container is searched for by id and type in the rebuilt tree.
                if (!objectOpened && openedContainerNode != null && openedNodePath != null)
                {
                    var openedContainerNodeInTree = FindContainerNode(openedContainerNode.Id.Value, openedContainerNode.Type);
                    if (openedContainerNodeInTree != null)
                    {
                        LoadContentTree(openedContainerNodeInTree?.ToDBTreeNode());
                        // Opens by position, so a node at the same path is opened even if its
                        // identity changed in the reload.
                        objectOpened = contentMenuControl.OpenNodeByNodesIndexes(openedNodePath);
                    }
                }

                if (!objectOpened)
                {
                    objectOpened = containersMenuControl.OpenNodeByNodesIndexes(openedContainerNodePath);
                }
            }

            // Also reached whenever rememberOpenedNode is false, because objectOpened is never set
            // then, so such reloads always end on the home page.
            if (!objectOpened)
            {
                MetadataEditorUserControl.GoHome();
            }

            // Focus and expansion are restored after the opened node, containers tree before
            // content tree, each using its own backup.
            containersMenuControl.RestoreFromBackup(rememberFocusedNode, rememberExpandedNodes, containersFocusedNodeBackupData, containersExpandedNodesBackupData, containersSelectedNodeTreeIndexPath);
            contentMenuControl.RestoreFromBackup(rememberFocusedNode, rememberExpandedNodes, contentFocusedNodeBackupData, contentExpandedNodesBackupData, contentSelectedNodeTreeIndexPath);

        }

        /// <summary>
        /// The content tree is backed up before the containers tree. The opened node is stored
        /// twice, as data and as an index path, so restoration can fall back from identity to
        /// position. All four opened-node outputs stay null unless rememberOpenedNode is true.
        /// </summary>
        private void CreateBackupForReloading(bool rememberOpenedNode, bool rememberFocusedNode, bool rememberExpandedNodes,
            out NodeData contentFocusedNodeBackupData, out List<NodeData> contentExpandedNodesBackupData, out List<int> contentSelectedNodeTreeIndexPath,
            out NodeData containersFocusedNodeBackupData, out List<NodeData> containersExpandedNodesBackupData, out List<int> containersSelectedNodeTreeIndexPath,
            out NodeData openedNodeData, out List<int> openedNodePath, out NodeData openedContainerNode, out List<int> openedContainerNodePath)
        {
            contentMenuControl.BackupMenu(rememberFocusedNode, rememberExpandedNodes, out contentFocusedNodeBackupData,
                out contentExpandedNodesBackupData, out contentSelectedNodeTreeIndexPath);
            containersMenuControl.BackupMenu(rememberFocusedNode, rememberExpandedNodes, out containersFocusedNodeBackupData,
                out containersExpandedNodesBackupData, out containersSelectedNodeTreeIndexPath);
            openedNodeData = null;
            openedNodePath = null;
            openedContainerNode = null;
            openedContainerNodePath = null;
            if (rememberOpenedNode)
            {
                // With no viewer or no opened node, these are null and restoration skips the first
                // two reopening attempts.
                openedNodeData = objectViewer?.CurrentlyOpenedDBTreeNode?.GetNodeData();
                openedNodePath = objectViewer?.CurrentlyOpenedTreeListNode?.GetNodePath();

                // The opened container comes from the content control. Its path is looked up in
                // the containers tree and is null if the tree no longer has it.
                if (this.ContainerNode != null)
                {
                    openedContainerNode = this.ContainerNode.GetNodeData();
                    openedContainerNodePath = this.FindContainerNode(this.ContainerNode.Id, this.ContainerNode.ObjectType)?.GetNodePath();
                }

            }
        }

        /// <summary>
        /// Reloads only the content tree from the data layer, under suspended drawing. The
        /// containers tree is left as it is.
        /// </summary>
        public void ReloadOpenedContainerContent(bool rememberFocusedNode, bool rememberExpandedNode)
        {
            bool wasSuspended = MetadataEditorUserControl.SuspendDrawing();
            contentMenuControl.ReloadDataFromDataLayer(rememberFocusedNode, rememberExpandedNode);

            if (wasSuspended)
            {
                MetadataEditorUserControl.ResumeDrawing();
            }
        }

        /// <summary>
        /// Makes sure the container exists in the data layer, reloads its whole contents from the
        /// repository, and then rebuilds both trees from the data layer. The opened, focused and
        /// expanded nodes are remembered and no wait form is shown.
        /// </summary>
        public void ReloadOrAddContainer(int containerId, SharedObjectTypeEnum.ObjectType containerType, SharedDatabaseClassEnum.DatabaseClass containerClass)
        {
            navigationDataLayerController.GetOrAddObjectToDataLayer(containerId, containerType);
            navigationDataLayerController.ReloadWholeContainerFromRepository(containerId, containerClass);
            ReloadDataFromDataLayer(false, true, true, true);
        }

        /// <summary>
        /// Adds or fetches the object in the data layer, then reloads only the content tree from
        /// the data layer.
        /// </summary>
        public void AddObjectNode(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            navigationDataLayerController.GetOrAddObjectToDataLayer(objectId, objectType);
            contentMenuControl.ReloadDataFromDataLayer();
        }

        /// <summary>
        /// Same as AddObjectNode but reloads the containers tree, for objects shown as containers.
        /// </summary>
        public void AddContainerNode(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            navigationDataLayerController.GetOrAddObjectToDataLayer(objectId, objectType);
            containersMenuControl.ReloadDataFromDataLayer();
        }

        /// <summary>
        /// The containers tree adds and opens the node itself. Search databases and the home page
        /// are refreshed afterwards so they include the new container.
        /// </summary>
        public void AddAndOpenContainerNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, int? parentId = null, SharedDatabaseClassEnum.DatabaseClass? parentClass = null)
        {
            containersMenuControl.AddAndOpenContainerNode(containerId, containerClass, parentId, parentClass);
            SearchController.RefreshSearchDatabases();
            MetadataEditorUserControl.RebuildHomePage(false);
        }

        public void AddAndOpenObjectNode(
            int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // The object is put into the data layer first so the content tree can find it when the
            // container is opened.
            navigationDataLayerController.GetOrAddObjectToDataLayer(objectId, objectType);
            OpenObjectNode(containerId, containerClass, objectId, objectType);
        }

        /// <summary>
        /// Overload that identifies the container by object type. A missing container id or type
        /// returns false before drawing is suspended. A missing object id or type returns false
        /// after the container has already been loaded. The finally block resumes drawing on every
        /// exit, exceptions included.
        /// </summary>
        private bool OpenObjectNode(int? containerId, SharedObjectTypeEnum.ObjectType? containerType,
            int? objectId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            var opened = false;

            try
            {
                if (!containerId.HasValue || !containerType.HasValue)
                {
                    return false;
                }

                opened = MetadataEditorUserControl.SuspendDrawing();
                containersMenuControl.LoadContainerNode(containerId.Value, containerType.Value);

                if (!objectId.HasValue || !objectType.HasValue)
                {
                    return false;
                }

                return contentMenuControl.OpenObjectNode(objectId.Value, objectType.Value);
            }
            finally
            {
                if (opened)
                {
                    MetadataEditorUserControl.ResumeDrawing();
                }
            }
        }

        /// <summary>
        /// Same flow as the private overload, but the container is identified by database class.
        /// </summary>
        public bool OpenObjectNode(int? containerId, SharedDatabaseClassEnum.DatabaseClass? containerClass,
            int? objectId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            var opened = false;

            try
            {
                if (!containerId.HasValue || !containerClass.HasValue)
                {
                    return false;
                }

                opened = MetadataEditorUserControl.SuspendDrawing();
                containersMenuControl.LoadContainerNode(containerId.Value, containerClass.Value);

                if (!objectId.HasValue || !objectType.HasValue)
                {
                    return false;
                }

                return contentMenuControl.OpenObjectNode(objectId.Value, objectType.Value);
            }
            finally
            {
                if (opened)
                {
                    MetadataEditorUserControl.ResumeDrawing();
                }
            }
        }

        public bool OpenObjectNode(IGoTo goToObject)
        {
            // Converts the string container class and object type to enums before delegating to
            // the class-based overload.
            return OpenObjectNode(goToObject.ContainerId, SharedDatabaseClassEnum.StringToType(goToObject.ContainerClass), goToObject.ObjectId, SharedObjectTypeEnum.StringToType(goToObject.ObjectType));
        }

        /// <summary>
        /// The result of opening is ignored. If an element id is present, the tab for the element's
        /// type is selected on whatever control is then visible. The element id itself is used only
        /// as a presence check.
        /// </summary>
        public void OpenElementInObjectNode(IGoToExtended goToExtendedObject)
        {
            OpenObjectNode(goToExtendedObject);

            if (goToExtendedObject.ElementId.HasValue)
            {
                if (MetadataEditorUserControl.GetVisibleUserControl() is ITabChangable objectControl)
                {
                    objectControl.ChangeTab(SharedObjectTypeEnum.StringToType(goToExtendedObject.ElementObjectType));
                }
            }
        }

        /// <summary>
        /// Typed version of the method above: it opens the object and then switches the visible
        /// control's tab to elementType when an element id is given.
        /// </summary>
        public void OpenElementInObjectNode(int? containerId, SharedDatabaseClassEnum.DatabaseClass? containerClass,
            int? objectId, SharedObjectTypeEnum.ObjectType? objectType,
            int? elementId, SharedObjectTypeEnum.ObjectType? elementType)
        {
            OpenObjectNode(containerId, containerClass, objectId, objectType);

            if (elementId.HasValue)
            {
                if (MetadataEditorUserControl.GetVisibleUserControl() is ITabChangable objectControl)
                {
                    objectControl.ChangeTab(elementType);
                }
            }
        }

        /// <summary>
        /// Shows the wait form through the main control and hides it again only if this call showed
        /// it. Drawing is resumed only if this call suspended it.
        /// </summary>
        public bool OpenContainerNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, int? parentContainerId = null)
        {
            bool waitFormVisibility = MetadataEditorUserControl.GetWaitFormVisibility();
            if (!waitFormVisibility)
            {
                MetadataEditorUserControl.SetWaitFormVisibility(true);
            }

            var previouslyDrawingSuspended = MetadataEditorUserControl.SuspendDrawing();

            var openedContainer = containersMenuControl.OpenContainerNode(containerId, containerClass, parentContainerId);

            if (previouslyDrawingSuspended)
            {
                MetadataEditorUserControl.ResumeDrawing();
            }

            if (!waitFormVisibility)
            {
                MetadataEditorUserControl.SetWaitFormVisibility(false);
            }

            return openedContainer;
        }

        /// <summary>
        /// Chooses the container for the folder: the linkable container id is preferred over the
        /// plain container id, with -1 when both are missing. The linkable class is preferred over
        /// ContainerClass, which falls back to the enum's default value. The content tree then
        /// opens the folder.
        /// </summary>
        public bool OpenContentFolderNode(NodeData nodeData, bool expandFolderNodeAfterOpening = false)
        {
            var previouslyDrawingSuspended = false;

            try
            {
                previouslyDrawingSuspended = MetadataEditorUserControl.SuspendDrawing();

                containersMenuControl.LoadContainerNode(
                    nodeData.LinkableContainerId ?? nodeData.ContainerId ?? -1,
                    nodeData.LinkableContainerClass ?? nodeData.ContainerClass.GetValueOrDefault());

                return contentMenuControl.OpenFolderNode(nodeData, expandFolderNodeAfterOpening);
            }
            finally
            {
                if (previouslyDrawingSuspended)
                {
                    MetadataEditorUserControl.ResumeDrawing();
                }
            }
        }

        /// <summary>
        /// Opens a top-level folder of the containers tree for the given database class, under
        /// suspended drawing.
        /// </summary>
        public bool OpenContainersFolderNode(SharedDatabaseClassEnum.DatabaseClass databaseClass)
        {
            var previouslyDrawingSuspended = MetadataEditorUserControl.SuspendDrawing();

            bool isOpenedFolder = containersMenuControl.OpenFolderNode(databaseClass);

            if (previouslyDrawingSuspended)
            {
                MetadataEditorUserControl.ResumeDrawing();
            }

            return isOpenedFolder;
        }

        /// <summary>
        /// The container is always loaded. The folder inside it is opened only when
        /// objectsContainedInFolder is given, so a null value leaves just the container loaded.
        /// </summary>
        public void OpenContentFolderNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, SharedObjectTypeEnum.ObjectType? objectsContainedInFolder,
            object customInfo, bool expandFolderNodeAfterOpening = false)
        {
            var previouslyDrawingSuspended = MetadataEditorUserControl.SuspendDrawing();

            containersMenuControl.LoadContainerNode(containerId, containerClass);
            if (objectsContainedInFolder.HasValue)
            {
                contentMenuControl.OpenFolderNode(objectsContainedInFolder.Value, customInfo, expandFolderNodeAfterOpening);
            }

            if (previouslyDrawingSuspended)
            {
                MetadataEditorUserControl.ResumeDrawing();
            }
        }
        /// <summary>
        /// A null node, or one whose node data is null, returns false without opening anything.
        /// </summary>
        public bool OpenNode(DBTreeNode dbTreeNode)
        {
            var dbTreeNodeData = dbTreeNode?.GetNodeData();
            if (dbTreeNodeData == null) return false;
            return OpenNodeByNodeData(dbTreeNodeData);
        }

        /// <summary>
        /// Dispatches on the node type to the matching way of opening it. A wait form is shown
        /// unless one is already visible, and it is hidden in the finally block on every exit,
        /// including the exceptions thrown for missing ids or classes.
        /// </summary>
        public bool OpenNodeByNodeData(NodeData nodeData)
        {
            var waitFormVisibilityBefore = BrivitroDesktop.SplashScreenManager.IsSplashFormVisible;
            bool opened = false;
            try
            {
                if (waitFormVisibilityBefore == false)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, true);
                }

                switch (nodeData.Type)
                {
                    case SharedObjectTypeEnum.ObjectType.Home:
                        BrivitroDesktop.MainControl.GoHome();
                        return true;
                    case SharedObjectTypeEnum.ObjectType.Folder:
                    case SharedObjectTypeEnum.ObjectType.Repository:
                        // Folders and repositories inside a linkable container are opened in the
                        // content tree. Otherwise they are handled like the DataSources folder,
                        // opened by class in the containers tree.
                        if (nodeData.LinkableContainerId != null)
                        {
                            return OpenContentFolderNode(nodeData);
                        }

                        goto case SharedObjectTypeEnum.ObjectType.DataSources;

                    case SharedObjectTypeEnum.ObjectType.DataSources:
                        if (nodeData.Class == null) throw new Exception($"NodeData of folder {nodeData.Type} does not have a class");
                        return OpenContainersFolderNode(nodeData.Class.Value);

                    case SharedObjectTypeEnum.ObjectType.Glossary:
                    case SharedObjectTypeEnum.ObjectType.DataModel:
                        // A glossary or data model inside a linkable container is opened like an
                        // ordinary object through the default branch. Otherwise it is handled as a
                        // documentation container, like Domain.
                        if (SharedObjectTypeEnum.IsLinkableContainer(nodeData.ContainerType))
                        {
                            goto default;
                        }

                        goto case SharedObjectTypeEnum.ObjectType.Domain;

                    case SharedObjectTypeEnum.ObjectType.Domain:
                        // First tries to open the node as an object in its linkable container,
                        // preferring the container's class over its type. If that does not open
                        // it, the node is opened as a container by its own id and class.
                        if (nodeData.Id == null) throw new Exception($"NodeData of documentation {nodeData.Type} does not have an id");
                        if (nodeData.LinkableContainerId != null)
                        {
                            if (nodeData.LinkableContainerClass != null)
                            {
                                opened = OpenObjectNode(nodeData.LinkableContainerId, nodeData.LinkableContainerClass, nodeData.Id.Value, nodeData.Type);
                            }
                            else if (nodeData.LinkableContainerType != null)
                            {
                                opened = OpenObjectNode(nodeData.LinkableContainerId, nodeData.LinkableContainerType, nodeData.Id.Value, nodeData.Type);
                            }
                        }

                        if (opened) return opened;

                        if (nodeData.Class == null) throw new Exception($"NodeData of documentation {nodeData.Type} does not have a class");

                        return OpenContainerNode(nodeData.Id.Value, nodeData.Class.Value);

                    // Areas are opened as containers with ContainerId passed as the parent
                    // container id.
                    case SharedObjectTypeEnum.ObjectType.Area:
                        if (nodeData.Class == null) throw new Exception($"NodeData of documentation {nodeData.Type} does not have a class");
                        if (nodeData.Id == null) throw new Exception($"NodeData of documentation {nodeData.Type} does not have an id");
                        return OpenContainerNode(nodeData.Id.Value, nodeData.Class.Value, nodeData.ContainerId);

                    // Attribute nodes are opened as folders in the content tree, not as single
                    // objects.
                    case SharedObjectTypeEnum.ObjectType.Attribute:
                        return OpenContentFolderNode(nodeData);

                    // The container is chosen in this order: linkable container with class, then
                    // linkable container with type, then container with class, then container with
                    // type. If none applies, the method returns false without opening anything. Id
                    // must be set, because Id.Value is read in each branch.
                    default:
                        if (nodeData.LinkableContainerId != null && nodeData.LinkableContainerClass != null)
                        {
                            opened = OpenObjectNode(nodeData.LinkableContainerId, nodeData.LinkableContainerClass, nodeData.Id.Value, nodeData.Type);
                        }
                        else if (nodeData.LinkableContainerId != null && nodeData.LinkableContainerType != null)
                        {
                            opened = OpenObjectNode(nodeData.LinkableContainerId, nodeData.LinkableContainerType, nodeData.Id.Value, nodeData.Type);
                        }
                        else if (nodeData.ContainerId != null && nodeData.ContainerClass != null)
                        {
                            opened = OpenObjectNode(nodeData.ContainerId, nodeData.ContainerClass, nodeData.Id.Value, nodeData.Type);
                        }
                        else if (nodeData.ContainerId != null && nodeData.ContainerType != null)
                        {
                            opened = OpenObjectNode(nodeData.ContainerId, nodeData.ContainerType, nodeData.Id.Value, nodeData.Type);
                        }

                        return opened;
                }
            }
            finally
            {
                if (!waitFormVisibilityBefore)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, false);
                }
            }
        }

        /// <summary>
        /// Searches the containers tree only. It returns null when no node matches.
        /// </summary>
        public TreeListNode FindContainerNode(int containerId, SharedObjectTypeEnum.ObjectType containerType)
        {
            return containersMenuControl.FindContainerNode(containerId, containerType);
        }

        /// <summary>
        /// Searches the content tree only, which lists just the opened container's objects.
        /// </summary>
        public TreeListNode FindObjectNode(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return contentMenuControl.FindObjectNode(objectId, objectType);
        }

        public IEnumerable<DBTreeNode> GetAllGlossaryNodes()
        {
            return containersMenuControl.GetAllGlossaryNodes();
        }

        public IEnumerable<DBTreeNode> GetAllDataSourcesNodes()
        {
            return containersMenuControl.GetAllDataSourcesNodes();
        }

        public IEnumerable<DBTreeNode> GetAllDataDomainsNodes()
        {
            return containersMenuControl.GetAllDataDomainsNodes();
        }

        public IEnumerable<DBTreeNode> GetAllBusinessDomainsNodes()
        {
            return containersMenuControl.GetAllBusinessDomainsNodes();
        }

        /// <summary>
        /// Refreshes the object in the data layer, then looks up the same id and type in both
        /// trees, because the renamed node may appear as a container, an object or both. A null
        /// node does nothing.
        /// </summary>
        public void AfterRenamingNode(DBTreeNode dBTreeNode)
        {
            if (dBTreeNode == null)
            {
                return;
            }

            navigationDataLayerController.RefreshObjectInDataLayer(dBTreeNode.Id, dBTreeNode.ObjectType);

            // refresh container in navigation tree
            var containerNodeToRefresh = containersMenuControl.FindContainerNode(dBTreeNode.Id, dBTreeNode.ObjectType);
            containerNodeToRefresh?.Refresh();

            // refresh object in navigation tree
            var objectNodeToRefresh = contentMenuControl.FindObjectNode(dBTreeNode.Id, dBTreeNode.ObjectType);
            objectNodeToRefresh?.Refresh();

            // update header in case the node renamed is the opened one
            contentMenuControl.SetDockPanelHeader();
        }

        /// <summary>
        /// Builds a tree node from a grid or search row. It fetches the menu object from the data
        /// layer and the owning database or glossary menu object. Example: a summary row for a
        /// table with Id 15 gives a MenuObjectDBTreeNode, while a Database row or Id 0 gives null.
        /// Null input returns null, and an unsupported type throws NotImplementedException.
        /// </summary>
        public DBTreeNode CreateNodeFromObject(object sourceObject)
        {
            if (sourceObject == null) return null;

            if (sourceObject is RegularObjectForSummaryView regularObjectForSummaryView)
            {
                if (regularObjectForSummaryView.ObjectTypeEnum != SharedObjectTypeEnum.ObjectType.Database
                    && regularObjectForSummaryView.Id > 0)
                {
                    var dataObject = navigationDataLayerController.GetOrAddObjectToDataLayer(regularObjectForSummaryView.Id, regularObjectForSummaryView.ObjectTypeEnum);
                    var databaseObject = navigationDataLayerController.GetDatabaseMenuObjects().GetValueOrDefault(regularObjectForSummaryView.DatabaseId);
                    MenuObjectDBTreeNode result;
                    // Linked sources get their own node type. The as casts give null instead of
                    // throwing if the data object has another type.
                    if (regularObjectForSummaryView.ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.LinkedSource)
                    {
                        result = new LinkedSourceDBTreeNode(dataObject as LinkedSourceObjectForMenuObject, databaseObject);
                    }
                    else
                    {
                        result = new MenuObjectDBTreeNode(dataObject as ObjectForMenuObject, databaseObject);
                    }
                    return result;
                }
            }
            else if (sourceObject is ObjectRow objectRow)
            {
                if (objectRow.Type != null && objectRow.ObjectId > 0)
                {
                    var dataObject = navigationDataLayerController.GetOrAddObjectToDataLayer(objectRow.ObjectId, objectRow.Type.Value);
                    var databaseObject = navigationDataLayerController.GetDatabaseMenuObjects().GetValueOrDefault(objectRow.DatabaseId.Value);

                    MenuObjectDBTreeNode result;

                    if (objectRow.Type == SharedObjectTypeEnum.ObjectType.LinkedSource)
                    {
                        result = new LinkedSourceDBTreeNode(dataObject as LinkedSourceObjectForMenuObject, databaseObject);
                    }
                    else
                    {
                        result = new MenuObjectDBTreeNode(dataObject as ObjectForMenuObject, databaseObject);
                    }
                    return result;
                }
            }
            else if (sourceObject is TermObject termObject)
            {
                var dataObject = navigationDataLayerController.GetOrAddObjectToDataLayer(termObject.Id, SharedObjectTypeEnum.ObjectType.Term);
                // Terms look up their owner among glossary menu objects, not database ones. A
                // missing DatabaseId becomes 0 through GetValueOrDefault.
                var databaseObject = navigationDataLayerController.GetGlossaryMenuObjects().GetValueOrDefault(termObject.DatabaseId.GetValueOrDefault());

                return new TermDBTreeNode(dataObject as TermForMenuObject, databaseObject);
            }
            else if (sourceObject is LookupObjectWithoutDescription lookupObject)
            {
                var dataObject = navigationDataLayerController.GetOrAddObjectToDataLayer(lookupObject.Id, SharedObjectTypeEnum.ObjectType.Lookup);
                var databaseObject = navigationDataLayerController.GetDatabaseMenuObjects().GetValueOrDefault(lookupObject.DatabaseId);

                return new MenuObjectDBTreeNode(dataObject as ObjectForMenuObject, databaseObject);
            }
            else if (sourceObject is DomainObjectWithoutDescription domainObject)
            {
                var dataObject = navigationDataLayerController.GetOrAddObjectToDataLayer(domainObject.Id, SharedObjectTypeEnum.ObjectType.Domain);

                // Domains have no database lookup here. Their parent is set to the repository node
                // from the containers tree.
                return new DomainDBTreeNode(dataObject as DomainForMenuObject) { ParentNode = RepositoryNode };
            }
            else
            {
                throw new NotImplementedException($"Method '{nameof(CreateNodeFromObject)}' is " +
                    $"not implemented for '{sourceObject.GetType().Name}' objects");
            }

            // Reached when a supported type fails its filter, for example a null Type or an
            // ObjectId of 0 or less on an ObjectRow.
            return null;
        }

        public void FocusNavigationTree()
        {
            containersMenuControl.RestoreFocusToTree();
        }

        public void OpenNameEditorAfterAddingContainer(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass)
        {
            containersMenuControl.OpenNameEditorAfterAddingContainer(containerId, containerClass);
        }

        public void FocusActiveEditorAfterAddingContainer()
        {
            containersMenuControl.FocusActiveEditor();
        }

        /// <summary>
        /// Applies the same visibility, and below the same caption, to the progress column of both
        /// trees.
        /// </summary>
        public void SetTreeProgressColumnVisibility(bool showProgress)
        {
            containersMenuControl.SetTreeProgressColumnVisibility(showProgress);
            contentMenuControl.SetTreeProgressColumnVisibility(showProgress);
        }

        public void SetTreeProgressColumnCaption(string caption)
        {
            containersMenuControl.SetProgressColumnCaption(caption);
            contentMenuControl.SetProgressColumnCaption(caption);
        }

        /// <summary>
        /// The content tree is refreshed before the containers tree. showWaitForm is passed through
        /// to both.
        /// </summary>
        public void RefreshProgressInTree(bool showWaitForm)
        {
            contentMenuControl.RefreshProgress(showWaitForm);
            containersMenuControl.RefreshProgress(showWaitForm);
        }

        /// <summary>
        /// Updates the single object in both trees, then recalculates all progress in the
        /// containers tree without a wait form.
        /// </summary>
        public void RefreshObjectProgress(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            contentMenuControl.RefreshObjectProgress(objectId, objectType);
            containersMenuControl.RefreshObjectProgress(objectId, objectType);

            containersMenuControl.RefreshProgress(false);
        }

        /// <summary>
        /// Only the containers tree has its workflow status column toggled. The content tree is not
        /// changed.
        /// </summary>
        public void SetTreeWorkflowStatusesColumnVisibility(bool showStatuses)
        {
            containersMenuControl.SetTreeWorkflowStatusColumnVisibility(showStatuses);
        }

        /// <summary>
        /// Adds progress highlights to the visible panel and refreshes its grid views and the
        /// visible summary. Every step is skipped when there is no visible panel.
        /// </summary>
        public void FillAndRefreshVisibleControls()
        {
            BasePanelControl basePanelControl = MetadataEditorUserControl.GetVisibleUserControl();
            basePanelControl?.FillControlProgressHighlights();
            basePanelControl?.SetRichEditControlBackground();
            basePanelControl?.SetTabsProgressHighlights();
            basePanelControl?.VisibleGridViews?.ForEach(x =>
            {
                x?.RefreshData();
            });

            MetadataEditorUserControl.GetVisibleSummaryUserControl()?.RefreshData();
        }

        /// <summary>
        /// Counterpart of FillAndRefreshVisibleControls that first clears the tab and control
        /// progress highlights before resetting the background, tab highlights and grid data.
        /// </summary>
        public void CleanAndRefreshVisibleControls()
        {
            BasePanelControl basePanelControl = MetadataEditorUserControl.GetVisibleUserControl();
            basePanelControl?.ClearTabsHighlights();
            basePanelControl?.ClearControlProgressHighlights();
            basePanelControl?.SetRichEditControlBackground();
            basePanelControl?.SetTabsProgressHighlights();
            basePanelControl?.VisibleGridViews?.ForEach(x =>
            {
                x?.RefreshData();
            });

            MetadataEditorUserControl.GetVisibleSummaryUserControl()?.RefreshData();
        }

        public void SetDockPanelHeader()
        {
            containersMenuControl.SetDockPanelHeader();
            contentMenuControl.SetDockPanelHeader();
        }

        /// <summary>
        /// Both trees are given the previous and current node so each can move its opened-node
        /// mark.
        /// </summary>
        public void UpdateOpenedNodeMark(DBTreeNode previouslyOpenedNode, DBTreeNode currentlyOpenedNode)
        {
            containersMenuControl.UpdateOpenedNodeMark(previouslyOpenedNode, currentlyOpenedNode);
            contentMenuControl.UpdateOpenedNodeMark(previouslyOpenedNode, currentlyOpenedNode);
        }

        /// <summary>
        /// Detaches the same handlers from both trees. AddDragEvents below attaches them to both.
        /// </summary>
        public void RemoveDragEvents(DragEventHandler dragEventHandler, QueryContinueDragEventHandler queryContinueDragEventHandler)
        {
            containersMenuControl.RemoveDragEvents(dragEventHandler, queryContinueDragEventHandler);
            contentMenuControl.RemoveDragEvents(dragEventHandler, queryContinueDragEventHandler);
        }

        public void AddDragEvents(DragEventHandler dragEventHandler, QueryContinueDragEventHandler queryContinueDragEventHandler)
        {
            containersMenuControl.AddDragEvents(dragEventHandler, queryContinueDragEventHandler);
            contentMenuControl.AddDragEvents(dragEventHandler, queryContinueDragEventHandler);
        }

        /// <summary>
        /// Acts only on dependency types whose support reports HasDependencies, and otherwise does
        /// nothing. When DestinationDatabaseId is null, the row's documentation id is used as the
        /// database. A Relation opens its destination entity and switches to the relation tab. Any
        /// other type opens the destination object directly.
        /// </summary>
        public void OpenDependencyRow(DependencyRow dependency)
        {
            SharedObjectTypeEnum.ObjectType? referencedObjectType = SharedObjectTypeEnum.StringToType(dependency.Type);
            if (referencedObjectType?.GetSupport().HasDependencies == true)
            {
                if (referencedObjectType == SharedObjectTypeEnum.ObjectType.Relation)
                {
                    OpenElementInObjectNode(
                        dependency.DestinationDatabaseId ?? dependency.RowDatabase.DocumentationId, SharedDatabaseClassEnum.DatabaseClass.Database,
                        dependency.DestinationObjectId, SharedObjectTypeEnum.ObjectType.Entity,
                        dependency.ObjectId, referencedObjectType);
                }
                else
                {
                    OpenObjectNode(
                        dependency.DestinationDatabaseId ?? dependency.RowDatabase.DocumentationId, SharedDatabaseClassEnum.DatabaseClass.Database,
                        dependency.DestinationObjectId, referencedObjectType);
                }
            }
        }

        /// <summary>
        /// Begins updates on the content tree before the containers tree. EndUpdate ends them in
        /// reverse order, so each pair is nested inside the other.
        /// </summary>
        public void BeginUpdate()
        {
            this.contentMenuControl.BeginUpdate();
            this.containersMenuControl.BeginUpdate();
        }
        public void EndUpdate()
        {
            this.containersMenuControl.EndUpdate();
            this.contentMenuControl.EndUpdate();
        }
        #endregion
    }
}
