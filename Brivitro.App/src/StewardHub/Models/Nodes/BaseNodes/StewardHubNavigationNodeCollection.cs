/*
 * Holds navigation nodes as a binding list and feeds them to a DevExpress TreeList in virtual
 * mode: category nodes supply their Options as children, and only the DisplayName and Enabled
 * columns receive values. Flatten walks the whole hierarchy breadth-first.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraTreeList;

namespace Brivitro.App.StewardHub.Models.Nodes.BaseNodes
{
    public class StewardHubNavigationNodeCollection : BindingList<StewardHubNavigationNode>, TreeList.IVirtualTreeListData
    {
        public StewardHubNavigationNodeCollection()
        {
        }

        public StewardHubNavigationNodeCollection(IList<StewardHubNavigationNode> list) : base(list)
        {
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // Non-category nodes get null children and so appear as leaves.
            info.Children = (info.Node as StewardHubCategoryNode)?.Options;
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            var node = info.Node as StewardHubNavigationNode;
            // Columns other than DisplayName and Enabled leave CellData unset.
            switch (info.Column.FieldName)
            {
                case "DisplayName":
                    info.CellData = node.DisplayName;
                    break;
                case "Enabled":
                    info.CellData = node.Enabled;
                    break;
            }
        }

        /// <summary>
        /// Cell edits made in the tree are not written back to the nodes.
        /// </summary>
        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        /// <summary>
        /// Breadth-first: for roots A and B where A holds A1, it yields A, B, A1. A category with
        /// null Options yields only itself.
        /// </summary>
        public IEnumerable<StewardHubNavigationNode> Flatten()
        {
            var itemsToYield = new Queue<StewardHubNavigationNode>(this);
            while (itemsToYield.Count > 0)
            {
                var item = itemsToYield.Dequeue();
                yield return item;
                var category = item as StewardHubCategoryNode;
                if (category?.Options != null)
                {
                    foreach (var subItem in category.Options)
                    {
                        itemsToYield.Enqueue(subItem);
                    }
                }
            }
        }
    }
}
