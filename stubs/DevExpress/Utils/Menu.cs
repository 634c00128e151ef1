// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils.Menu): context menus over Windows Forms' ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public interface IDXDropDownControl
    {
        void Show(IDXMenuManager manager, Control control, Point position);
        void Hide();
        bool Visible { get; }
    }

    public interface IDXMenuManager
    {
        void ShowPopupMenu(DXPopupMenu menu, Control control, Point position);
    }

    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) { Click += click; } }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public DXMenuItem(string caption, EventHandler click, DevExpress.Utils.Svg.SvgImage svgImage, DXImageOptions imageOptions) : this(caption, click) { SvgImage = svgImage; }

        public event EventHandler Click;

        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public DXImageOptions ImageOptions { get; } = new DXImageOptions();
        public Keys Shortcut { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void GenerateClickEvent() { OnClick(); }
        protected virtual void OnClick() { Click?.Invoke(this, EventArgs.Empty); }

        /// <summary>The Windows Forms item that shows this one.</summary>
        protected internal virtual ToolStripItem CreateToolStripItem()
        {
            // Shortcut, SuperTip, SvgImage and Appearance do not reach the Windows Forms item in
            // this stub, whereas DevExpress shows the shortcut text, tips and images in the menu.
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image, (s, e) => OnClick()) { Enabled = Enabled, Visible = Visible, Tag = this };
            return item;
        }
    }

    public class DXImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public class DXMenuItemCollection : List<DXMenuItem>
    {
        public new void Insert(int index, DXMenuItem item) { base.Insert(index, item); }
        /// <summary>The item with the given caption; null when there is none.</summary>
        public DXMenuItem this[string caption] { get { return Find(x => x.Caption == caption); } }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }

        public event EventHandler BeforePopup;
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        protected internal void RaiseBeforePopup() { BeforePopup?.Invoke(this, EventArgs.Empty); }

        protected internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = (ToolStripMenuItem)base.CreateToolStripItem();
            // BeforePopup fires here when the parent menu is built, not when this submenu opens as
            // it does in DevExpress, so handlers that fill Items late are not seen again.
            RaiseBeforePopup();
            DXPopupMenu.AddItems(item.DropDownItems, Items);
            return item;
        }
    }

    public enum MenuViewType { Menu, RibbonMiniToolbar, Toolbar }

    public class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
    {
        private ContextMenuStrip strip;

        public DXPopupMenu() { }
        public DXPopupMenu(EventHandler beforePopup) { if (beforePopup != null) { BeforePopup += beforePopup; } }
        public DXPopupMenu(Control owner) { Owner = owner; }

        /// <summary>The control the menu belongs to; ShowPopup(Point) shows it there.</summary>
        public Control Owner { get; set; }

        public void ShowPopup(Point position) { if (Owner != null) { ShowPopup(Owner, position); } }

        public event EventHandler CloseUp;
        public MenuViewType MenuViewType { get; set; }

        public void ShowPopup(Control control, Point position) { ((IDXDropDownControl)this).Show(null, control, position); }

        /// <summary>
        /// The manager argument is ignored, and the menu always shows as a ContextMenuStrip,
        /// whereas DevExpress shows it through the given menu manager when there is one.
        /// </summary>
        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point position)
        {
            RaiseBeforePopup();
            strip?.Dispose();
            strip = new ContextMenuStrip();
            AddItems(strip.Items, Items);
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            strip.Show(control, position);
        }

        public void Hide() { strip?.Close(); }

        internal static void AddItems(ToolStripItemCollection target, IEnumerable<DXMenuItem> items)
        {
            foreach (DXMenuItem item in items)
            {
                if (item.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(item.CreateToolStripItem());
            }
        }
    }
}
