/*
 * Builds a tree list with name, owner and progress columns and hands it to a ContentDBTreeMenu,
 * which loads the contents of one container at a time in the current view type. LoadContentTree
 * binds the data and resets the dock panel header. ReloadDataFromDataLayer repeats that load for
 * the opened container between a backup and a restore of focus and expansion, and does nothing
 * when no container is open. ClearData empties both the menu's state and the tree. Object and
 * folder lookups return false when the node is missing or cannot be loaded.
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
    /// The navigation tree of the opened container's contents: its folders and objects, shown as a
    /// tree or as a flat list.
    /// </summary>
    public class ContentMenuControl : BaseMenuControl
    {
        /// <summary>
        /// Created in the constructor and shared with dbTreeMenu, so both act on the same tree.
        /// </summary>
        private readonly ContentMenuTreeList treeList;
        private readonly TreeListColumn nameColumn;
        private readonly TreeListColumn ownerNameColumn;
        private readonly TreeListColumn progressColumn;
        private readonly ContentDBTreeMenu dbTreeMenu;

        public ContentMenuControl(INavigationController navigationController, INavigationDataLayerController navigationDataLayerController)
        {
            // ChildListFieldName makes the tree read each node's children from DBTreeNode.Nodes,
            // so a single root list yields the whole hierarchy.
            treeList = new ContentMenuTreeList
            {
                Name = "contentTreeList",
                Dock = DockStyle.Fill,
                ToolTipController = new ToolTipController(),
                ChildListFieldName = nameof(DBTreeNode.Nodes)
            };
            nameColumn = treeList.Columns.AddField(MenuTreeList.NAME_COLUMN_FIELD_NAME);
            nameColumn.Caption = "Name";
            nameColumn.Visible = true;
            // The owner column starts hidden, and its field name comes from ContentMenuTreeList.
            ownerNameColumn = treeList.Columns.AddField(ContentMenuTreeList.OWNER_NAME_COLUMN_FIELD_NAME);
            ownerNameColumn.Caption = "Owner";
            ownerNameColumn.Visible = false;
            progressColumn = treeList.Columns.AddField(MenuTreeList.PROGRESS_COLUMN_FIELD_NAME);
            progressColumn.Caption = "Progress";
            progressColumn.Visible = false;
            Controls.Add(treeList);

            dbTreeMenu = new ContentDBTreeMenu(treeList, navigationController, navigationDataLayerController);
        }

        /// <summary>
        /// The tree of contents; whoever places this control calls its Setup with the services.
        /// </summary>
        public ContentMenuTreeList TreeList => treeList;

        public DBTreeNode OpenedContainer => dbTreeMenu.OpenedContainer;

        /// <summary>
        /// Whether a domain's or area's contents include the objects linked to its nested areas.
        /// </summary>
        public bool IncludeNestedAreas { get; set; }

        public ViewType ViewType => treeList.CurrentViewType;

        private DefaultDesktopHandler ExceptionHandler => new DefaultDesktopHandler(FindForm());

        public void LoadContentTree(DBTreeNode containerNode)
        {
            // The view type and the nested-areas flag are read at load time, so a change to either
            // takes effect only on the next load or reload.
            treeList.DataSource = dbTreeMenu.LoadDBData(ViewType, containerNode, IncludeNestedAreas, ExceptionHandler);
            treeList.SetDockPanelHeader();
        }

        public void ClearData()
        {
            // The menu's state is cleared before the tree, and the nodes are removed as well as
            // the data source, so no node of the previous container remains.
            dbTreeMenu.ClearData();
            treeList.DataSource = null;
            treeList.Nodes.Clear();
        }

        public void ReloadDataFromDataLayer()
        {
            // Keeps both the focused and the expanded nodes.
            ReloadDataFromDataLayer(true, true);
        }

        /// <summary>
        /// Loads the opened container's contents again from the data layer.
        /// </summary>
        public void ReloadDataFromDataLayer(bool rememberFocusedNode, bool rememberExpandedNode)
        {
            var openedContainer = OpenedContainer;
            // With no opened container there is nothing to reload, and no backup is taken.
            if (openedContainer == null)
            {
                return;
            }

            // The backup reads the live tree, so it must run before LoadContentTree replaces the
            // data source.
            BackupMenu(rememberFocusedNode, rememberExpandedNode, out NodeData focusedNode, out List<NodeData> expandedNodes, out List<int> selectedNodePath);
            LoadContentTree(openedContainer);
            RestoreFromBackup(rememberFocusedNode, rememberExpandedNode, focusedNode, expandedNodes, selectedNodePath);
        }

        public void RefreshTree(bool rememberFocusedNode)
        {
            // Skipped while no data is bound, for example after ClearData.
            if (treeList.DataSource != null)
            {
                treeList.RefreshDataSource(rememberFocusedNode);
            }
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

        public bool OpenObjectNode(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            var node = treeList.FindObjectNode(objectId, objectType);
            return node != null && treeList.LoadAndOpenNode(node);
        }

        public bool OpenFolderNode(NodeData nodeData, bool expandFolderNodeAfterOpening)
        {
            return OpenFolder(treeList.FindFolderNode(nodeData), expandFolderNodeAfterOpening);
        }

        public bool OpenFolderNode(SharedObjectTypeEnum.ObjectType objectsContainedInFolder, object customInfo, bool expandFolderNodeAfterOpening)
        {
            return OpenFolder(treeList.FindFolderNode(objectsContainedInFolder, customInfo), expandFolderNodeAfterOpening);
        }

        private bool OpenFolder(TreeListNode folderNode, bool expandFolderNodeAfterOpening)
        {
            // A missing node is never loaded, and a node that fails to load is not expanded.
            if (folderNode == null || !treeList.LoadAndOpenNode(folderNode))
            {
                return false;
            }

            if (expandFolderNodeAfterOpening)
            {
                // Expansion happens only after a successful open, and only when the caller asks
                // for it.
                folderNode.Expanded = true;
            }

            return true;
        }

        public bool OpenNodeByNodesIndexes(List<int> nodesIndexes)
        {
            // A null path counts as not found instead of reaching GetNodeByIndexPath.
            var node = nodesIndexes == null ? null : treeList.GetNodeByIndexPath(nodesIndexes);
            return node != null && treeList.LoadAndOpenNode(node);
        }

        public TreeListNode FindObjectNode(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return treeList.FindObjectNode(objectId, objectType);
        }

        public void SetDockPanelHeader() => treeList.SetDockPanelHeader();

        public void SetTopVisibleNodeIndex() => treeList.SetTopVisibleNodeIndex();

        public void RestoreTopVisibleNodeIndex() => treeList.RestoreTopVisibleNodeIndex();

        public void CloseTreeEditor() => treeList.CloseEditor();

        public void SetTreeProgressColumnVisibility(bool showProgress) => progressColumn.Visible = showProgress;

        public void SetProgressColumnCaption(string caption) => progressColumn.Caption = caption;

        /// <summary>
        /// Redraws the tree so the progress of every object is shown anew.
        /// </summary>
        public void RefreshProgress(bool showWaitForm)
        {
            RefreshTree(rememberFocusedNode: true);
        }

        public void RefreshObjectProgress(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // Only that object's row is redrawn, and an object that is not in the tree is ignored.
            treeList.FindObjectNode(objectId, objectType)?.Refresh();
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
                treeList.FindObjectNode(previouslyOpenedNode.Id, previouslyOpenedNode.ObjectType)?.Refresh();
            }

            if (currentlyOpenedNode != null)
            {
                treeList.FindObjectNode(currentlyOpenedNode.Id, currentlyOpenedNode.ObjectType)?.Refresh();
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
