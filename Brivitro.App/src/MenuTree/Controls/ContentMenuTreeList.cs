/*
 * Tree list for a content menu that finds nodes by object identity or by the kind of objects a
 * folder holds, restores expanded and focused nodes from saved data, puts hyperlink editors into
 * the owner column in flat view, and shows an onboarding panel next to a suitable folder after the
 * first paint. Each public search method walks the root nodes inside BeginUpdate/EndUpdate and
 * hands each root to a recursive private helper. Each helper expands the node it visits so its
 * children can be listed, then puts that node's Expanded value back in a finally block, so a
 * search leaves the expansion state as it found it. RestoreFromBackup combines these searches:
 * first expansion, then focus, then an index-path fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.Onboarding;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.App.Forms.Helpers;

namespace Brivitro.App.MenuTree.Controls
{
    public class ContentMenuTreeList : MenuTreeList
    {
        public const string OWNER_NAME_COLUMN_FIELD_NAME = "ownerName";

        /// <summary>
        /// Null when DataSource is not a ContentDBTree, and MainNode is then null as well.
        /// </summary>
        private ContentDBTree DBTree => DataSource as ContentDBTree;
        public override DBTreeNode MainNode => DBTree?.OpenedContainer;

        public ContentMenuTreeList()
        {
            // Every cell editor request goes through AssignProperEdit. The onboarding check waits
            // for the first paint, because it needs on-screen node bounds.
            CustomNodeCellEdit += (s, e) => AssignProperEdit(e);
            AfterFirstPaint += ShowOnboardings;
        }

        private void ShowOnboardings()
        {
            if (!OnboardingSupport.CheckMessageCondition(OnboardingSupport.OnboardingMessages
                    .DocumentationExpandObjects))
            {
                return;
            }

            // Only root nodes are scanned. The first root chosen is a folder with at least one
            // child whose Name maps, through StringToTypeForMenu, to a table-like, procedure-like
            // or report-like type.
            var folderNode = Nodes?.FirstOrDefault(x =>
            {
                var treeNode = x?.ToDBTreeNode();
                if (treeNode?.ObjectType == SharedObjectTypeEnum.ObjectType.Folder && treeNode.Nodes?.Any() == true)
                {
                    SharedObjectTypeEnum.ObjectType? objectType = SharedObjectTypeEnum.StringToTypeForMenu(treeNode.Name);
                    if (SharedObjectTypeEnum.IsTableLikeObject(objectType) ||
                        SharedObjectTypeEnum.IsProcedureLikeObject(objectType) ||
                        SharedObjectTypeEnum.IsReportLikeObject(objectType))
                    {
                        return true;
                    }
                }

                return false;
            });

            var dbTreeNode = folderNode?.ToDBTreeNode();
            if (dbTreeNode == null)
            {
                // Each early exit after the onboarding condition has passed sets
                // onboardingsAfterFirstPaintCompleted to false. Only the path that reaches
                // ShowPanel leaves it untouched.
                onboardingsAfterFirstPaintCompleted = false;
                return;
            }

            var type = SharedObjectTypeEnum.StringToTypeForMenu(dbTreeNode?.Name);
            if (!type.HasValue)
            {
                onboardingsAfterFirstPaintCompleted = false;
                return;
            }

            // Bounds are read here only to confirm the node has an on-screen rectangle. The panel
            // gets a delegate instead, so it reads fresh bounds each time it asks for them.
            var rectangle = folderNode?.GetNodeBounds();
            if (!rectangle.HasValue)
            {
                onboardingsAfterFirstPaintCompleted = false;
                return;
            }

            OnboardingSupport.ShowPanel(type.Value, FindForm(), this, () => folderNode?.GetNodeBounds(), null, null);
        }

        public void ResetPreviouslyClickedNodeIndex()
        {
            // Does nothing when the navigation controller has no container node. Otherwise it
            // finds that container by Id and ObjectType and repaints only its first-column cell.
            if (navigationController.ContainerNode != null)
            {
                var oldNode = FindObjectNode(navigationController.ContainerNode.Id, navigationController.ContainerNode.ObjectType);
                RefreshCell(oldNode, Columns[0]);
            }
        }

        private void AssignProperEdit(GetCustomNodeCellEditEventArgs e)
        {
            // Every column except the owner name gets a null editor. Owner-name cells that fail
            // the flat-view or ShouldDisplayOwner test keep whatever editor the event arguments
            // already held.
            if (e.Column?.FieldName != OWNER_NAME_COLUMN_FIELD_NAME)
            {
                e.RepositoryItem = null;
                return;
            }

            DBTreeNode dbTreeNode = GetDataRecordByNode(e.Node) as DBTreeNode;
            if (dbTreeNode != null && CurrentViewType == Views.ViewType.FlatView && dbTreeNode.ShouldDisplayOwner)
            {
                RepositoryItem repositoryItem;
                // Glossary containers get the glossary link editor. All other containers get the
                // documentation editor, chosen by the string form of the container's database
                // type.
                if (dbTreeNode.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.Glossary)
                {
                    repositoryItem = HyperLinksRepositoryItems.GetGlossaryHyperLinkEditor();
                }
                else
                {
                    repositoryItem = HyperLinksRepositoryItems.GetDocumentationHyperLinkEditor(
                        SharedDatabaseTypeEnum.TypeToString(dbTreeNode.ContainerDatabaseType));
                }

                // The Contains check means the editor is registered in RepositoryItems only once,
                // even though this runs for every owner cell that is drawn or edited.
                if (!RepositoryItems.Contains(repositoryItem))
                {
                    RepositoryItems.Add(repositoryItem);
                }

                if (ToolTipController != null)
                {
                    // Removing the handler before adding it keeps exactly one subscription, even
                    // though this line runs on every qualifying cell request.
                    ToolTipController.GetActiveObjectInfo -= ShowTooltipForHyperLinksRepositoryItems;
                    ToolTipController.GetActiveObjectInfo += ShowTooltipForHyperLinksRepositoryItems;
                }

                e.RepositoryItem = repositoryItem;
            }
        }

        private void ShowTooltipForHyperLinksRepositoryItems(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                // A tooltip is produced only when the hit test places the pointer on the editor's
                // image. Its key joins the node id, the column name and the tree list name with
                // underscores. Any exception leaves e.Info unchanged.
                var hitInfo = CalcHitInfo(e.ControlMousePosition);
                if (HyperLinksRepositoryItems.ToolTipOnEditorImage(hitInfo, out NodeForHyperLinkEdit objectClicked))
                {
                    e.Info = ToolTips.GetToolTipControlInfoForImage(objectClicked?.NodeData,
                        $"{hitInfo?.Node?.Id}_{hitInfo?.Column?.Name}_{hitInfo.Node?.TreeList?.Name}");
                }
            }
            catch { }
        }

        public TreeListNode FindFolderNode(SharedObjectTypeEnum.ObjectType objectsContainedInFolder, object customInfo = null, int? containerId = null)
        {
            try
            {
                BeginUpdate();

                // With containerId set, roots whose ContainerId differs are skipped, and so are
                // roots that have no DBTreeNode. The first match in root order, found depth-first,
                // is returned.
                foreach (TreeListNode rootNode in Nodes)
                {
                    var dbTreeNode = rootNode.ToDBTreeNode();

                    if (containerId.HasValue)
                    {
                        if (dbTreeNode?.ContainerId != containerId.Value)
                        {
                            continue;
                        }
                    }

                    var foundNode = FindFolderNode(rootNode, objectsContainedInFolder, customInfo);
                    if (foundNode != null)
                    {
                        return foundNode;
                    }
                }

                return null;
            }
            finally
            {
                EndUpdate();
            }
        }

        public TreeListNode FindFolderNode(NodeData nodeData)
        {
            try
            {
                BeginUpdate();

                TreeListNode foundNode = null;
                // First a strict search runs over all roots, requiring the folder's parent to
                // match the container or the linkable container. If nothing matches anywhere, it
                // falls back to matching only the contained type and CustomInfo, with no container
                // check. That fallback requires ContainedObjectsObjectType to have a value.
                foreach (TreeListNode rootNode in Nodes)
                {
                    foundNode = FindFolderNode(rootNode, nodeData);
                    if (foundNode != null)
                    {
                        break;
                    }
                }

                if (foundNode == null)
                {
                    foundNode = FindFolderNode(nodeData.ContainedObjectsObjectType.Value, nodeData.CustomInfo);
                }


                return foundNode;
            }
            finally
            {
                EndUpdate();
            }
        }

        public override bool RestoreFromBackup(bool rememberFocusedNode, bool rememberExpandedNode, NodeData focusedNodeBackupData, List<NodeData> expandedNodesBackupData, List<int> selectedNodeTreeIndexPath)
        {
            // Expansion pass. Folders are found with the full NodeData match. Other nodes are
            // found by Id and Type, which requires Id to have a value. Entries that are null or
            // not found are skipped.
            if (rememberExpandedNode && expandedNodesBackupData != null && expandedNodesBackupData.Any())
            {
                foreach (NodeData expandedNodeBackupData in expandedNodesBackupData)
                {
                    if (expandedNodeBackupData != null)
                    {
                        TreeListNode node;
                        if (SharedObjectTypeEnum.IsFolder(expandedNodeBackupData.Type))
                        {
                            node = FindFolderNode(expandedNodeBackupData);
                        }
                        else
                        {
                            node = FindObjectNode(expandedNodeBackupData.Id.Value, expandedNodeBackupData.Type);
                        }
                        node?.Expand(false);
                    }
                }
            }

            // The searches restore every Expanded value they change, so the expansions made above
            // survive the focus search below.
            bool isFound = false;
            if (rememberFocusedNode && focusedNodeBackupData != null)
            {
                TreeListNode node = null;
                // The folder focus search uses contained type, CustomInfo and ContainerId, not the
                // parent-matching NodeData search used in the expansion pass.
                if (SharedObjectTypeEnum.IsFolder(focusedNodeBackupData.Type))
                {
                    node = FindFolderNode(focusedNodeBackupData.ContainedObjectsObjectType.Value,
                        focusedNodeBackupData.CustomInfo, focusedNodeBackupData.ContainerId);
                }
                else if(focusedNodeBackupData?.Id != null)
                {
                    node = FindObjectNode(focusedNodeBackupData.Id.Value, focusedNodeBackupData.Type);
                }
                node?.Focus();
                isFound = node != null;
            }

            // The index path is used only when focus was requested and no node was found from the
            // saved data. The return value stays false even when the path selects a node.
            if(!isFound && rememberFocusedNode && selectedNodeTreeIndexPath != null)
            {
                SelectNodeByIndexPath(selectedNodeTreeIndexPath);
            }

            return isFound;
        }

        public TreeListNode FindObjectNode(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            try
            {
                BeginUpdate();

                foreach (TreeListNode rootNode in Nodes)
                {
                    var foundNode = FindObjectNode(rootNode, objectId, objectType);
                    if (foundNode != null)
                    {
                        return foundNode;
                    }
                }

                return null;
            }
            finally
            {
                EndUpdate();
            }
        }

        private TreeListNode FindObjectNode(TreeListNode folderNode, int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (folderNode == null)
                return null;

            // Expanded is captured before anything else, so the finally block restores it on every
            // exit, including the early return on a direct match.
            bool isExpanded = folderNode.Expanded;
            try
            {
                var treeNode = folderNode.ToDBTreeNode();

                if (treeNode.Id == objectId && treeNode.ObjectType == objectType)
                {
                    return folderNode;
                }

                // The node is expanded so its child nodes can be enumerated. A node still without
                // children after expanding ends this branch.
                folderNode.Expand();
                if (folderNode.Nodes.Count == 0)
                    return null;

                // Direct children are checked before recursing. SingleOrDefault throws
                // InvalidOperationException if two direct children share the same id and type.
                var object_ = folderNode.Nodes.SingleOrDefault(x =>
                {
                    var node = x.ToDBTreeNode();
                    return node.Id == objectId && node.ObjectType == objectType;
                });

                if (object_ != null)
                {
                    return object_;
                }

                // Depth-first descent into each child. Each child's own call re-checks that child
                // first, which repeats a check that already failed above and changes no result.
                foreach (TreeListNode subFolderNode in folderNode.Nodes.Cast<TreeListNode>())
                {
                    object_ = FindObjectNode(subFolderNode, objectId, objectType);
                    if (object_ != null)
                    {
                        return object_;
                    }
                }

                // Always null at this point, because the loop returns on any match.
                return object_;
            }
            finally
            {
                folderNode.Expanded = isExpanded;
            }
        }

        private TreeListNode FindFolderNode(TreeListNode folderNode, SharedObjectTypeEnum.ObjectType objectsContainedInFolder, object customInfo = null)
        {
            if (folderNode == null)
                return null;

            bool isExpanded = folderNode.Expanded;
            try
            {
                var treeNode = folderNode.ToDBTreeNode();

                if (treeNode == null) return null;
                //check if found
                if (treeNode.IsFolder && treeNode.ContainedObjectsObjectType == objectsContainedInFolder)
                {
                    // Trace of the match rule. Both CustomInfo values null gives a match. Node "A"
                    // with argument "A" matches through Equals. Node null with argument "A", or
                    // node "A" with argument null, skips and keeps searching.
                    if ((treeNode.CustomInfo != null || customInfo != null) && (treeNode.CustomInfo?.Equals(customInfo)) != true)
                    {
                        //go on if CustomInfos are not equal
                    } else
                    {
                        return folderNode;
                    }
                }

                folderNode.Expand();
                if (folderNode.Nodes.Count == 0)
                    return null;

                // Unlike the Equals check above, this filter compares CustomInfo with ==, which is
                // reference equality on object. For example, two separately boxed 5s fail here,
                // but the recursion into that child then matches it through Equals.
                var folder = folderNode.Nodes.Where(x =>
                {
                    var node = x.ToDBTreeNode();
                    return node != null && node.IsFolder &&
                    node.ContainedObjectsObjectType == objectsContainedInFolder &&
                    node.CustomInfo == customInfo;
                });

                // A child is returned directly only when exactly one child matches. With two or
                // more matches, the recursion below returns the first one in node order.
                if (folder != null && folder.Count() == 1)
                {
                    return folder.First();
                }

                if (folderNode?.Nodes != null)
                {
                    foreach (TreeListNode subFolderNode in folderNode.Nodes.Cast<TreeListNode>())
                    {
                        var foundNode = FindFolderNode(subFolderNode, objectsContainedInFolder, customInfo);
                        if (foundNode != null)
                        {
                            return foundNode;
                        }
                    }
                }

                return null;
            }
            finally
            {
                folderNode.Expanded = isExpanded;
            }
        }

        private TreeListNode FindFolderNode(TreeListNode folderNode, NodeData nodeData)
        {
            if (folderNode == null)
                return null;

            bool isExpanded = folderNode.Expanded;
            try
            {
                var treeNode = folderNode.ToDBTreeNode();

                if (treeNode == null) return null;
                //check if found
                if (treeNode.IsFolder
                    &&
                    treeNode.ContainedObjectsObjectType == nodeData.ContainedObjectsObjectType
                    &&
                    (
                        (treeNode.CustomInfo == null && nodeData.CustomInfo == null) || (treeNode.CustomInfo?.Equals(nodeData.CustomInfo) == true)
                    )
                    &&
                    (
                        (
                            treeNode.ParentNode.Class == nodeData.ContainerClass
                            &&
                            treeNode.ParentNode.Id == nodeData.ContainerId
                            &&
                            treeNode.ParentNode.ObjectType == nodeData.ContainerType
                        )
                        ||
                        (
                            treeNode.ParentNode.Class == nodeData.LinkableContainerClass
                            &&
                            treeNode.ParentNode.Id == nodeData.LinkableContainerId
                            &&
                            treeNode.ParentNode.ObjectType == nodeData.LinkableContainerType
                        )
                    )
                    )
                {
                    {
                        return folderNode;
                    }
                }

                folderNode.Expand();
                if (folderNode.Nodes.Count == 0)
                    return null;

                // Direct children are tested with the same rule as the node itself, including the
                // parent-container check, using Equals for CustomInfo.
                var folder = folderNode.Nodes.Where(x =>
                {
                    var node = x.ToDBTreeNode();
                    return node != null && node.IsFolder
                    && node.ContainedObjectsObjectType == nodeData.ContainedObjectsObjectType
                    && (
                        (node.CustomInfo == null && nodeData.CustomInfo == null) || (node.CustomInfo?.Equals(nodeData.CustomInfo) == true)
                    )
                    && (
                        (
                            node.ParentNode.Class == nodeData.ContainerClass
                            &&
                            node.ParentNode.Id == nodeData.ContainerId
                            &&
                            node.ParentNode.ObjectType == nodeData.ContainerType
                        )
                        ||
                        (
                            node.ParentNode.Class == nodeData.LinkableContainerClass
                            &&
                            node.ParentNode.Id == nodeData.LinkableContainerId
                            &&
                            node.ParentNode.ObjectType == nodeData.LinkableContainerType
                        )
                    );
                });

                // As in the other folder search, a child is returned here only on a single match.
                // Several matches fall through to the depth-first loop, which returns the first
                // one in order.
                if (folder != null && folder.Count() == 1)
                {
                    return folder.First();
                }

                foreach (TreeListNode subFolderNode in folderNode?.Nodes?.Cast<TreeListNode>())
                {
                    var foundNode = FindFolderNode(subFolderNode, nodeData);
                    if (foundNode != null)
                    {
                        return foundNode;
                    }
                }

                return null;
            }
            finally
            {
                // The node goes back to its original expanded state whether the search matched,
                // recursed or returned null.
                folderNode.Expanded = isExpanded;
            }
        }
    }
}
