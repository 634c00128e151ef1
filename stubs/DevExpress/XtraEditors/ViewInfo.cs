// Stand-in for the DevExpress WinForms control suite (XtraEditors.ViewInfo): the editors' layout records. The stand-in
// does not lay out or paint editors itself, so these hold bounds that stay empty unless the caller sets them.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>
    /// Layout records for editors: a view-info object holds an editor's item, bounds, appearance
    /// and display text, which CalcViewInfo fills from the owner editor or the repository item and
    /// CalcHitInfo reads back.
    /// </summary>
    public enum EditHitTest { None, Text, Button, Image, Link, Glyph }

    public class EditHitInfo
    {
        public EditHitTest HitTest { get; set; }
        public Point HitPoint { get; set; }
        public object HitObject { get; set; }
        public bool InButton { get { return HitTest == EditHitTest.Button; } }
    }

    /// <summary>A graphics context borrowed for measuring.</summary>
    public class GraphicsInfo
    {
        private Graphics graphics;
        private System.Drawing.Bitmap surface;

        public Graphics AddGraphics(Graphics g)
        {
            if (g != null)
            {
                return g;
            }
            surface = surface ?? new System.Drawing.Bitmap(1, 1);
            return graphics = graphics ?? Graphics.FromImage(surface);
        }

        public void ReleaseGraphics()
        {
            graphics?.Dispose();
            graphics = null;
        }
    }

    public class BaseEditViewInfo
    {
        protected string fDisplayText;

        public BaseEditViewInfo(RepositoryItem item) { Item = item; }

        /// <summary>Whether the editor lays its text out right to left.</summary>
        public bool RightToLeft { get; set; }

        public DevExpress.XtraEditors.Controls.InplaceType InplaceType { get { return OwnerEdit != null ? DevExpress.XtraEditors.Controls.InplaceType.Standalone : DevExpress.XtraEditors.Controls.InplaceType.Grid; } }
        public GraphicsInfo GInfo { get; } = new GraphicsInfo();
        public bool IsPrinting { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return DevExpress.LookAndFeel.UserLookAndFeel.Default; } }

        protected virtual Size CalcTextSizeCore(Graphics g, string text, int width)
        {
            return System.Windows.Forms.TextRenderer.MeasureText(g, text ?? string.Empty, PaintAppearance.GetFont(), new Size(width, int.MaxValue), System.Windows.Forms.TextFormatFlags.WordBreak);
        }

        public RepositoryItem Item { get; }
        public BaseEdit OwnerEdit { get { return Item?.OwnerEdit; } }
        public Rectangle Bounds { get; set; }
        public Rectangle ClientRect { get; set; }
        public Rectangle ContentRect { get; set; }
        public object EditValue { get; set; }
        public string DisplayText { get; set; }
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceDefault DefaultAppearance { get; } = new AppearanceDefault();
        public virtual TextOptions DefaultTextOptions { get; } = new TextOptions();
        public bool IsReady { get; set; }
        public bool Focused { get; set; }
        public bool AllowDrawFocusRect { get; set; }
        public Point MousePosition { get; set; }

        public virtual void CalcViewInfo(Graphics g) { fDisplayText = OwnerEdit?.DisplayText ?? Item?.GetDisplayText(EditValue); IsReady = true; }
        public virtual void CalcViewInfo() { CalcViewInfo(null); }
        public virtual void CalcViewInfo(Graphics g, System.Windows.Forms.MouseButtons buttons, Point mousePosition, Rectangle bounds)
        {
            Bounds = bounds;
            MousePosition = mousePosition;
            CalcViewInfo(g);
        }

        public virtual System.Windows.Forms.Cursor GetMouseCursor(Point point) { return System.Windows.Forms.Cursors.IBeam; }

        /// <summary>
        /// In this stub only Text or None comes back, judged by Bounds alone, so a click on an
        /// editor button never reports Button as DevExpress's ButtonEdit view info does, and
        /// InButton on the result is always false.
        /// </summary>
        public virtual EditHitInfo CalcHitInfo(Point p) { return new EditHitInfo { HitPoint = p, HitTest = Bounds.Contains(p) ? EditHitTest.Text : EditHitTest.None }; }
        public virtual ToolTipControlInfo GetToolTipInfo(Point point) { return null; }
        protected virtual AppearanceDefault CreateDefaultAppearance() { return new AppearanceDefault(); }
        public virtual void Clear() { }
        /// <summary>
        /// The body is empty in this stub; DevExpress's Offset moves the view info's rectangles by
        /// x and y, so here they stay where they were.
        /// </summary>
        public virtual void Offset(int x, int y) { }
    }

    public class TextEditViewInfoBase : BaseEditViewInfo
    {
        public TextEditViewInfoBase(RepositoryItem item) : base(item) { }
        public Rectangle MaskBoxRect { get; set; }
        public virtual Rectangle TextRectangle { get { return ContentRect; } }
    }

    public class TextEditViewInfo : TextEditViewInfoBase
    {
        public TextEditViewInfo(RepositoryItem item) : base(item) { }
        public Rectangle ContextImageBounds { get; set; }
        public Image ContextImage { get { return (Item as RepositoryItemTextEdit)?.ContextImageOptions.Image; } }
        public virtual System.Windows.Forms.Padding ContextImagePadding { get { return new System.Windows.Forms.Padding(2); } }
    }

    public class ButtonEditViewInfo : TextEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item) : base(item) { }
        public EditHitInfo HotInfo { get; set; } = new EditHitInfo();
        public System.Collections.Generic.List<DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs> RightButtons { get; } = new System.Collections.Generic.List<DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs>();
        public System.Collections.Generic.List<DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs> LeftButtons { get; } = new System.Collections.Generic.List<DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs>();
    }

    public class HyperLinkEditViewInfo : ButtonEditViewInfo
    {
        public HyperLinkEditViewInfo(RepositoryItem item) : base(item) { }
        public Rectangle LinkTextBounds { get; set; }
    }

    public class PopupBaseEditViewInfo : ButtonEditViewInfo
    {
        public PopupBaseEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class ComboBoxViewInfo : PopupBaseEditViewInfo
    {
        public ComboBoxViewInfo(RepositoryItem item) : base(item) { }
    }

    public class ImageComboBoxEditViewInfo : ComboBoxViewInfo
    {
        public ImageComboBoxEditViewInfo(RepositoryItem item) : base(item) { }
        public Rectangle ImageRect { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class PopupContainerEditViewInfo : PopupBaseEditViewInfo
    {
        public PopupContainerEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class RadioGroupViewInfo : BaseEditViewInfo
    {
        public RadioGroupViewInfo(RepositoryItem item) : base(item) { }
        public System.Collections.Generic.List<RadioGroupItemViewInfo> ItemsInfo { get; } = new System.Collections.Generic.List<RadioGroupItemViewInfo>();
        protected virtual void CalcItemsInfo() { }
        protected virtual DevExpress.Utils.Drawing.CheckObjectPainter CreateRadioPainter() { return new DevExpress.Utils.Drawing.CheckObjectPainter(); }
    }

    public class RadioGroupItemViewInfo : DevExpress.Utils.Drawing.CheckObjectInfoArgs
    {
        public RadioGroupItemViewInfo(AppearanceObject appearance) : base(appearance) { }
        public int Index { get; set; }
    }

    public class BaseListBoxViewInfo
    {
        public BaseListBoxViewInfo(object owner) { Owner = owner; }
        public object Owner { get; }
        public Rectangle Bounds { get; set; }
        public System.Collections.Generic.List<ItemInfo> VisibleItems { get; } = new System.Collections.Generic.List<ItemInfo>();
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();

        public class ItemInfo
        {
            public Rectangle Bounds { get; set; }
            public Rectangle TextRect { get; set; }
            public object Item { get; set; }
            public int Index { get; set; }
            public string Text { get; set; }
        }
    }
}
