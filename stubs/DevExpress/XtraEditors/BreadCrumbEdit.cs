// Stand-in for the DevExpress WinForms control suite (XtraEditors): the bread-crumb editor. The stand-in shows the
// selected path as text; its nodes form a tree of captions and values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class BreadCrumbNode
    {
        public BreadCrumbNode() { ChildNodes = new BreadCrumbNodeCollection(this); }
        public BreadCrumbNode(string caption, object value) : this() { Caption = caption; Value = value; }
        public BreadCrumbNode(string caption, object value, bool populateOnDemand) : this(caption, value) { PopulateOnDemand = populateOnDemand; }

        public string Caption { get; set; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public bool PopulateOnDemand { get; set; }
        public bool Persistent { get; set; }
        public BreadCrumbNode ParentNode { get; internal set; }
        public BreadCrumbNodeCollection ChildNodes { get; }
        public override string ToString() { return Caption; }
    }

    public class BreadCrumbNodeCollection : List<BreadCrumbNode>
    {
        private readonly BreadCrumbNode owner;

        public BreadCrumbNodeCollection() { }
        internal BreadCrumbNodeCollection(BreadCrumbNode owner) { this.owner = owner; }

        public new void Add(BreadCrumbNode node)
        {
            node.ParentNode = owner;
            base.Add(node);
        }

        public void AddRange(BreadCrumbNode[] nodes)
        {
            foreach (BreadCrumbNode node in nodes)
            {
                Add(node);
            }
        }
    }

    public class BreadCrumbEdit : PopupBaseEdit
    {
        private BreadCrumbNode selectedNode;

        public event EventHandler SelectedNodeChanged;

        public new RepositoryItemBreadCrumbEdit Properties { get { return (RepositoryItemBreadCrumbEdit)base.Properties; } }
        public override string EditorTypeName { get { return "BreadCrumbEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemBreadCrumbEdit ? item : new RepositoryItemBreadCrumbEdit();
        }

        protected override bool TextDrivesEditValue { get { return false; } }

        public BreadCrumbNode SelectedNode
        {
            get { return selectedNode; }
            set
            {
                if (selectedNode == value)
                {
                    return;
                }
                selectedNode = value;
                EditValue = value?.Value;
                UpdateDisplayText();
                SelectedNodeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The captions from the root to the selected node, joined by the path separator.</summary>
        public string Path
        {
            get
            {
                List<string> parts = new List<string>();
                for (BreadCrumbNode node = selectedNode; node != null; node = node.ParentNode)
                {
                    parts.Insert(0, node.Caption);
                }
                return string.Join(Properties.PathSeparator, parts);
            }
        }

        public override string DisplayText { get { return Path; } }

        protected virtual BreadCrumbNodePopupForm CreateBreadCrumbNodePopupFormInstance() { return new BreadCrumbNodePopupForm(this); }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BreadCrumbNodeInfo
    {
        public BreadCrumbNodeInfo(BreadCrumbNode node) { Node = node; }
        public BreadCrumbNode Node { get; }
        public Rectangle Bounds { get; set; }
        public Rectangle CaptionBounds { get; set; }
        public string Caption { get { return Node?.Caption; } }
    }

    public class BreadCrumbEditViewInfo : ButtonEditViewInfo
    {
        public BreadCrumbEditViewInfo(RepositoryItem item) : base(item) { }

        public List<BreadCrumbNodeInfo> NodeInfos { get; } = new List<BreadCrumbNodeInfo>();

        protected virtual Rectangle CalcNodeBounds(BreadCrumbNode node, Rectangle ownerBounds, Size captionSize, int left)
        {
            return new Rectangle(left, ownerBounds.Y, captionSize.Width, ownerBounds.Height);
        }

        protected virtual BreadCrumbNodeObjectInfoArgs CreateBreadCrumbNodeObjectInfoArgs() { return new BreadCrumbNodeObjectInfoArgs(this); }

        protected virtual BaseBreadCrumbNodePainter CreateNodePainter() { return new BaseBreadCrumbNodePainter(); }
    }

    public class BreadCrumbNodePopupListBoxViewInfo : BaseListBoxViewInfo
    {
        public BreadCrumbNodePopupListBoxViewInfo(object owner) : base(owner) { }

        public class BreadCrumbNodeImageItemInfo : ItemInfo
        {
            public Image Image { get; set; }
            public Rectangle ImageBounds { get; set; }
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class BreadCrumbNodeObjectInfoArgs : StyleObjectInfoArgs
    {
        public BreadCrumbNodeObjectInfoArgs(BreadCrumbEditViewInfo viewInfo) { ViewInfo = viewInfo; }
        public BreadCrumbEditViewInfo ViewInfo { get; }
        public BreadCrumbNodeInfo NodeInfo { get; set; }
        public Rectangle CaptionBounds { get; set; }
        public Rectangle TextBounds { get; set; }
        public string Caption { get; set; }
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
        public virtual void Init(BreadCrumbNodeInfo nodeInfo)
        {
            NodeInfo = nodeInfo;
            Bounds = nodeInfo.Bounds;
            CaptionBounds = nodeInfo.CaptionBounds;
            Caption = nodeInfo.Caption;
        }
    }

    public class BaseBreadCrumbNodePainter : ObjectPainter
    {
        /// <summary>
        /// Draws nothing in this stub, unlike the DevExpress painter, which renders the node's
        /// caption text.
        /// </summary>
        public virtual void DrawCaptionCore(BreadCrumbNodeObjectInfoArgs info) { }
    }

    public class SkinBreadCrumbNodePainter : BaseBreadCrumbNodePainter
    {
        public SkinBreadCrumbNodePainter() { }
        public SkinBreadCrumbNodePainter(DevExpress.Skins.ISkinProvider provider) { Provider = provider; }
        public DevExpress.Skins.ISkinProvider Provider { get; }
    }

    public class BreadCrumbEditPainter : ButtonEditPainter { }

    public class BaseControlPainter
    {
        /// <summary>
        /// The body is empty in this stub, so nothing is painted here or by the focus-rectangle and
        /// list-item overrides below, unlike the DevExpress painters, which draw the control, its
        /// focus frame and its items.
        /// </summary>
        public virtual void Draw(ControlGraphicsInfoArgs info) { }
        protected virtual void DrawFocusRect(ControlGraphicsInfoArgs info) { }
    }

    public class BaseListBoxPainter : BaseControlPainter
    {
        protected virtual void DrawItemCore(ControlGraphicsInfoArgs info, BaseListBoxViewInfo.ItemInfo itemInfo, ListBoxDrawItemEventArgs e) { }
    }

    public class BreadCrumbNodePopupListBoxPainter : BaseListBoxPainter { }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The node list's popup form.</summary>
    public class BreadCrumbNodePopupForm : Form
    {
        public BreadCrumbNodePopupForm(BreadCrumbEdit owner)
        {
            OwnerEdit = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public BreadCrumbEdit OwnerEdit { get; }
        public PopupListBox ListBox { get { return listBox ?? (listBox = CreateListBox()); } }
        private PopupListBox listBox;

        protected virtual PopupListBox CreateListBox() { return new BreadCrumbNodePopupListBox(this); }
    }

    public class PopupListBox : ListBoxControl
    {
        public PopupListBox(Form ownerForm) { OwnerForm = ownerForm; }
        public Form OwnerForm { get; }

        /// <summary>The settings of the editor whose popup shows this list.</summary>
        public RepositoryItemPopupBase Properties { get { return (OwnerForm as BreadCrumbNodePopupForm)?.OwnerEdit?.Properties; } }
        protected virtual BaseControlPainter CreatePainter() { return new BaseListBoxPainter(); }
    }

    public class BreadCrumbNodePopupListBox : PopupListBox
    {
        public BreadCrumbNodePopupListBox(BreadCrumbNodePopupForm popupForm) : base(popupForm) { }
        public new BreadCrumbNodePopupForm OwnerForm { get { return (BreadCrumbNodePopupForm)base.OwnerForm; } }
        protected override BaseControlPainter CreatePainter() { return new BreadCrumbNodePopupListBoxPainter(); }
    }
}
