// Stand-in for the DevExpress WinForms control suite (XtraTreeList): columns, event arguments and hit tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowIncrementalSearch { get; set; }
    }

    public class TreeListColumn
    {
        private bool visible;
        private int visibleIndex = -1;

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo Format { get; } = new FormatInfo();
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public int SortIndex { get; set; } = -1;
        public int AbsoluteIndex { get; internal set; }
        public TreeList TreeList { get; internal set; }
        /// <summary>
        /// Making a column visible here always sets its index to 0, so several such columns share
        /// that index; DevExpress instead places a newly shown column after the columns already
        /// visible.
        /// </summary>
        public bool Visible { get { return visible; } set { visible = value; if (value && visibleIndex < 0) { visibleIndex = 0; } if (!value) { visibleIndex = -1; } } }
        public int VisibleIndex { get { return visible ? visibleIndex : -1; } set { visibleIndex = value; visible = value >= 0; } }
        /// <summary>
        /// BestFit does nothing in this stub, while DevExpress resizes the column to fit its
        /// content.
        /// </summary>
        public void BestFit() { }
        public override string ToString() { return Caption ?? FieldName; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        private readonly TreeList treeList;

        public TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public new void Add(TreeListColumn column)
        {
            column.TreeList = treeList;
            column.AbsoluteIndex = Count;
            base.Add(column);
        }

        public TreeListColumn Add() { TreeListColumn column = new TreeListColumn(); Add(column); return column; }

        public TreeListColumn AddField(string fieldName)
        {
            TreeListColumn column = new TreeListColumn { FieldName = fieldName, Caption = fieldName, Name = "col" + fieldName };
            Add(column);
            return column;
        }

        public TreeListColumn AddVisible(string fieldName) { TreeListColumn column = AddField(fieldName); column.Visible = true; return column; }

        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn column in columns) { Add(column); } }

        public TreeListColumn ColumnByFieldName(string fieldName) { return Find(c => c.FieldName == fieldName); }

        public TreeListColumn ColumnByName(string name) { return Find(c => c.Name == name); }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Empty, Cell, Row, Button, StateImage, SelectImage, Column, ColumnEdge, RowIndicator, HScrollBar, VScrollBar, NodeCheckBox, SummaryFooter, FilterPanel }

    public class TreeListHitInfo
    {
        public Point HitPoint { get; set; }
        public Point MousePoint { get { return HitPoint; } }
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public HitInfoType HitInfoType { get; set; }
        public bool InRow { get { return Node != null; } }
        public bool InRowCell { get { return HitInfoType == HitInfoType.Cell; } }
        public bool InColumnPanel { get { return HitInfoType == HitInfoType.Column; } }
        public bool InRowIndicator { get { return HitInfoType == HitInfoType.RowIndicator; } }

        /// <summary>The detailed hit record: the cell under the point and its editor's layout.</summary>
        public TreeListHitTest HitTest { get { return new TreeListHitTest { CellInfo = new ViewInfo.CellInfo { Column = Column, Bounds = Node?.Bounds ?? Rectangle.Empty } }; } }
    }

    public class TreeListHitTest
    {
        public ViewInfo.CellInfo CellInfo { get; set; }
    }

    /// <summary>Drag arguments with the dragged node and the node under the drop point.</summary>
    public class DXDragEventArgs : DragEventArgs
    {
        public DXDragEventArgs(DragEventArgs e, TreeListNode node, TreeListNode targetNode)
            : base(e.Data, e.KeyState, e.X, e.Y, e.AllowedEffect, e.Effect)
        {
            Node = node;
            TargetNode = targetNode;
        }

        public TreeListNode Node { get; }
        public TreeListNode TargetNode { get; }
    }

    public class BeforeDragNodeEventArgs : EventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
        public bool CanDrag { get; set; } = true;
    }

    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
        public bool CanExpand { get; set; } = true;
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { }
        public bool CanCollapse { get; set; } = true;
    }

    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState) : base(node) { PrevState = prevState; State = prevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked; }
        public CheckState PrevState { get; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; } = true;
    }

    public delegate void BeforeCheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public enum NodeChangeTypeEnum { Add, Remove, Expanded, Collapsed, Value, Tag, User1 }

    public class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node) { ChangeType = changeType; }
        public NodeChangeTypeEnum ChangeType { get; }
    }

    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; }
        public object Value { get; set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, object cellValue, string cellText)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            Node = node;
            Column = column;
            CellValue = cellValue;
            CellText = cellText;
        }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public Rectangle Bounds { get; }
        public Rectangle EditViewInfoBounds { get { return Bounds; } }
        public AppearanceObject Appearance { get; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public object CellValue { get; }
        public string CellText { get; set; }
        public RepositoryItem RepositoryItem { get { return Column?.ColumnEdit; } }
        public bool Handled { get; set; }
        public bool Focused { get { return Node != null && Node.TreeList?.FocusedNode == Node; } }
        /// <summary>
        /// DefaultDraw paints nothing in this stub, unlike DevExpress, which draws the cell with
        /// its default look.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawRowEventArgs : EventArgs
    {
        public CustomDrawRowEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node) { Cache = cache; Bounds = bounds; Appearance = appearance; Node = node; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public TreeListNode Node { get; }
        public bool Handled { get; set; }
        /// <summary>
        /// DefaultDraw paints nothing in this stub, unlike DevExpress, which draws the row with its
        /// default look.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void CustomDrawRowEventHandler(object sender, CustomDrawRowEventArgs e);

    public class CustomDrawEmptyAreaEventArgs : EventArgs
    {
        public CustomDrawEmptyAreaEventArgs(GraphicsCache cache, Rectangle bounds, List<Rectangle> emptyRectangles) { Cache = cache; Bounds = bounds; EmptyRectangles = emptyRectangles; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        /// <summary>The parts of the tree below and beside the nodes.</summary>
        public List<Rectangle> EmptyRectangles { get; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawEmptyAreaEventHandler(object sender, CustomDrawEmptyAreaEventArgs e);

    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem item) : base(node) { Column = column; RepositoryItem = item; }
        public TreeListColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
        public object CellValue { get { return Node?.GetValue(Column); } }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu, TreeListHitInfo hitInfo, Point point) { Menu = menu; HitInfo = hitInfo; Point = point; }
        public DXPopupMenu Menu { get; set; }
        public TreeListHitInfo HitInfo { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
        /// <summary>
        /// This stub reports only Node or User, depending on whether a node was hit; DevExpress
        /// also reports other types, such as Column for a right-click on a column header.
        /// </summary>
        public TreeListMenuType MenuType { get { return HitInfo?.Node != null ? TreeListMenuType.Node : TreeListMenuType.User; } }
    }

    public enum TreeListMenuType { User, Column, Summary, Node, AutoFilter }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node) : base(node) { }
        public int NodeImageIndex { get; set; } = -1;
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetSelectImageEventArgs : GetStateImageEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, bool focusedNode) : base(node) { FocusedNode = focusedNode; }
        public bool FocusedNode { get; }
    }

    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class CustomColumnDisplayTextEventArgs : NodeEventArgs
    {
        public CustomColumnDisplayTextEventArgs(TreeListNode node, TreeListColumn column, object value, string displayText) : base(node) { Column = column; Value = value; DisplayText = displayText; }
        public TreeListColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
    {
        public CalcNodeDragImageIndexEventArgs(TreeListNode node, Point pt, DragEventArgs dragArgs) : base(node) { PtClient = pt; DragArgs = dragArgs; }
        public Point PtClient { get; }
        public DragEventArgs DragArgs { get; }
        public int ImageIndex { get; set; } = -1;
    }

    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(TreeListNode node, TreeListColumn column, MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Node = node; Column = column; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class CreateCustomNodeEventArgs : EventArgs
    {
        public CreateCustomNodeEventArgs(int nodeId, object tag) { NodeID = nodeId; Tag = tag; }
        public int NodeID { get; }
        public object Tag { get; }
        public TreeListNode Node { get; set; }
    }

    public delegate void CreateCustomNodeEventHandler(object sender, CreateCustomNodeEventArgs e);

    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }
        public object Node { get; }
        public IEnumerable Children { get; set; }
    }

    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column) { Node = node; Column = column; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object CellData { get; set; }
    }

    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object node, TreeListColumn column, object oldCellData, object newCellData) { Node = node; Column = column; OldCellData = oldCellData; NewCellData = newCellData; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object OldCellData { get; }
        public object NewCellData { get; }
        public bool Cancel { get; set; }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class CellInfo
    {
        public TreeListColumn Column { get; set; }
        public Rectangle Bounds { get; set; }

        /// <summary>The cell editor's layout record; the stand-in lays out no in-cell editors, so this stays null.</summary>
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditorViewInfo { get; set; }
    }

    public class RowInfo
    {
        public TreeListNode Node { get; set; }
        public Rectangle Bounds { get; set; }
        public List<CellInfo> Cells { get; } = new List<CellInfo>();
    }

    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList treeList)
        {
            TreeList = treeList;
            foreach (TreeListNode node in treeList.GetNodeList())
            {
                if (node.IsVisible)
                {
                    RowInfo row = new RowInfo { Node = node, Bounds = node.Bounds };
                    foreach (TreeListColumn column in treeList.VisibleColumns)
                    {
                        // Here each cell takes the bounds of its whole row, while DevExpress gives
                        // each cell only the area of its own column.
                        row.Cells.Add(new CellInfo { Column = column, Bounds = node.Bounds });
                    }
                    RowsInfo.Rows.Add(row);
                }
            }
        }

        public TreeList TreeList { get; }
        public RowsInfoCollection RowsInfo { get; } = new RowsInfoCollection();

        public RowInfo GetRowInfoByPoint(Point point) { return RowsInfo.Rows.Find(r => r.Bounds.Contains(point)); }

        public class RowsInfoCollection
        {
            public List<RowInfo> Rows { get; } = new List<RowInfo>();
            public RowInfo this[TreeListNode node] { get { return Rows.Find(r => r.Node == node); } }
        }
    }
}

namespace DevExpress.XtraTreeList.Dragging
{
    /// <summary>The data a tree list carries while its nodes are dragged.</summary>
    public class DragNodesProvider
    {
        public DragNodesProvider(IEnumerable<TreeListNode> nodes) { Nodes = new List<TreeListNode>(nodes); }
        public List<TreeListNode> Nodes { get; }
    }
}
