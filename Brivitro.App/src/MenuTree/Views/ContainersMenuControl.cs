/*
 * Builds a tree list with name, progress and workflow status columns, hands it to a
 * ContainersDBTreeMenu that loads the repository data, and wraps both behind methods that other
 * views call. Lookups go through the tree list's Find methods, by id with an object type or a
 * database class, and LoadNode or LoadAndOpenNode then acts on the node found. Every such method
 * returns false when no node matches. Reloading follows a backup, load, restore order so that
 * focus and expansion survive the new data source. The progress and status columns start hidden
 * until a caller shows them.
 */
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.MenuTree.Views
{
    /// <summary>
    /// The left navigation tree of containers: the repository's folders of business domains, data
    /// domains, data sources and glossaries with their containers. Opening a container fills the
    /// content tree through the navigation controller.
    /// </summary>
    public class ContainersMenuControl : BaseMenuControl
    {
        /// <summary>
        /// Data field that the status column reads from each node.
        /// </summary>
        public const string WORKFLOW_STATUS_COLUMN_FIELD_NAME = "WorkflowStatusId";

        /// <summary>
        /// Created in the constructor and shared with dbTreeMenu, so both act on the same tree.
        /// </summary>
        private readonly ContainersMenuTreeList treeList;
        private readonly TreeListColumn nameColumn;
        private readonly TreeListColumn progressColumn;
        private readonly TreeListColumn workflowStatusColumn;
        private readonly ContainersDBTreeMenu dbTreeMenu;

        public ContainersMenuControl(INavigationController navigationController, INavigationDataLayerController navigationDataLayerController)
        {
            // ChildListFieldName makes the tree read each node's children from DBTreeNode.Nodes,
            // so a single root list yields the whole hierarchy.
            treeList = new ContainersMenuTreeList
            {
                Name = "containersTreeList",
                Dock = DockStyle.Fill,
                ToolTipController = new ToolTipController(),
                ChildListFieldName = nameof(DBTreeNode.Nodes)
            };
            nameColumn = treeList.Columns.AddField(MenuTreeList.NAME_COLUMN_FIELD_NAME);
            nameColumn.Caption = "Name";
            nameColumn.Visible = true;
            progressColumn = treeList.Columns.AddField(MenuTreeList.PROGRESS_COLUMN_FIELD_NAME);
            progressColumn.Caption = "Progress";
            progressColumn.Visible = false;
            workflowStatusColumn = treeList.Columns.AddField(WORKFLOW_STATUS_COLUMN_FIELD_NAME);
            workflowStatusColumn.Caption = "Status";
            workflowStatusColumn.Visible = false;
            Controls.Add(treeList);

            // The tree menu receives the tree list only after its columns exist, so the data it
            // loads is shown in those columns.
            dbTreeMenu = new ContainersDBTreeMenu(treeList, navigationController, navigationDataLayerController);
        }

        /// <summary>
        /// The tree of containers; whoever places this control calls its Setup with the services.
        /// </summary>
        public ContainersMenuTreeList TreeList => treeList;

        public DBTreeNode RepositoryNode => dbTreeMenu.RepositoryNode;

        /// <summary>
        /// A new handler is built on each use, bound to the form that holds the control at that
        /// moment; FindForm returns null while the control is on no form.
        /// </summary>
        private DefaultDesktopHandler ExceptionHandler => new DefaultDesktopHandler(FindForm());

        public void LoadContainersTree()
        {
            // Replacing the data source rebuilds the tree, so focus and expansion are lost unless
            // they were backed up first, as ReloadDataFromDataLayer does.
            treeList.DataSource = dbTreeMenu.LoadDBData(ExceptionHandler);
        }

        /// <summary>
        /// Rebuilds the tree from the data layer, keeping the focused and expanded nodes.
        /// </summary>
        public void ReloadDataFromDataLayer()
        {
            // The backup must run before the new data source replaces the nodes, since it reads
            // the live tree; the saved index path lets the restore find the focused node again.
            BackupMenu(true, true, out NodeData focusedNode, out List<NodeData> expandedNodes, out List<int> selectedNodePath);
            LoadContainersTree();
            RestoreFromBackup(true, true, focusedNode, expandedNodes, selectedNodePath);
        }

        public void RefreshTree(bool rememberFocusedNode)
        {
            treeList.RefreshDataSource(rememberFocusedNode);
        }

        public void BackupMenu(bool rememberFocusedNode, bool rememberExpandedNodes, out NodeData focusedNodeData,
            out List<NodeData> expandedNodesData, out List<int> selectedNodeTreeIndexPath)
        {
            treeList.GetDataForBackup(rememberFocusedNode, rememberExpandedNodes, out focusedNodeData, out expandedNodesData, out selectedNodeTreeIndexPath);
        }

        public bool RestoreFromBackup(bool rememberFocusedNode, bool rememberExpandedNodes, NodeData focusedNodeData,
            List<NodeData> expandedNodesData, List<int> selectedNodeTreeIndexPath)
        {
            return treeList.RestoreFromBackup(rememberFocusedNode, rememberExpandedNodes, focusedNodeData, expandedNodesData, selectedNodeTreeIndexPath);
        }

        public void AddAndOpenContainerNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass,
            int? parentId, SharedDatabaseClassEnum.DatabaseClass? parentClass)
        {
            // A null result means no node was added, so the tree is neither refreshed nor opened.
            var node = dbTreeMenu.AddContainer(containerId, containerClass, parentId, parentClass, ExceptionHandler);
            if (node == null)
            {
                return;
            }

            // The refresh comes first so the new node is already in the tree when
            // OpenContainerNode searches for it by id, class and parent.
            RefreshTree(rememberFocusedNode: true);
            OpenContainerNode(containerId, containerClass, parentId);
        }

        /// <summary>
        /// Loads the container into the content tree without opening it in the object viewer.
        /// </summary>
        public bool LoadContainerNode(int containerId, SharedObjectTypeEnum.ObjectType containerType)
        {
            var node = treeList.FindContainerNode(containerId, containerType);
            // LoadNode runs only on a found node; false means the node was not found or not
            // loaded.
            return node != null && treeList.LoadNode(node);
        }

        public bool LoadContainerNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass)
        {
            var node = treeList.FindContainerNode(containerId, containerClass);
            return node != null && treeList.LoadNode(node);
        }

        public bool OpenContainerNode(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass, int? parentContainerId)
        {
            var node = treeList.FindContainerNode(containerId, containerClass, parentContainerId);
            // Unlike the LoadContainerNode overloads, this one also opens the node once it is
            // loaded.
            return node != null && treeList.LoadAndOpenNode(node);
        }

        public bool OpenFolderNode(SharedDatabaseClassEnum.DatabaseClass databaseClass)
        {
            var node = treeList.FindFolderNode(databaseClass);
            return node != null && treeList.LoadAndOpenNode(node);
        }

        public bool OpenNodeByNodesIndexes(List<int> nodesIndexes)
        {
            // A null path counts as not found instead of reaching GetNodeByIndexPath.
            var node = nodesIndexes == null ? null : treeList.GetNodeByIndexPath(nodesIndexes);
            return node != null && treeList.LoadAndOpenNode(node);
        }

        public TreeListNode FindContainerNode(int containerId, SharedObjectTypeEnum.ObjectType containerType)
        {
            return treeList.FindContainerNode(containerId, containerType);
        }

        public IEnumerable<DBTreeNode> GetAllGlossaryNodes() => treeList.GetAllGlossaryNodes();

        public IEnumerable<DBTreeNode> GetAllDataSourcesNodes() => treeList.GetAllDataSourcesNodes();

        public IEnumerable<DBTreeNode> GetAllDataDomainsNodes() => treeList.GetAllDataDomainsNodes();

        public IEnumerable<DBTreeNode> GetAllBusinessDomainsNodes() => treeList.GetAllBusinessDomainsNodes();

        public void RefreshDockPanelHeader() => treeList.SetDockPanelHeader();

        public void SetDockPanelHeader() => treeList.SetDockPanelHeader();

        public void SetTopVisibleNodeIndex() => treeList.SetTopVisibleNodeIndex();

        public void RestoreTopVisibleNodeIndex() => treeList.RestoreTopVisibleNodeIndex();

        public void CloseTreeEditor() => treeList.CloseEditor();

        public void RestoreFocusToTree() => treeList.Focus();

        /// <summary>
        /// Focuses the newly added container and starts renaming it in the tree.
        /// </summary>
        public void OpenNameEditorAfterAddingContainer(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass)
        {
            var node = treeList.FindContainerNode(containerId, containerClass);
            // A container that is not in the tree leaves focus where it was and starts no rename.
            if (node == null)
            {
                return;
            }

            treeList.FocusedNode = node;
            treeList.StartRenaming();
        }

        /// <summary>
        /// Does nothing when no editor is open.
        /// </summary>
        public void FocusActiveEditor() => treeList.ActiveEditor?.Focus();

        public void SetTreeProgressColumnVisibility(bool showProgress) => progressColumn.Visible = showProgress;

        public void SetProgressColumnCaption(string caption) => progressColumn.Caption = caption;

        public void SetTreeWorkflowStatusColumnVisibility(bool showStatuses) => workflowStatusColumn.Visible = showStatuses;

        /// <summary>
        /// Redraws the tree so the progress of every container is shown anew.
        /// </summary>
        public void RefreshProgress(bool showWaitForm)
        {
            RefreshTree(rememberFocusedNode: true);
        }

        public void RefreshObjectProgress(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // Only that container's row is redrawn, and an id that is not in the tree is ignored.
            treeList.FindContainerNode(objectId, objectType)?.Refresh();
        }

        /// <summary>
        /// Redraws the rows of the node that was opened before and of the one opened now.
        /// </summary>
        public void UpdateOpenedNodeMark(DBTreeNode previouslyOpenedNode, DBTreeNode currentlyOpenedNode)
        {
            // Either argument may be null and is then skipped; each node is found again in the
            // tree by id and type before its row is redrawn.
            if (previouslyOpenedNode != null)
            {
                treeList.FindContainerNode(previouslyOpenedNode.Id, previouslyOpenedNode.ObjectType)?.Refresh();
            }

            if (currentlyOpenedNode != null)
            {
                treeList.FindContainerNode(currentlyOpenedNode.Id, currentlyOpenedNode.ObjectType)?.Refresh();
            }
        }

        public void AddDragEvents(DragEventHandler dragEventHandler, QueryContinueDragEventHandler queryContinueDragEventHandler)
        {
            // The handlers are attached to the tree list itself, and a caller must pass the same
            // delegates to RemoveDragEvents to detach them.
            treeList.DragOver += dragEventHandler;
            treeList.QueryContinueDrag += queryContinueDragEventHandler;
        }

        public void RemoveDragEvents(DragEventHandler dragEventHandler, QueryContinueDragEventHandler queryContinueDragEventHandler)
        {
            treeList.DragOver -= dragEventHandler;
            treeList.QueryContinueDrag -= queryContinueDragEventHandler;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate must be called in pairs; the tree is not redrawn between them.
        /// </summary>
        public void BeginUpdate() => treeList.BeginUpdate();

        public void EndUpdate() => treeList.EndUpdate();
    }
}
