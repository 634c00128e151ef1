// Stand-in for the DevExpress WinForms control suite (XtraTreeList): the tree list over Windows Forms' TreeView.
// Each TreeListNode is a TreeNode; its text is the value of the first visible column (or the record's text).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Nothing in this class reads these behaviour options except AutoPopulateColumns, which the
    /// data binding checks. Editing, filtering and incremental search are unaffected, unlike in
    /// DevExpress, where these options change how the tree list behaves.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool EnableFiltering { get; set; }
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public DefaultBoolean AllowPixelScrolling { get; set; }
        public bool AutoChangeParent { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
        public bool CloseEditorOnLostFocus { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool ShowToolTips { get; set; } = true;
        public DevExpress.XtraGrid.Views.Base.EditorShowMode EditorShowMode { get; set; }
    }

    public class TreeListOptionsView
    {
        private readonly TreeView treeView;

        public TreeListOptionsView(TreeView treeView) { this.treeView = treeView; }

        /// <summary>
        /// Of these view options only ShowCheckBoxes reaches the tree view. Settings such as
        /// ShowRoot, ShowButtons or ShowIndicator are only stored and change nothing on screen,
        /// unlike DevExpress, which draws by them.
        /// </summary>
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public DefaultBoolean ShowTreeLines { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        /// <summary>A tick box before each node: the check boxes of the tree view.</summary>
        public bool ShowCheckBoxes { get { return treeView.CheckBoxes; } set { treeView.CheckBoxes = value; } }
        public bool ShowAutoFilterRow { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public TreeListFocusRectStyle FocusRectStyle { get; set; }
        public bool ShowFilterPanelMode { get; set; }
        public bool ShowSummaryFooter { get; set; }
        public DefaultBoolean ShowIndentAsRowStyle { get; set; }
        public TreeListAnimationType AnimationType { get; set; }
        public bool RootCheckBoxStyle { get; set; }
        public NodeCheckBoxStyle CheckBoxStyle { get; set; }
    }

    public enum TreeListFocusRectStyle { Default, None, Row, Cell }

    public enum TreeListAnimationType { Default, NeverAnimate, AnimateAllContent, AnimateFocusedNode }

    public enum NodeCheckBoxStyle { Default, Check, Radio }

    public class TreeListOptionsSelection
    {
        /// <summary>
        /// Only MultiSelect is read in this class, in OnAfterSelect. The other selection options
        /// are only stored, unlike DevExpress, where they change how selection looks and works.
        /// </summary>
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public DefaultBoolean EnableAppearanceHotTrackedRow { get; set; }
        public DevExpress.XtraTreeList.TreeListMultiSelectMode MultiSelectMode { get; set; }
        public bool SelectNodesOnRightClick { get; set; }
    }

    public enum TreeListMultiSelectMode { RowSelect, CellSelect }

    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
        public bool AcceptOuterNodes { get; set; }
        public bool CanCloneNodesOnDrop { get; set; }
        public DropNodesMode DropNodesMode { get; set; }
        public bool ExpandNodeOnDrag { get; set; } = true;
    }

    public enum DragNodesMode { None, Single, Multiple }

    public enum DropNodesMode { Default, Standard, Advanced }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableNodeMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject HotTrackedRow { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
    }

    public class TreeListMultiSelection : List<TreeListNode>
    {
        public new void Add(TreeListNode node) { if (!Contains(node)) { base.Add(node); } }
        public void Set(TreeListNode node) { Clear(); if (node != null) { Add(node); } }
        public void UnselectAll() { Clear(); }
    }

    /// <summary>Draws a tree list; holds the images shown while nodes are dragged.</summary>
    public class TreeListPainter
    {
        public TreeListPainter()
        {
            NodeDragSvgImages.Add("insertBefore", new DevExpress.Utils.Svg.SvgImage());
            NodeDragSvgImages.Add("insertAfter", new DevExpress.Utils.Svg.SvgImage());
            NodeDragSvgImages.Add("addChild", new DevExpress.Utils.Svg.SvgImage());
        }

        public DevExpress.Utils.SvgImageCollection NodeDragSvgImages { get; } = new DevExpress.Utils.SvgImageCollection();
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        /// <summary>A data source that builds its nodes on demand.</summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        private object dataSource;
        private int updateCount;
        private int nextId;
        private TreeListNode lastFocused;

        public new event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public new event NodeEventHandler AfterExpand;
        public new event NodeEventHandler AfterCollapse;
        public new event BeforeExpandEventHandler BeforeExpand;
        public new event BeforeCollapseEventHandler BeforeCollapse;
        public new event NodeEventHandler AfterCheckNode;
        public event BeforeCheckNodeEventHandler BeforeCheckNode;
        /// <summary>
        /// Nothing in this class raises NodeCellStyle, CustomDrawNodeCell, CustomDrawRow or
        /// CustomDrawEmptyArea, because the tree view draws its nodes itself. DevExpress raises
        /// them while painting cells, rows and the empty area.
        /// </summary>
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEditForEditing;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event CancelEventHandler ShowingEditor;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event GetStateImageEventHandler GetStateImage;
        public event GetSelectImageEventHandler GetSelectImage;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event NodeChangedEventHandler NodeChanged;
        public event EventHandler SelectionChanged;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event CustomDrawRowEventHandler CustomDrawRow;
        public event CustomDrawEmptyAreaEventHandler CustomDrawEmptyArea;
        public event RowCellClickEventHandler RowCellClick;
        public event CreateCustomNodeEventHandler CreateCustomNode;
        public event EventHandler TopVisibleNodeIndexChanged;
        public event BeforeDragNodeEventHandler BeforeDragNode;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            OptionsView = new TreeListOptionsView(this);
            HideSelection = false;
        }

        public TreeListColumnCollection Columns { get; }
        public new TreeListNodes Nodes { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; }
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public ToolTipController ToolTipController { get; set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string ChildListFieldName { get; set; }
        public string PreviewFieldName { get; set; }
        /// <summary>
        /// Only stored. Binding here always builds every node up front, unlike DevExpress, which
        /// with dynamic loading creates child nodes as parents are expanded.
        /// </summary>
        public bool EnableDynamicLoading { get; set; } = true;
        public object RootValue { get; set; }
        public object SelectImageList { get; set; }
        public object StateImageList { get; set; }
        /// <summary>
        /// Only stored; the level offset still comes from the tree view's own indent, unlike
        /// DevExpress, where this width sets it.
        /// </summary>
        public new int TreeLevelWidth { get; set; } = 18;
        /// <summary>
        /// Only stored; rows keep the tree view's item height, unlike DevExpress, where a positive
        /// value sets the row height.
        /// </summary>
        public int RowHeight { get; set; } = -1;
        public bool IsLoading { get; private set; }
        public TreeListColumn FocusedColumn { get; set; }
        /// <summary>
        /// Always null in this stub, because no in-place editor is ever opened. DevExpress returns
        /// the editor while a cell is being edited.
        /// </summary>
        public BaseEdit ActiveEditor { get { return null; } }
        public bool IsUpdating { get { return updateCount > 0; } }
        public int AllNodesCount { get { return GetNodeList().Count; } }
        public ViewInfo.TreeListViewInfo ViewInfo { get { return new ViewInfo.TreeListViewInfo(this); } }
        public TreeListPainter Painter { get; } = new TreeListPainter();
        public object GetRowCellValue(TreeListNode node, TreeListColumn column) { return node?.GetValue(column); }
        public TreeListColumn[] VisibleColumns { get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray(); } }

        public int TopVisibleNodeIndex
        {
            get { return TopNode is TreeListNode node ? GetVisibleIndexByNode(node) : 0; }
            set
            {
                TreeListNode node = GetNodeByVisibleIndex(value);
                if (node != null)
                {
                    TopNode = node;
                    TopVisibleNodeIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                BindDataSource();
            }
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }


        public new void BeginUpdate()
        {
            if (updateCount++ == 0)
            {
                base.BeginUpdate();
            }
        }

        public new void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                base.EndUpdate();
            }
        }

        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        public void LockReloadNodes() { BeginUpdate(); }
        public void UnlockReloadNodes() { EndUpdate(); }
        /// <summary>
        /// These only toggle IsLoading, without deferring any layout or binding work as DevExpress
        /// does during initialization.
        /// </summary>
        public void BeginInit() { IsLoading = true; }
        public void EndInit() { IsLoading = false; }
        /// <summary>
        /// Does nothing here. DevExpress finishes initializing the control at once.
        /// </summary>
        public void ForceInitialize() { }
        public void LayoutChanged() { Invalidate(); }
        /// <summary>
        /// PostEditor, CloseEditor and HideEditor do nothing in this stub, since no editor is open.
        /// In DevExpress they save or close the active cell editor.
        /// </summary>
        public void PostEditor() { }
        public void CloseEditor() { }
        public void HideEditor() { }
        /// <summary>
        /// Only raises ShownEditor. No editor opens and ShowingEditor is not raised first, unlike
        /// DevExpress, which asks ShowingEditor and lets it cancel.
        /// </summary>
        public void ShowEditor() { ShownEditor?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Does nothing here. DevExpress resizes the columns to fit their content.
        /// </summary>
        public void BestFitColumns() { }
        public void ClearNodes() { base.Nodes.Clear(); }
        public void RefreshNode(TreeListNode node) { node?.Refresh(); }
        public void RefreshCell(TreeListNode node, TreeListColumn column) { RefreshNode(node); }
        public void InvalidateNode(TreeListNode node) { Invalidate(); }
        public void MakeNodeVisible(TreeListNode node) { node?.EnsureVisible(); }
        public void SetFocusedNode(TreeListNode node) { FocusedNode = node; }
        public void SelectNode(TreeListNode node) { Selection.Add(node); }
        public void UnselectNode(TreeListNode node) { Selection.Remove(node); }
        public void SelectAll() { Selection.Clear(); Selection.AddRange(GetNodeList()); }
        public void MoveFirst() { FocusedNode = Nodes.FirstNode; }
        public void MoveLast() { FocusedNode = GetNodeList().LastOrDefault(); }
        public void MovePrev() { FocusedNode = FocusedNode?.PrevVisibleNode as TreeListNode; }
        public void MoveNext() { FocusedNode = FocusedNode?.NextVisibleNode as TreeListNode; }
        public void CheckAll() { foreach (TreeListNode node in GetNodeList()) { node.Checked = true; } }
        public void UncheckAll() { foreach (TreeListNode node in GetNodeList()) { node.Checked = false; } }
        public List<TreeListNode> GetAllCheckedNodes() { return GetNodeList().Where(n => n.Checked).ToList(); }

        public List<TreeListNode> GetNodeList()
        {
            List<TreeListNode> list = new List<TreeListNode>();
            Collect(Nodes, list);
            return list;
        }

        private static void Collect(TreeListNodes nodes, List<TreeListNode> list)
        {
            foreach (TreeListNode node in nodes)
            {
                list.Add(node);
                Collect(node.Nodes, list);
            }
        }

        public TreeListNode FindNodeByID(int id) { return GetNodeList().FirstOrDefault(n => n.Id == id); }
        public TreeListNode FindNodeByKeyID(object key) { return GetNodeList().FirstOrDefault(n => Equals(ReadField(n.DataRecord, KeyFieldName), key)); }
        public TreeListNode FindNodeByFieldValue(string fieldName, object value) { return GetNodeList().FirstOrDefault(n => Equals(n.GetValue(fieldName), value)); }
        public TreeListNode FindNode(Predicate<TreeListNode> match) { return GetNodeList().FirstOrDefault(n => match(n)); }
        public TreeListNode GetNodeByVisibleIndex(int index) { return GetVisibleNodes().ElementAtOrDefault(index); }
        public int GetVisibleIndexByNode(TreeListNode node) { return GetVisibleNodes().IndexOf(node); }

        private List<TreeListNode> GetVisibleNodes()
        {
            List<TreeListNode> list = new List<TreeListNode>();
            for (TreeNode node = base.Nodes.Count > 0 ? base.Nodes[0] : null; node != null; node = node.NextVisibleNode)
            {
                if (node is TreeListNode listNode)
                {
                    list.Add(listNode);
                }
            }
            return list;
        }

        public object GetDataRecordByNode(TreeListNode node) { return node?.DataRecord; }
        public object GetFocusedRow() { return FocusedNode?.DataRecord; }
        public object GetRow(int nodeId) { return FindNodeByID(nodeId)?.DataRecord; }
        public object GetFocusedDisplayText() { return FocusedNode?.GetDisplayText(FocusedColumn); }
        public TreeListNode GetNodeAt(Point point) { return base.GetNodeAt(point) as TreeListNode; }

        /// <summary>The drag's dragged node (when it is a node of a tree list) and the node under the mouse.</summary>
        public DXDragEventArgs GetDXDragEventArgs(DragEventArgs e)
        {
            TreeListNode dragged = e.Data?.GetData(typeof(TreeListNode)) as TreeListNode;
            TreeListNode target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            return new DXDragEventArgs(e, dragged, target);
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeViewHitTestInfo test = HitTest(point);
            // Column is always the first visible column, whatever the point's x, unlike
            // DevExpress, which reports the column under the point.
            TreeListHitInfo info = new TreeListHitInfo { HitPoint = point, Node = test.Node as TreeListNode, Column = VisibleColumns.FirstOrDefault() };
            switch (test.Location)
            {
                case TreeViewHitTestLocations.Label:
                    info.HitInfoType = HitInfoType.Cell;
                    break;
                case TreeViewHitTestLocations.Image:
                    info.HitInfoType = HitInfoType.SelectImage;
                    break;
                case TreeViewHitTestLocations.PlusMinus:
                    info.HitInfoType = HitInfoType.Button;
                    break;
                case TreeViewHitTestLocations.StateImage:
                    info.HitInfoType = HitInfoType.StateImage;
                    break;
                case TreeViewHitTestLocations.Indent:
                case TreeViewHitTestLocations.RightOfLabel:
                    info.HitInfoType = test.Node != null ? HitInfoType.Row : HitInfoType.Empty;
                    break;
                default:
                    info.HitInfoType = test.Node != null ? HitInfoType.Row : HitInfoType.Empty;
                    break;
            }
            return info;
        }

        /// <summary>Adds an unbound node whose cell values are the given values, in column order, or a data record.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = CreateNode(nodeData);
            if (nodeData is object[] values)
            {
                node.SetValues(values);
                node.DataRecord = null;
            }
            (parentNode != null ? parentNode.Nodes : Nodes).Append(node);
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNode node = AppendNode(nodeData, parentNode);
            node.Tag = tag;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId)); }

        public void DeleteNode(TreeListNode node) { node?.Remove(); }

        public void DeleteSelectedNodes() { foreach (TreeListNode node in Selection.ToList()) { node.Remove(); } Selection.Clear(); }

        /// <summary>Rebuilds the nodes from the data source, keeping the focused record when it is still there.</summary>
        public virtual void RefreshDataSource()
        {
            BindDataSource();
        }

        /// <summary>The rebuild itself; setting DataSource binds through it, not through the overridable refresh.</summary>
        private void BindDataSource()
        {
            if (dataSource == null)
            {
                return;
            }
            object focusedRecord = FocusedNode?.DataRecord;
            BeginUpdate();
            try
            {
                base.Nodes.Clear();
                nextId = 0;
                PopulateColumnsFromSource();
                IList list = ListSource();
                if (dataSource is IVirtualTreeListData virtualData)
                {
                    AddVirtualNodes(virtualData, list.Cast<object>(), Nodes);
                }
                else if (!string.IsNullOrEmpty(ChildListFieldName))
                {
                    AddChildListNodes(list.Cast<object>(), Nodes);
                }
                else if (list.Count > 0 && ReadFieldExists(list[0], KeyFieldName) && ReadFieldExists(list[0], ParentFieldName))
                {
                    AddKeyParentNodes(list.Cast<object>().ToList());
                }
                else
                {
                    foreach (object record in list)
                    {
                        Nodes.Append(CreateNode(record));
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            if (focusedRecord != null)
            {
                FocusedNode = GetNodeList().FirstOrDefault(n => Equals(n.DataRecord, focusedRecord));
            }
        }

        /// <summary>
        /// Walks the whole virtual tree at bind time, asking every record for its cells and
        /// children up front. DevExpress asks for a node's children when that node is expanded.
        /// </summary>
        private void AddVirtualNodes(IVirtualTreeListData data, IEnumerable<object> records, TreeListNodes target)
        {
            foreach (object record in records)
            {
                TreeListNode node = CreateNode(record);
                target.Append(node);
                foreach (TreeListColumn column in Columns)
                {
                    VirtualTreeGetCellValueInfo cell = new VirtualTreeGetCellValueInfo(record, column);
                    data.VirtualTreeGetCellValue(cell);
                    node.SetValue(column, cell.CellData);
                }
                node.UpdateText();
                VirtualTreeGetChildNodesInfo children = new VirtualTreeGetChildNodesInfo(record);
                data.VirtualTreeGetChildNodes(children);
                if (children.Children != null)
                {
                    AddVirtualNodes(data, children.Children.Cast<object>(), node.Nodes);
                }
            }
        }

        private void AddChildListNodes(IEnumerable<object> records, TreeListNodes target)
        {
            foreach (object record in records)
            {
                TreeListNode node = CreateNode(record);
                target.Append(node);
                if (ReadField(record, ChildListFieldName) is IEnumerable children && !(children is string))
                {
                    AddChildListNodes(children.Cast<object>(), node.Nodes);
                }
            }
        }

        private void AddKeyParentNodes(List<object> records)
        {
            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            List<Tuple<object, TreeListNode>> pending = new List<Tuple<object, TreeListNode>>();
            foreach (object record in records)
            {
                TreeListNode node = CreateNode(record);
                object key = ReadField(record, KeyFieldName);
                if (key != null && !byKey.ContainsKey(key))
                {
                    byKey[key] = node;
                }
                pending.Add(Tuple.Create(ReadField(record, ParentFieldName), node));
            }
            foreach (Tuple<object, TreeListNode> item in pending)
            {
                if (item.Item1 != null && !Equals(item.Item1, RootValue) && byKey.TryGetValue(item.Item1, out TreeListNode parent) && parent != item.Item2)
                {
                    parent.Nodes.Append(item.Item2);
                }
                else
                {
                    Nodes.Append(item.Item2);
                }
            }
        }

        private void PopulateColumnsFromSource()
        {
            if (Columns.Count > 0 || !OptionsBehavior.AutoPopulateColumns)
            {
                return;
            }
            IList list = ListSource();
            if (list.Count == 0 || dataSource is IVirtualTreeListData)
            {
                return;
            }
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(list[0]))
            {
                if (property.Name != KeyFieldName && property.Name != ParentFieldName && property.Name != ChildListFieldName)
                {
                    Columns.AddField(property.Name).Visible = true;
                }
            }
        }

        private IList ListSource()
        {
            object source = dataSource;
            if (source is IListSource listSource)
            {
                source = listSource.GetList();
            }
            if (source is IList list)
            {
                return list;
            }
            return source is IEnumerable enumerable ? enumerable.Cast<object>().ToList() : new List<object>();
        }

        protected virtual TreeListNode CreateNode(object record)
        {
            CreateCustomNodeEventArgs e = new CreateCustomNodeEventArgs(nextId, record);
            CreateCustomNode?.Invoke(this, e);
            TreeListNode node = e.Node ?? new TreeListNode(nextId, this);
            node.Id = nextId++;
            node.OwnerTreeList = this;
            node.DataRecord = record;
            node.UpdateText();
            return node;
        }

        internal static object ReadField(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field))
            {
                return null;
            }
            if (record is System.Data.DataRowView view)
            {
                return view.Row.Table.Columns.Contains(field) ? view[field] : null;
            }
            return TypeDescriptor.GetProperties(record).Find(field, true)?.GetValue(record);
        }

        private static bool ReadFieldExists(object record, string field)
        {
            if (record is System.Data.DataRowView view)
            {
                return view.Row.Table.Columns.Contains(field);
            }
            return !string.IsNullOrEmpty(field) && TypeDescriptor.GetProperties(record).Find(field, true) != null;
        }

        internal string GetDisplayText(TreeListNode node, TreeListColumn column, object value)
        {
            string text = column?.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) : Convert.ToString(value);
            if (CustomColumnDisplayText != null && column != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(node, column, value, text);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
            NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Value));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            TreeListNode node = e.Node as TreeListNode;
            // With MultiSelect, Shift adds only the selected node, just as Control does.
            // DevExpress instead selects the range from the focused node.
            if (!OptionsSelection.MultiSelect || (ModifierKeys & (Keys.Control | Keys.Shift)) == 0)
            {
                Selection.Set(node);
            }
            else if (node != null)
            {
                Selection.Add(node);
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            if (node != lastFocused)
            {
                TreeListNode old = lastFocused;
                lastFocused = node;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            (e.Node as TreeListNode)?.RemovePlaceholders();
            base.OnBeforeExpand(e);
            BeforeExpandEventArgs args = new BeforeExpandEventArgs(e.Node as TreeListNode);
            BeforeExpand?.Invoke(this, args);
            e.Cancel = !args.CanExpand;
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            BeforeCollapseEventArgs args = new BeforeCollapseEventArgs(e.Node as TreeListNode);
            BeforeCollapse?.Invoke(this, args);
            e.Cancel = !args.CanCollapse;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            AfterExpand?.Invoke(this, new NodeEventArgs(e.Node as TreeListNode));
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            AfterCollapse?.Invoke(this, new NodeEventArgs(e.Node as TreeListNode));
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            CheckNodeEventArgs args = new CheckNodeEventArgs(e.Node as TreeListNode, e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
            BeforeCheckNode?.Invoke(this, args);
            e.Cancel = !args.CanCheck;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            AfterCheckNode?.Invoke(this, new NodeEventArgs(e.Node as TreeListNode));
        }

        /// <summary>A right click focuses the node under the mouse and asks PopupMenuShowing for a menu.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null)
            {
                return;
            }
            TreeListHitInfo hitInfo = CalcHitInfo(e.Location);
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(new DevExpress.Utils.Menu.DXPopupMenu(), hitInfo, e.Location);
            PopupMenuShowing(this, args);
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
            {
                args.Menu.ShowPopup(this, e.Location);
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            // The column passed is always the first visible one, not the cell under the mouse as
            // in DevExpress.
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.Node as TreeListNode, VisibleColumns.FirstOrDefault(), e));
        }

        protected virtual void RaiseShowingEditor(CancelEventArgs e) { ShowingEditor?.Invoke(this, e); }

        /// <summary>Dragging a node asks BeforeDragNode first, then carries the node as drag data.</summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (!(e.Item is TreeListNode node) || OptionsDragAndDrop.DragNodesMode == DragNodesMode.None)
            {
                return;
            }
            BeforeDragNodeEventArgs args = new BeforeDragNodeEventArgs(node);
            BeforeDragNode?.Invoke(this, args);
            if (args.CanDrag)
            {
                DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy);
            }
        }
    }
}
