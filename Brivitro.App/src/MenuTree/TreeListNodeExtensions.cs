/*
 * Extension helpers on DevExpress tree-list nodes. They map a node to its bound DBTreeNode record,
 * refresh a node and its ancestors, and get the first cell's screen rectangle. They also focus a
 * node and fetch a node path from the owning MenuTreeList. All but Focus accept a null node,
 * returning null or doing nothing.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.ViewInfo;
using Brivitro.App.MenuTree.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Brivitro.App.MenuTree
{
    public static class TreeListNodeExtensions
    {
        public static DBTreeNode ToDBTreeNode(this TreeListNode treeListNode)
        {
            if (treeListNode == null)
            {
                return null;
            }

            // Gives null when the node's data record isn't a DBTreeNode.
            return (treeListNode?.TreeList?.GetDataRecordByNode(treeListNode) as DBTreeNode) ?? null;
        }

        public static MenuTreeList MenuTreeList(this TreeListNode treeListNode)
        {
            return treeListNode?.TreeList as MenuTreeList;
        }

        public static void Refresh(this TreeListNode treeListNode)
        {
            treeListNode?.TreeList?.RefreshNode(treeListNode);
        }

        /// <summary>
        /// Refreshes the node first, then each ancestor up to the root, so every ancestor row is
        /// redrawn as well.
        /// </summary>
        public static void RefreshWithParents(this TreeListNode treeListNode)
        {
            Refresh(treeListNode);

            while (treeListNode?.ParentNode != null)
	        {
                treeListNode = treeListNode.ParentNode;
                Refresh(treeListNode);
	        }
        }

        public static System.Drawing.Rectangle? GetNodeBounds(this TreeListNode treeListNode)
        {
            if (treeListNode == null)
            {
                return null;
            }

            // The first cell's bounds are converted from tree-list client coordinates to screen
            // coordinates; the result is null when there is no row info or no cells.
            RowInfo rowInfo = treeListNode.TreeList.ViewInfo.RowsInfo[treeListNode];
            if (rowInfo != null && rowInfo.Cells?.Any() == true)
            {
                CellInfo firstCell = rowInfo.Cells.FirstOrDefault();
                if (firstCell != null)
                {
                    return new System.Drawing.Rectangle(treeListNode.TreeList.PointToScreen(firstCell.Bounds.Location), firstCell.Bounds.Size);
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the other helpers, this needs a non-null node attached to a tree list.
        /// </summary>
        public static void Focus(this TreeListNode treeListNode)
        {
            treeListNode.TreeList.SetFocusedNode(treeListNode);
        }

        /// <summary>
        /// Gives null for a null node or for a tree that isn't a MenuTreeList, and an empty list
        /// when any exception is thrown.
        /// </summary>
        public static List<int> GetNodePath(this TreeListNode treeListNode)
        {
            try
            {
                return treeListNode != null
                    ? treeListNode.MenuTreeList()?.GetNodePath(treeListNode)
                    : null;
            }
            catch
            {
                return new List<int>();
            }
        }

    }
}
