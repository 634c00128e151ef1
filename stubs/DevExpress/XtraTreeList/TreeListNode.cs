// Stand-in for the DevExpress WinForms control suite (XtraTreeList.Nodes): tree-list nodes, each a Windows Forms TreeNode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// In this stub a node is a Windows Forms TreeNode, so TreeNode members such as Text, Checked
    /// and Expand come from that base class; the DevExpress TreeListNode does not derive from
    /// TreeNode.
    /// </summary>
    public class TreeListNode : TreeNode
    {
        private readonly Dictionary<object, object> values = new Dictionary<object, object>();

        public TreeListNode(int id, TreeList owner)
        {
            Id = id;
            OwnerTreeList = owner;
            Nodes = new TreeListNodes(owner, this);
        }

        public int Id { get; internal set; }
        public new TreeListNodes Nodes { get; }
        public TreeList TreeList { get { return OwnerTreeList; } }
        internal TreeList OwnerTreeList { get; set; }
        internal object DataRecord { get; set; }
        public new TreeListNode ParentNode { get { return Parent as TreeListNode; } }
        /// <summary>
        /// Whether the node shows an expand button. Setting it on a node without children adds a hidden
        /// placeholder, so the tree offers to expand it and the program can load the children on BeforeExpand.
        /// </summary>
        public bool HasChildren
        {
            get { return base.Nodes.Count > 0; }
            set
            {
                if (value && base.Nodes.Count == 0)
                {
                    base.Nodes.Add(new TreeNode(string.Empty) { Tag = PlaceholderTag });
                }
                else if (!value)
                {
                    RemovePlaceholders();
                }
            }
        }

        internal static readonly object PlaceholderTag = new object();

        internal void RemovePlaceholders()
        {
            for (int i = base.Nodes.Count - 1; i >= 0; i--)
            {
                if (base.Nodes[i].Tag == PlaceholderTag)
                {
                    base.Nodes.RemoveAt(i);
                }
            }
        }
        public new int Level { get { return base.Level; } }
        public bool Selected { get { return TreeList?.Selection.Contains(this) ?? false; } set { if (value) { TreeList?.Selection.Add(this); } else { TreeList?.Selection.Remove(this); } } }
        public bool Focused { get { return TreeList?.FocusedNode == this; } }
        /// <summary>
        /// Setting Visible has no effect in this stub, whereas in DevExpress it hides or shows the
        /// node.
        /// </summary>
        public bool Visible { get { return IsVisible; } set { } }
        public int SelectImageIndex { get { return SelectedImageIndex; } set { SelectedImageIndex = value; } }
        public new int StateImageIndex { get; set; } = -1;
        public CheckState CheckState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }
        public TreeListNode RootNode { get { TreeListNode node = this; while (node.ParentNode != null) { node = node.ParentNode; } return node; } }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                {
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }

        /// <summary>The cell value: set by SetValue, else read from the bound record.</summary>
        public object GetValue(object column)
        {
            TreeListColumn treeColumn = column as TreeListColumn ?? (column is string name ? TreeList?.Columns.ColumnByFieldName(name) : column is int index && TreeList != null && index >= 0 && index < TreeList.Columns.Count ? TreeList.Columns[index] : null);
            object key = treeColumn?.FieldName ?? column;
            if (key != null && values.TryGetValue(key, out object value))
            {
                return value;
            }
            return TreeList.ReadField(DataRecord, treeColumn?.FieldName ?? column as string);
        }

        public object this[object column] { get { return GetValue(column); } set { SetValue(column, value); } }

        public void SetValue(object column, object value)
        {
            TreeListColumn treeColumn = column as TreeListColumn ?? (column is string name ? TreeList?.Columns.ColumnByFieldName(name) : null);
            string field = treeColumn?.FieldName ?? column as string;
            if (DataRecord != null && field != null)
            {
                System.ComponentModel.PropertyDescriptor property = System.ComponentModel.TypeDescriptor.GetProperties(DataRecord).Find(field, true);
                if (property != null && !property.IsReadOnly)
                {
                    property.SetValue(DataRecord, value);
                }
            }
            values[(object)field ?? column] = value;
            UpdateText();
            TreeList?.RaiseCellValueChanged(this, treeColumn, value);
        }

        internal void SetValues(object[] cellValues)
        {
            for (int i = 0; i < cellValues.Length && TreeList != null && i < TreeList.Columns.Count; i++)
            {
                values[TreeList.Columns[i].FieldName ?? (object)i] = cellValues[i];
            }
            UpdateText();
        }

        public string GetDisplayText(object column)
        {
            TreeListColumn treeColumn = column as TreeListColumn ?? (column is string name ? TreeList?.Columns.ColumnByFieldName(name) : null);
            return TreeList != null ? TreeList.GetDisplayText(this, treeColumn, GetValue(column)) : Convert.ToString(GetValue(column));
        }

        internal void UpdateText()
        {
            TreeListColumn column = TreeList?.VisibleColumns.FirstOrDefault() ?? TreeList?.Columns.FirstOrDefault();
            Text = column != null ? GetDisplayText(column) : Convert.ToString(DataRecord);
        }

        public void Refresh() { UpdateText(); }
        public void CollapseAll() { Collapse(false); }
        /// <summary>Expands the node; with expandAllChildren its whole subtree.</summary>
        public void Expand(bool expandAllChildren) { if (expandAllChildren) { ExpandAll(); } else { Expand(); } }
        public void ExpandAllParents() { for (TreeNode parent = Parent; parent != null; parent = parent.Parent) { parent.Expand(); } }
        public void Select(bool select) { Selected = select; }
        public bool HasAsParent(TreeListNode node) { for (TreeListNode parent = ParentNode; parent != null; parent = parent.ParentNode) { if (parent == node) { return true; } } return false; }
        public object CustomData { get; set; }
    }

    /// <summary>A node's (or the tree's) children.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly TreeListNode owner;

        public TreeListNodes(TreeList treeList, TreeListNode owner)
        {
            this.treeList = treeList;
            this.owner = owner;
        }

        private TreeNodeCollection Inner { get { return owner != null ? ((TreeNode)owner).Nodes : ((TreeView)treeList).Nodes; } }

        public int Count { get { return Inner.OfType<TreeListNode>().Count(); } }
        public TreeListNode this[int index] { get { return Inner.OfType<TreeListNode>().ElementAt(index); } }
        public TreeListNode FirstNode { get { return Count > 0 ? this[0] : null; } }
        public TreeListNode LastNode { get { return Count > 0 ? this[Count - 1] : null; } }
        public TreeListNode ParentNode { get { return owner; } }
        public TreeList TreeList { get { return treeList; } }

        internal void Append(TreeListNode node)
        {
            owner?.RemovePlaceholders();
            Inner.Add(node);
        }
        public TreeListNode Add(object nodeData) { return treeList.AppendNode(nodeData, owner); }
        public int IndexOf(TreeListNode node) { return Inner.IndexOf(node); }
        public bool Contains(TreeListNode node) { return Inner.Contains(node); }
        public void Remove(TreeListNode node) { Inner.Remove(node); }
        public void Clear() { Inner.Clear(); }
        public void Insert(int index, TreeListNode node) { Inner.Insert(index, node); }
        public TreeListNode[] ToArray() { return this.ToList().ToArray(); }

        public IEnumerator<TreeListNode> GetEnumerator() { return Inner.OfType<TreeListNode>().ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

}
