// Stand-in for the DevExpress WinForms control suite (XtraBars): bar items and menus over Windows Forms' ToolStrip items.
// Each BarItem makes a ToolStripItem when a menu or bar shows it; clicking that item raises ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public bool AllowGlyphSkinning { get; set; }
        public object Images { get; set; }
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        private bool enabled = true;
        private string caption;

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event ItemClickEventHandler ItemDoubleClick;

        public BarItem() { }

        public string Name { get; set; }
        public string Caption { get { return caption; } set { caption = value; UpdateItems(i => i.Text = value); } }
        public string Description { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public object Tag { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// ItemShortcut is stored but never bound to keys in this stub, so pressing it does
        /// nothing, whereas the DevExpress bar manager runs the item on its shortcut.
        /// </summary>
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public BarItemAppearances ItemInMenuAppearance { get; } = new BarItemAppearances();
        public BarItemPaintStyle PaintStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public BarManager Manager { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public BarItemLinkCollection Links { get; } = new BarItemLinkCollection();
        public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public Image LargeGlyph { get { return ImageOptions.LargeImage; } set { ImageOptions.LargeImage = value; } }
        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }
        public bool IsVisible { get { return Visibility == BarItemVisibility.Always || Visibility == BarItemVisibility.OnlyInRuntime; } }
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateItems(i => i.Enabled = value); }
        }

        public void PerformClick() { OnClick(null); }

        /// <summary>
        /// Refresh does nothing in this stub, unlike DevExpress, where it repaints the item's
        /// links; shown items change only through Caption, Enabled and Down.
        /// </summary>
        public void Refresh() { }

        public void ResetSuperTip() { SuperTip = null; }

        protected internal virtual void OnClick(BarItemLink link)
        {
            ItemClickEventArgs e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        private readonly List<ToolStripItem> shownItems = new List<ToolStripItem>();

        /// <summary>The Windows Forms item that shows this bar item in a menu or on a bar.</summary>
        protected internal virtual ToolStripItem CreateToolStripItem(BarItemLink link)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, ImageOptions.Image);
            SetUp(item, link);
            item.Click += (s, e) => OnClick(link);
            return item;
        }

        protected void SetUp(ToolStripItem item, BarItemLink link)
        {
            item.Enabled = Enabled;
            item.Visible = IsVisible;
            item.ToolTipText = Hint ?? SuperTip?.ToString();
            item.Tag = this;
            shownItems.Add(item);
            item.Disposed += (s, e) => shownItems.Remove(item);
        }

        protected void UpdateItems(Action<ToolStripItem> update)
        {
            foreach (ToolStripItem item in shownItems.ToList())
            {
                update(item);
            }
        }
    }


    public struct BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public bool IsExist { get { return Key != Keys.None; } }
    }

    public class BarButtonItem : BarItem
    {
        private bool down;

        public event ItemClickEventHandler DownChanged;

        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; manager?.Items.Add(this); }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }

        public BarButtonStyle ButtonStyle { get; set; }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        public PopupControl DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool DropDownEnabled { get; set; } = true;
        public bool CloseSubMenuOnClick { get; set; } = true;
        public bool RememberLastCommand { get; set; }
        public bool AllowRightClickInMenu { get; set; } = true;

        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value)
                {
                    return;
                }
                down = value;
                UpdateItems(i => { if (i is ToolStripMenuItem m) { m.Checked = value; } });
                DownChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        protected internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
            {
                // Other items with the same GroupIndex stay down in this stub, whereas DevExpress
                // releases them so that only one button of the group is down. Example: GroupIndex
                // 1 and AllowAllUp false sets Down to true on every click; GroupIndex 0 toggles
                // it.
                Down = AllowAllUp || GroupIndex == 0 ? !Down : true;
            }
            base.OnClick(link);
        }

        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link)
        {
            ToolStripItem item = base.CreateToolStripItem(link);
            if (item is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = Down;
                if (DropDownControl is PopupMenu popup)
                {
                    foreach (BarItemLink child in popup.ItemLinks)
                    {
                        menuItem.DropDownItems.Add(child.Item.CreateToolStripItem(child));
                    }
                }
            }
            return item;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public BarStaticItemSize AutoSize { get; set; }
        public int Width { get; set; }
        public bool ShowImageInToolbar { get; set; } = true;
        /// <summary>
        /// HyperlinkClick is never raised in this stub, as captions are shown as plain text,
        /// whereas DevExpress raises it when a hyperlink in an HTML caption is clicked.
        /// </summary>
        public event HyperlinkClickEventHandler HyperlinkClick;
        protected virtual void OnHyperlinkClick(HyperlinkClickEventArgs e) { HyperlinkClick?.Invoke(this, e); }

        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link)
        {
            ToolStripLabel label = new ToolStripLabel(Caption, ImageOptions.Image);
            SetUp(label, link);
            label.Click += (s, e) => OnClick(link);
            return label;
        }
    }

    public enum BarStaticItemSize { None, Content, Spring }

    public class BarHeaderItem : BarItem
    {

        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link)
        {
            ToolStripLabel label = new ToolStripLabel(Caption) { Font = new Font(Control.DefaultFont, FontStyle.Bold) };
            SetUp(label, link);
            return label;
        }
    }

    public class BarLinkContainerItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class BarSubItem : BarLinkContainerItem
    {
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; manager?.Items.Add(this); }
        public BarSubItem(BarManager manager, string caption, BarItem[] items) : this(manager, caption) { AddItems(items); }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem item in items) { AddItem(item); } }
        public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item) { return ItemLinks.Insert(beforeLink, item); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }

        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, ImageOptions.Image);
            SetUp(item, link);
            item.DropDownOpening += (s, e) =>
            {
                Popup?.Invoke(this, EventArgs.Empty);
                item.DropDownItems.Clear();
                PopupMenu.AddLinks(item.DropDownItems, ItemLinks);
            };
            item.DropDownClosed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            item.DropDownItems.Add(new ToolStripSeparator());
            return item;
        }
    }

    public class BarItemLink
    {
        public BarItemLink(BarItem item) { Item = item; item?.Links.Add(this); }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public string Caption { get { return Item?.Caption; } set { if (Item != null) { Item.Caption = value; } } }
        public bool Visible { get; set; } = true;
        public object Data { get; set; }
        public Rectangle Bounds { get; set; }
        public Rectangle ScreenBounds { get; set; }
        public bool Enabled { get { return Item?.Enabled ?? false; } }
        public BarItemLinkCollection Links { get; internal set; }
        public bool CanVisible { get { return Visible && (Item?.IsVisible ?? false); } }
        public void CloseEditor() { }
    }

    public class BarItemLinkCollection : List<BarItemLink>
    {
        public event CollectionChangeEventHandler CollectionChanged;

        public BarItemLink Add(BarItem item) { return Add(item, false); }
        /// <summary>Index of the first link that matches; -1 when none does.</summary>
        public int IndexOf(Predicate<BarItemLink> match) { return FindIndex(match); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item) { BeginGroup = beginGroup, Links = this };
            base.Add(link);
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, link));
            return link;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink link = new BarItemLink(item) { Links = this };
            base.Insert(index, link);
            return link;
        }

        public BarItemLink Insert(BarItemLink beforeLink, BarItem item)
        {
            int index = IndexOf(beforeLink);
            return Insert(index < 0 ? Count : index, item);
        }

        public void AddRange(BarItem[] items) { foreach (BarItem item in items) { Add(item); } }

        public int IndexOf(BarItem item) { return FindIndex(l => l.Item == item); }

        public bool Contains(BarItem item) { return IndexOf(item) >= 0; }

        public void Remove(BarItem item) { RemoveAll(l => l.Item == item); }

        public new void Clear()
        {
            base.Clear();
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }
    }

    public class BarItems : List<BarItem>
    {
        public new void Add(BarItem item)
        {
            if (!Contains(item))
            {
                item.Id = Count;
                base.Add(item);
            }
        }

        public void AddRange(BarItem[] items) { foreach (BarItem item in items) { Add(item); } }

        public BarItem this[string name] { get { return Find(i => i.Name == name); } }
    }

    public class PopupControl : Component
    {
        public BarManager Manager { get; set; }
        /// <summary>
        /// Both do nothing in this stub, unlike DevExpress, where ShowPopup opens the popup at the
        /// given screen point and HidePopup closes it.
        /// </summary>
        public virtual void ShowPopup(Point position) { }
        public virtual void HidePopup() { }
    }
}
