/*
 * Drives the navigation tree of containers: a root level of folders for business domains, data
 * domains, data sources and glossaries, each holding container nodes, with areas nested below
 * domains. Lookups by object type or database class first pick the matching root folder, then
 * search it, expanding each visited node and putting its Expanded state back afterwards. The
 * public searches run between BeginUpdate and EndUpdate, and the folder properties use Single, so
 * they expect exactly one root folder of each kind. Restoring from a backup expands the saved
 * nodes first, then focuses the saved node, falling back to a tree index path.
 */
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.Shared.Enums;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Helpers;
using Brivitro.DataProcessing;
using Brivitro.Model.Data.OtherObjects;
using DevExpress.XtraGrid.Columns;
using Brivitro.Model.Data;
using Brivitro.Repository.EntityFrameworkModel;

namespace Brivitro.App.MenuTree.Controls
{
    public class ContainersMenuTreeList : MenuTreeList
    {
        /// <summary>
        /// The bound DataSource cast with as, so it is null whenever the data source is unset or of
        /// another type.
        /// </summary>
        private ContainersDBTree dbTree
        {
            get
            {
                return DataSource as ContainersDBTree;
            }
        }

        /// <summary>
        /// Null when the data source is not a ContainersDBTree.
        /// </summary>
        public override DBTreeNode MainNode => dbTree?.RepositoryNode;
        /// <summary>
        /// Single throws unless exactly one root node holds domains with the BusinessDomain
        /// container class; the data domains folder below follows the same rule with DataDomain.
        /// </summary>
        private TreeListNode BusinessDomainsFolder => Nodes.Single(x => x.ToDBTreeNode().ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Domain && x.ToDBTreeNode().ContainerClass == SharedDatabaseClassEnum.DatabaseClass.BusinessDomain);
        public TreeListNode DataDomainsFolder => Nodes.Single(x => x.ToDBTreeNode().ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Domain && x.ToDBTreeNode().ContainerClass == SharedDatabaseClassEnum.DatabaseClass.DataDomain);
        /// <summary>
        /// Matches on the contained type only, so this stays the only root node holding databases.
        /// </summary>
        public TreeListNode DataSourcesFolder => Nodes.Single(x => x.ToDBTreeNode().ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Database);
        /// <summary>
        /// Matches on the contained type only, so Single throws if two root nodes hold glossaries
        /// or none does.
        /// </summary>
        private TreeListNode GlossariesFolder => Nodes.Single(x => x.ToDBTreeNode().ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Glossary);

        public ContainersMenuTreeList()
        {
            // Subscribed once for the control's lifetime; every expansion of any node passes
            // through the handler below.
            AfterExpand += ContainersMenuTreeList_AfterExpand;
        }

        private void ContainersMenuTreeList_AfterExpand(object sender, NodeEventArgs e)
        {
            // Null-safe on both the node and its DBTreeNode, so only an expanded domains folder
            // shows the onboarding, with the containing form as owner.
            if (e.Node?.ToDBTreeNode()?.ObjectType == SharedObjectTypeEnum.ObjectType.FolderDomains)
            {
                NavigationOnboardingController.ShowDomainsFolderOpenedOnboarding(e.Node, this.FindForm());
            }
        }

        protected override void ProcessNodeLoading(TreeListNode node)
        {
            base.ProcessNodeLoading(node);
            // A null node is passed on as a null item rather than skipped, so LoadContentTree is
            // still called after the base loading.
            DBTreeNode item = node != null ? node.ToDBTreeNode() : null;

            navigationController.LoadContentTree(item);
        }

        #region Find Folder Nodes
        /// <summary>
        /// Finds navigation tree folder node that contains objects of the same container class
        /// </summary>
        /// <param name="containerClass">class of container objects that the container folder is supposed to contain</param>
        /// <returns>Navigation tree node</returns>
        public TreeListNode FindFolderNode(SharedDatabaseClassEnum.DatabaseClass containerClass)
        {
            // Area classes resolve to the folder of their domain kind, e.g. DataArea gives the
            // data domains folder; any class not listed, such as Manual or Reporting, gives null.
            switch (containerClass)
            {
                case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain:
                case SharedDatabaseClassEnum.DatabaseClass.BusinessArea:
                    return BusinessDomainsFolder;
                case SharedDatabaseClassEnum.DatabaseClass.Database:
                case SharedDatabaseClassEnum.DatabaseClass.GenericDatabase:
                    return DataSourcesFolder;
                case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                case SharedDatabaseClassEnum.DatabaseClass.DataArea:
                    return DataDomainsFolder;
                case SharedDatabaseClassEnum.DatabaseClass.Glossary:
                    return GlossariesFolder;
                default:
                    return null;
            }
        }
        #endregion

        #region Find Container Nodes

        /// <summary>
        /// Finds Container Node - by Id AND Database Type
        /// </summary>
        /// <returns><see cref="TreeListNode"/></returns>
        public TreeListNode FindContainerNode(int id, SharedObjectTypeEnum.ObjectType containerType,
            int? parentContainerId, SharedDatabaseClassEnum.DatabaseClass? parentContainerClass)
        {
            try
            {
                // Paired with EndUpdate in the finally block, so every return path, including the
                // early ones inside the area search, ends the update.
                BeginUpdate();

                // Areas can sit at any depth below a domain, so they get a recursive search
                // instead of the flat folder lookup used by the switch below.
                if (containerType == SharedObjectTypeEnum.ObjectType.Area)
                {
                    IEnumerable<TreeListNode> searchList = null;
                    if (SharedDatabaseClassEnum.IsDomainClass(parentContainerClass))
                    {
                        // Only data domain and business domain parents have a folder here; any
                        // other domain class leaves dataAreaNode null.
                        var dataAreaNode = parentContainerClass switch
                        {
                            SharedDatabaseClassEnum.DatabaseClass.DataDomain => DataDomainsFolder,
                            SharedDatabaseClassEnum.DatabaseClass.BusinessDomain => BusinessDomainsFolder,
                            _ => null
                        };
                        if (dataAreaNode != null && parentContainerId.HasValue)
                        {
                            // Example: area 7 under data domain 3 finds the data domain whose
                            // ContainerId is 3 and searches only its children; if domain 3 is not
                            // found, the null-conditional leaves searchList null and the whole
                            // folder is searched.
                            searchList = FindContainerNode(dataAreaNode, parentContainerId.Value)?.Nodes;
                        }
                        if (searchList == null)
                            searchList = dataAreaNode.Nodes;
                    }
                    else
                    {
                        // Without a domain parent class both domain folders are searched, business
                        // domains first, so the first area with the Id in that order wins.
                        searchList = BusinessDomainsFolder.Nodes.Union(DataDomainsFolder.Nodes);
                    }


                    foreach (var areaSearchedNode in searchList)
                    {
                        // FindAreaNode descends through each domain node, because a domain is not
                        // of type Area and is never returned itself.
                        var result = FindAreaNode(areaSearchedNode, id);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                    return null;
                }

                switch (containerType)
                {
                    case SharedObjectTypeEnum.ObjectType.Domain:
                        // Business domains are searched first, so a business domain and a data
                        // domain sharing an Id always resolve to the business one.
                        return FindContainerNode(BusinessDomainsFolder, id) ?? FindContainerNode(DataDomainsFolder, id);
                    case SharedObjectTypeEnum.ObjectType.Database:
                        return FindContainerNode(DataSourcesFolder, id);
                    case SharedObjectTypeEnum.ObjectType.Glossary:
                        return FindContainerNode(GlossariesFolder, id);
                    case SharedObjectTypeEnum.ObjectType.FolderSources:
                        // The folder types return the root folder itself and ignore id.
                        return DataSourcesFolder;
                    case SharedObjectTypeEnum.ObjectType.FolderDomains:
                        // The FolderDomains type always resolves to the business domains folder, never
                        // the data domains folder.
                        return BusinessDomainsFolder;
                    case SharedObjectTypeEnum.ObjectType.FolderGlossaries:
                        return GlossariesFolder;
                    default:
                        return null;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Finds "container" Node - by Id AND Database Class
        /// </summary>
        /// <returns><see cref="TreeListNode"/></returns>
        public TreeListNode FindContainerNode(int id, SharedDatabaseClassEnum.DatabaseClass containerClass,
            int? parentContainerId = null)
        {
            try
            {
                BeginUpdate();
                if (SharedDatabaseClassEnum.IsAreaClass(containerClass))
                {
                    IEnumerable<TreeListNode> searchList = null;
                    // Picks the folder from the area class alone; an area class other than
                    // DataArea or BusinessArea leaves it null and falls through to searching both
                    // domain folders.
                    var dataAreaNode = containerClass switch
                    {
                        SharedDatabaseClassEnum.DatabaseClass.DataArea => DataDomainsFolder,
                        SharedDatabaseClassEnum.DatabaseClass.BusinessArea => BusinessDomainsFolder,
                        _ => null
                    };
                    if (dataAreaNode != null && parentContainerId.HasValue)
                    {
                        // The parent is found with FindAreaNode, which compares the Id of area
                        // nodes only, so a parent that is a domain, or an area of the same Id that
                        // does not hold the node, leaves the search to the whole folder below.
                        var foundUnderParent = FindAreaNode(FindAreaNode(dataAreaNode, parentContainerId.Value), id);
                        if (foundUnderParent != null)
                            return foundUnderParent;
                    }

                    if (searchList == null)
                        searchList = dataAreaNode?.Nodes;
                    if (searchList == null)
                        searchList = BusinessDomainsFolder.Nodes.Union(DataDomainsFolder.Nodes);


                    // Each top-level domain node is searched depth-first in folder order, and the
                    // first area found is returned.
                    foreach (var areaSearchedNode in searchList)
                    {
                        var result = FindAreaNode(areaSearchedNode, id);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                    return null;
                }

                // Unlike FindFolderNode, Manual and Reporting classes are also looked up in the
                // data sources folder here.
                switch (containerClass)
                {
                    case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain:
                    case SharedDatabaseClassEnum.DatabaseClass.BusinessArea:
                        return FindContainerNode(BusinessDomainsFolder, id);
                    case SharedDatabaseClassEnum.DatabaseClass.Database:
                    case SharedDatabaseClassEnum.DatabaseClass.GenericDatabase:
                    case SharedDatabaseClassEnum.DatabaseClass.Manual:
                    case SharedDatabaseClassEnum.DatabaseClass.Reporting:
                        return FindContainerNode(DataSourcesFolder, id);
                    case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                    case SharedDatabaseClassEnum.DatabaseClass.DataArea:
                        return FindContainerNode(DataDomainsFolder, id);
                    case SharedDatabaseClassEnum.DatabaseClass.Glossary:
                        return FindContainerNode(GlossariesFolder, id);
                    default:
                        return null;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Finds Documentation Container Node with the given ID within the folder node
        /// </summary>
        private TreeListNode FindContainerNode(TreeListNode folderNode, int objectId)
        {
            TreeListNode foundNode = null;

            // The null check makes it safe to pass a folder or parent lookup result straight in.
            if (folderNode == null)
            {
                return null;
            }
            var dbFolderNode = folderNode != null ? folderNode.ToDBTreeNode() : null;
            // The node passed in may itself be the match when it is a non-folder node with that
            // ContainerId; a null DBTreeNode makes the comparison false, so only a non-folder node
            // can match.
            if (!dbFolderNode?.IsFolder == true && dbFolderNode != null && dbFolderNode.ContainerId == objectId)
            {
                return folderNode;
            }

            // The previous state is kept so the finally block can collapse the node again if the
            // search was what expanded it, whether a match is returned or not.
            var wasExpanded = folderNode.Expanded;
            try
            {
                folderNode.Expand(false);
                if (folderNode.Nodes.Count == 0) // if empty - return null - no match
                {
                    return null;
                }

                // Only direct children are checked, with no recursion, and matching is on
                // ContainerId; SingleOrDefault throws if two non-folder children share the same
                // ContainerId.
                foundNode = folderNode.Nodes.SingleOrDefault(x =>
                {
                    var dbNode = x != null ? x.ToDBTreeNode() : null;
                    return !dbNode?.IsFolder == true && dbNode.ContainerId == objectId;
                });

                if (foundNode != null) // if found - return
                {
                    return foundNode;
                }
            }
            finally
            {
                folderNode.Expanded = wasExpanded;
            }

            return foundNode;
        }

        /// <summary>
        /// Finds Area Node within Documentation Container Node.
        /// </summary>
        private TreeListNode FindAreaNode(TreeListNode folderNode, int objectId)
        {
            TreeListNode foundNode = null;

            if (folderNode == null)
            {
                return null;
            }
            var dbFolderNode = folderNode != null ? folderNode.ToDBTreeNode() : null;
            // Matches only area nodes (their object type is Area) by Id, so a domain with the same Id
            // is not returned as an area.
            if (dbFolderNode != null && dbFolderNode.Id == objectId && dbFolderNode?.ObjectType == SharedObjectTypeEnum.ObjectType.Area)
            {
                return folderNode;
            }

            var wasExpanded = folderNode.Expanded;
            try
            {
                folderNode.Expand(false);
                if (folderNode.Nodes.Count == 0) // if empty - return null - no match
                {
                    return null;
                }

                // Like the check on the node itself, this accepts only an area child whose Id
                // matches, and throws if more than one such child matches.
                foundNode = folderNode.Nodes.SingleOrDefault(x =>
                {
                    var dbNode = x != null ? x.ToDBTreeNode() : null;
                    if (dbNode == null)
                    {
                        return false;
                    }
                    return dbNode.Id == objectId && dbNode.ObjectType == SharedObjectTypeEnum.ObjectType.Area;
                });

                if (foundNode != null) // if found - return
                {
                    return foundNode;
                }

                // Depth-first: each child is searched in order, and each level expands and
                // restores its own node, so the tree ends up as it was before the search.
                foreach (TreeListNode childNode in folderNode.Nodes.Cast<TreeListNode>())
                {
                    foundNode = FindAreaNode(childNode, objectId);
                    if (foundNode != null) // if found - return
                    {
                        return foundNode;
                    }
                }
            }
            finally
            {
                folderNode.Expanded = wasExpanded;
            }

            return foundNode;
        }

        /// <summary>
        /// Method that pulls container node from navigation
        /// </summary>
        /// <param name="containerId">Id of file/db</param>
        /// <param name="containerType">Object type of container object. Use SharedObjectTypeEnum.ObjectType.</param>
        /// <param name="containerClass">Class of container object. Use SharedDatabaseClassEnum.DatabaseClass</param>
        public TreeListNode FindContainerNode(int containerId,
            SharedObjectTypeEnum.ObjectType? containerType, SharedDatabaseClassEnum.DatabaseClass? containerClass = null)
        {
            // An empty root level returns null at once, which keeps the Single calls in the folder
            // properties from throwing on an empty tree; a null Nodes collection makes the
            // comparison false and the search goes on.
            if (Nodes?.Count < 1)
            {
                return null;
            }

            TreeListNode rootNode = null;
            // The class takes priority over the type when both are given; neither overload gets a
            // parent Id here, so an area is searched for across its whole folder.
            if (containerClass != null)
            {
                rootNode = FindContainerNode(containerId, (SharedDatabaseClassEnum.DatabaseClass)containerClass);
            }
            else if (containerType != null)
            {
                rootNode = FindContainerNode(containerId, (SharedObjectTypeEnum.ObjectType)containerType, null, null);
            }
            // Null when both containerType and containerClass are null or nothing matched.
            return rootNode;
        }
        #endregion

        #region Expand container folders

        /// <summary>
        /// Only expands root folders; classes not listed, including the area classes, leave the
        /// tree unchanged.
        /// </summary>
        public void ExpandContainerFolder(SharedDatabaseClassEnum.DatabaseClass databaseClass)
        {
            switch (databaseClass)
            {
                case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain:
                    BusinessDomainsFolder.Expand(false);
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.Database:
                case SharedDatabaseClassEnum.DatabaseClass.GenericDatabase:
                    DataSourcesFolder.Expand(false);
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                    DataDomainsFolder.Expand(false);
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.Glossary:
                    GlossariesFolder.Expand(false);
                    break;
            }
        }

        #endregion

        #region Get objects from folders

        /// <summary>
        /// These four return the child DBTreeNodes of the folders in the ContainersDBTree model,
        /// not TreeListNodes, and need the DataSource to be a ContainersDBTree, since dbTree is
        /// dereferenced without a null check.
        /// </summary>
        public IEnumerable<DBTreeNode> GetAllGlossaryNodes()
        {
            return dbTree.GlossariesFolder.Nodes;
        }

        public IEnumerable<DBTreeNode> GetAllDataSourcesNodes()
        {
            return dbTree.DataSourcesFolder.Nodes;
        }

        public IEnumerable<DBTreeNode> GetAllDataDomainsNodes()
        {
            return dbTree.DataDomainsFolder.Nodes;
        }

        public IEnumerable<DBTreeNode> GetAllBusinessDomainsNodes()
        {
            return dbTree.BusinessDomainsFolder.Nodes;
        }

        #endregion

        #region Restore state

        public override bool RestoreFromBackup(bool rememberFocusedNode,
            bool rememberExpandedNodes, NodeData focusedNodeData,
            List<NodeData> expandedNodes, List<int> selectedNodeTreeIndexPath)
        {
            // Expansion comes first so that the saved nodes are already open before the focused
            // node is searched for.
            RestoreExpandedNodesFromBackup(rememberExpandedNodes, expandedNodes);

            bool restoredFocusedNode = false;
            if (rememberFocusedNode && focusedNodeData != null)
            {
                restoredFocusedNode = RestoreFocusedNodeFromBackup(rememberFocusedNode, focusedNodeData);
            }

            // The index path is used only when focus by node data was wanted and failed; its
            // outcome is not part of the return value.
            if (!restoredFocusedNode && rememberFocusedNode && selectedNodeTreeIndexPath != null)
            {
                SelectNodeByIndexPath(selectedNodeTreeIndexPath);
            }

            // True only when the focused node was found from focusedNodeData, not when the index
            // path was used.
            return restoredFocusedNode;
        }

        private void RestoreExpandedNodesFromBackup(bool rememberExpandedNode, List<NodeData> expandedNodes)
        {
            // The list is read only when rememberExpandedNode is true, and in that case it must
            // not be null, because Any is called on it directly.
            if (rememberExpandedNode && expandedNodes.Any())
            {
                foreach (NodeData nodeData in expandedNodes)
                {
                    if (nodeData != null)
                    {
                        TreeListNode expandedNode;
                        // A folder entry with a class is found through its root folder; a folder
                        // entry with no class falls through to the container search by Id.
                        if (SharedObjectTypeEnum.IsFolder(nodeData.Type) && nodeData.Class.HasValue)
                        {
                            expandedNode = FindFolderNode(nodeData.Class.Value);
                        }
                        else
                        {
                            expandedNode = FindContainerNode((int)nodeData.Id, nodeData.Type, nodeData.Class);
                        }

                        // Entries that no longer match any node are skipped without error.
                        expandedNode?.Expand(false);
                    }
                }
            }
        }

        private bool RestoreFocusedNodeFromBackup(bool rememberFocusedNode, NodeData focusedNodeData)
        {
            // Repeats the caller's condition, so the method also returns false when called on its
            // own with nothing to restore.
            if (rememberFocusedNode && focusedNodeData != null)
            {
                TreeListNode focusedNode;

                if (SharedObjectTypeEnum.IsFolder(focusedNodeData.Type) && focusedNodeData.Class.HasValue)
                {
                    focusedNode = FindFolderNode(focusedNodeData.Class.Value);
                }
                else
                {
                    focusedNode = FindContainerNode((int)focusedNodeData.Id, focusedNodeData.Type, focusedNodeData.Class);
                }

                if (focusedNode != null)
                {
                    // The node is only focused, not expanded; any expansion comes from the
                    // expanded-nodes restore.
                    focusedNode.Focus();
                }

                return focusedNode != null;
            }

            return false;
        }
        #endregion
    }
}
