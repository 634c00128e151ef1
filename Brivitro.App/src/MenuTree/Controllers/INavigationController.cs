/*
 * Declares the controller contract for the navigation tree of containers and their objects. It
 * receives an object viewer through Setup and exposes InitNavigationAsync, its only asynchronous
 * member. Nodes are opened, found, added, reloaded and retitled by container or object id plus
 * type or class, or through DBTreeNode, NodeData and go-to objects. The contract also controls the
 * tree's progress and workflow status columns and its drag handlers, and brackets batched changes
 * with BeginUpdate and EndUpdate.
 */
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer.Model;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree.Controllers
{
    public interface INavigationController
    {
        /// <summary>
        /// The properties expose tree nodes as DBTreeNode, while the Find methods below return
        /// DevExpress TreeListNode.
        /// </summary>
        DBTreeNode RepositoryNode { get; }
        DBTreeNode ContainerNode { get; }
        /// <summary>
        /// IncludeNestedAreas and ViewType have getters only, so callers cannot set them through
        /// this interface.
        /// </summary>
        bool IncludeNestedAreas { get; }
        ViewType ViewType { get; }

        void Setup(IObjectViewer objectViewer);
        Task InitNavigationAsync();
        /// <summary>
        /// Receives the removed and the added links together in one call, each as an array of
        /// LinkedObject.
        /// </summary>
        void RefreshNavigationAfterChangingDomainsLinks(LinkedObject[] removedLinks, LinkedObject[] addedLinks);
        /// <summary>
        /// Every remember flag defaults to true and progressType to null, so a call with only
        /// showWaitForm asks to remember opened, focused and expanded nodes.
        /// </summary>
        void ReloadWholeNavigation(bool showWaitForm, bool refreshProgress = false, ProgressTypeModel progressType = null, bool rememberOpenedContainerNode = true, bool rememberFocusedNode = true, bool rememberExpandedNodes = true);
        void ReloadObjectLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// Every parameter has a default of true, including showWaitForm, so a call with no
        /// arguments is valid.
        /// </summary>
        void ReloadDataFromDataLayer(bool showWaitForm = true, bool rememberOpenedNode = true, bool rememberFocusedNode = true, bool rememberExpandedNode = true);
        /// <summary>
        /// Both flags default to true, so a bare call asks to remember the focused and expanded
        /// nodes.
        /// </summary>
        void ReloadOpenedContainerContent(bool rememberFocusedNode = true, bool rememberExpandedNode = true);
        /// <summary>
        /// Returns the DevExpress TreeListNode rather than a DBTreeNode.
        /// </summary>
        DevExpress.XtraTreeList.Nodes.TreeListNode FindContainerNode(int containerId, SharedObjectTypeEnum.ObjectType containerType);
        /// <summary>
        /// Looks up a node by object id and ObjectType and returns a DevExpress TreeListNode, as
        /// FindContainerNode does.
        /// </summary>
        DevExpress.XtraTreeList.Nodes.TreeListNode FindObjectNode(int objectId, SharedObjectTypeEnum.ObjectType objectType);

        /// <summary>
        /// parentId and parentClass are optional and default to null.
        /// </summary>
        void AddAndOpenContainerNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, int? parentId = null, SharedDatabaseClassEnum.DatabaseClass? parentClass = null);
        /// <summary>
        /// Unlike AddAndOpenContainerNode, this method has no optional arguments: both the
        /// container and the object must be given with their class and type.
        /// </summary>
        void AddAndOpenObjectNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, int objectId,
            SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// The source is typed as plain object, so the compiler accepts any argument type here.
        /// </summary>
        DBTreeNode CreateNodeFromObject(object sourceObject);

        /// <summary>
        /// This overload returns nothing; the NodeData overload reports a bool.
        /// </summary>
        void OpenContentFolderNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, SharedObjectTypeEnum.ObjectType? objectsContainedInFolder, object customInfo, bool expandFolderNodeAfterOpening = false);
        /// <summary>
        /// expandFolderNodeAfterOpening defaults to false in both OpenContentFolderNode overloads.
        /// </summary>
        bool OpenContentFolderNode(NodeData nodeData, bool expandFolderNodeAfterOpening = false);
        /// <summary>
        /// Takes only a DatabaseClass and no container id.
        /// </summary>
        bool OpenContainersFolderNode(SharedDatabaseClassEnum.DatabaseClass databaseClass);
        /// <summary>
        /// Every argument is nullable in this overload.
        /// </summary>
        bool OpenObjectNode(int? containerId, SharedDatabaseClassEnum.DatabaseClass? containerClass, int? objectId, SharedObjectTypeEnum.ObjectType? objectType);
        /// <summary>
        /// The go-to forms take IGoTo for objects and IGoToExtended for elements within an object.
        /// The explicit element overload adds a nullable elementId and elementType.
        /// </summary>
        bool OpenObjectNode(IGoTo goToObject);
        void OpenElementInObjectNode(IGoToExtended goToExtendedObject);
        void OpenElementInObjectNode(int? containerId, SharedDatabaseClassEnum.DatabaseClass? containerClass, int? objectId, SharedObjectTypeEnum.ObjectType? objectType, int? elementId, SharedObjectTypeEnum.ObjectType? elementType);
        /// <summary>
        /// parentId is optional and nullable, while containerId and containerClass are required.
        /// </summary>
        bool OpenContainerNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, int? parentId = null);
        void OpenDependencyRow(DependencyRow dependency);

        /// <summary>
        /// OpenNode and OpenNodeByNodeData both report a bool, whereas OpenDependencyRow returns
        /// nothing.
        /// </summary>
        bool OpenNode(DBTreeNode dbTreeNode);
        bool OpenNodeByNodeData(NodeData nodeData);

        void CloseEditors();

        /// <summary>
        /// AddObjectNode and AddContainerNode share one signature, an id and an ObjectType,
        /// although other container members identify containers by DatabaseClass.
        /// </summary>
        void AddObjectNode(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        void AddContainerNode(int objectId, SharedObjectTypeEnum.ObjectType objectType);

        /// <summary>
        /// Each getter returns the DBTreeNode sequence for one kind of container: glossaries, data
        /// sources, data domains or business domains.
        /// </summary>
        IEnumerable<DBTreeNode> GetAllGlossaryNodes();
        IEnumerable<DBTreeNode> GetAllDataSourcesNodes();
        IEnumerable<DBTreeNode> GetAllDataDomainsNodes();
        IEnumerable<DBTreeNode> GetAllBusinessDomainsNodes();
        void AfterRenamingNode(DBTreeNode dBTreeNode);
        /// <summary>
        /// showSchemaOverride is a nullable bool, so null is an input distinct from false.
        /// </summary>
        void UpdateDatabaseObject(int databaseId, bool? showSchemaOverride);
        /// <summary>
        /// Takes no arguments, unlike the reload members with remember flags.
        /// </summary>
        void RefreshNavigation();

        void UpdateObjectTitle(int objectId, SharedObjectTypeEnum.ObjectType objectType, string newTitle);

        /// <summary>
        /// Takes both an ObjectType and a DatabaseClass for the container, where most container
        /// members take only one of the two.
        /// </summary>
        void ReloadOrAddContainer(int containerId, SharedObjectTypeEnum.ObjectType containerType, SharedDatabaseClassEnum.DatabaseClass containerClass);
        void FocusNavigationTree();

        void OpenNameEditorAfterAddingContainer(int containerId, SharedDatabaseClassEnum.DatabaseClass databaseClass);
        void FocusActiveEditorAfterAddingContainer();
        /// <summary>
        /// The progress column is controlled through separate calls for visibility, caption and
        /// refresh. RefreshProgressInTree requires showWaitForm and gives it no default.
        /// </summary>
        void SetTreeProgressColumnVisibility(bool showProgress);
        void SetTreeProgressColumnCaption(string caption);
        void RefreshProgressInTree(bool showWaitForm);
        /// <summary>
        /// Refreshes progress for a single object, given by id and ObjectType, rather than for the
        /// whole tree.
        /// </summary>
        void RefreshObjectProgress(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        void FillAndRefreshVisibleControls();
        void CleanAndRefreshVisibleControls();
        void SetDockPanelHeader();
        /// <summary>
        /// Takes both the previously and the currently opened node, so callers must keep hold of
        /// the earlier node to pass it in.
        /// </summary>
        void UpdateOpenedNodeMark(DBTreeNode previouslyOpenedNode, DBTreeNode currentlyOpenedNode);

        /// <summary>
        /// Delegate removal matches by equality, so pass the same handler instances that were given
        /// to AddDragEvents; removing a handler never added has no effect.
        /// </summary>
        void RemoveDragEvents(DragEventHandler dragEventHandler, QueryContinueDragEventHandler queryContinueDragEventHandler);
        /// <summary>
        /// Takes one DragEventHandler and one QueryContinueDragEventHandler per call, the two
        /// WinForms delegate types raised during drag and drop.
        /// </summary>
        void AddDragEvents(DragEventHandler dragEventHandler, QueryContinueDragEventHandler queryContinueDragEventHandler);
        /// <summary>
        /// Returns a bool that the caller should check.
        /// </summary>
        bool UpdateObjectWorkflowStatus(int objectId, SharedObjectTypeEnum.ObjectType objectType, int newStatusId);

        /// <summary>
        /// Mirrors SetTreeProgressColumnVisibility, but for the workflow statuses column.
        /// </summary>
        void SetTreeWorkflowStatusesColumnVisibility(bool showStatuses);

        /// <summary>
        /// BeginUpdate has a matching EndUpdate. Wrapping the work between them in try/finally
        /// keeps the pair balanced if that work throws.
        /// </summary>
        void BeginUpdate();
        
        void EndUpdate();
    }
}
