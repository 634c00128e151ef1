using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.MenuTree
{
    /// <summary>
    /// The nodes of one level of the navigation tree; each node's own children are again a
    /// DBTree. A node added here gets this tree as its Owner.
    /// </summary>
    public class DBTree : List<DBTreeNode>
    {
        public new void Add(DBTreeNode node)
        {
            node.Owner = this;
            base.Add(node);
        }

        public new void AddRange(IEnumerable<DBTreeNode> nodes)
        {
            foreach (DBTreeNode node in nodes)
            {
                Add(node);
            }
        }

        public new void Insert(int index, DBTreeNode node)
        {
            node.Owner = this;
            base.Insert(index, node);
        }

        /// <summary>
        /// Inserts the node before the first node whose key sorts after the node's key (case
        /// ignored), so a list sorted by the key stays sorted.
        /// </summary>
        public void InsertAlphabetically(DBTreeNode node, Func<DBTreeNode, string> keySelector)
        {
            string key = keySelector(node);
            int index = FindIndex(x => string.Compare(keySelector(x), key, StringComparison.CurrentCultureIgnoreCase) > 0);
            Insert(index < 0 ? Count : index, node);
        }

        /// <summary>
        /// The nodes of this level and all nodes below them, each node followed by its descendants.
        /// </summary>
        public IEnumerable<DBTreeNode> Flatten(Func<DBTreeNode, IEnumerable<DBTreeNode>> childrenSelector)
        {
            foreach (var node in this)
            {
                yield return node;

                var children = childrenSelector(node);
                if (children == null)
                {
                    continue;
                }

                foreach (var child in children is DBTree tree ? tree.Flatten(childrenSelector) : children)
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Number of nodes on this level and on all levels below it.
        /// </summary>
        public int CountAllNodes()
        {
            return Count + this.Sum(x => x.Nodes?.CountAllNodes() ?? 0);
        }
    }
}
