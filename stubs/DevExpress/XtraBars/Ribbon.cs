// Stand-in for the DevExpress WinForms control suite (XtraBars.Ribbon): the ribbon over Windows Forms' MenuStrip.
// Each page is a top-level menu; its groups' items follow in its drop-down, a separator between groups.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, OfficeUniversal, TabletOffice, MacOffice }

    public enum RibbonPageGroupItemsLayout { Default, OneRow, TwoRows, ThreeRows }

    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonPageGroup
    {
        public RibbonPageGroup() { }
        public RibbonPageGroup(string text) { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public bool ShowCaptionButton { get; set; } = true;
        public RibbonPageGroupItemsLayout ItemsLayout { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public RibbonPage Page { get; internal set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public object Tag { get; set; }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        private readonly RibbonPage page;
        public RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public new void Add(RibbonPageGroup group) { group.Page = page; base.Add(group); }
        public void AddRange(RibbonPageGroup[] groups) { foreach (RibbonPageGroup group in groups) { Add(group); } }
    }

    public class RibbonPage
    {
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPage(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public RibbonPageGroupCollection Groups { get; }
        public RibbonControl Ribbon { get; internal set; }
        public object Tag { get; set; }
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        private readonly RibbonControl ribbon;
        public RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        /// <summary>
        /// Only Add and AddRange rebuild the menu strip in this stub. Later changes to a page's
        /// Text or Visible, and removals through the inherited List methods, show only after the
        /// next rebuild (another Add, or EndInit). The DevExpress ribbon updates at once.
        /// </summary>
        public new void Add(RibbonPage page) { page.Ribbon = ribbon; base.Add(page); ribbon.RebuildMenus(); }
        public void AddRange(RibbonPage[] pages) { foreach (RibbonPage page in pages) { Add(page); } }
        public RibbonPage this[string text] { get { return Find(p => p.Text == text); } }
    }

    public class RibbonCustomSearchItemPositionArgs : EventArgs
    {
        public RibbonCustomSearchItemPositionArgs(Rectangle bounds, Rectangle searchItemBounds, bool isActive) { Bounds = bounds; SearchItemBounds = searchItemBounds; IsActive = isActive; }
        public Rectangle Bounds { get; }
        public Rectangle SearchItemBounds { get; set; }
        public bool IsActive { get; }
    }

    public delegate void RibbonCustomSearchItemPositionEventHandler(object sender, RibbonCustomSearchItemPositionArgs e);

    public class RibbonSearchMenuEventArgs : EventArgs
    {
        public RibbonSearchMenuEventArgs(PopupMenu menu, string searchString) { Menu = menu; SearchString = searchString; }
        public PopupMenu Menu { get; }
        public string SearchString { get; }
    }

    public delegate void RibbonSearchMenuEventHandler(object sender, RibbonSearchMenuEventArgs e);

    public class RibbonSearchMenu : PopupMenu
    {
        public RibbonSearchMenu(BarManager manager) : base(manager) { }
    }

    public class RibbonOptionsSearch
    {
        public DefaultBoolean ShowSearchItem { get; set; }
        public bool AllowCustomSearch { get; set; }
    }

    public class RibbonControl : MenuStrip, ISupportInitialize
    {
        private readonly BarManager manager = new BarManager();
        private PopupMenu searchMenu;
        private string searchText;

        public event RibbonSearchMenuEventHandler CustomizeSearchMenu;
        public event RibbonCustomSearchItemPositionEventHandler CustomSearchItemPosition;
        public event EventHandler SelectedPageChanged;
        public event ItemClickEventHandler ItemClick;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            manager.Form = this;
            manager.ItemClick += (s, e) => ItemClick?.Invoke(this, e);
        }

        public RibbonPageCollection Pages { get; }
        public BarItems Items { get { return manager.Items; } }
        public BarManager Manager { get { return manager; } }
        /// <summary>
        /// This and the style and display settings below are only stored in this stub and change
        /// nothing on screen, while the DevExpress ribbon changes its look when they are set;
        /// Minimized, for one, collapses it there.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowToolbarCustomizeItem { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public bool Minimized { get; set; }
        public bool AllowMinimizeRibbon { get; set; } = true;
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowSearchItem { get; set; }
        public RibbonOptionsSearch OptionsSearchMenu { get; } = new RibbonOptionsSearch();
        public object HtmlImages { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public RibbonViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = CreateViewInfo()); } }
        private RibbonViewInfo viewInfo;
        public bool IsLoading { get; private set; }

        public PopupMenu SearchMenu { get { return searchMenu ?? (searchMenu = CreateSearchMenu()); } }
        public string SearchEditText { get { return searchText; } }

        public RibbonPage SelectedPage
        {
            get { return selectedPage ?? Pages.FirstOrDefault(); }
            set { selectedPage = value; SelectedPageChanged?.Invoke(this, EventArgs.Empty); }
        }
        private RibbonPage selectedPage;

        protected virtual RibbonViewInfo CreateViewInfo() { return new RibbonViewInfo(this); }

        /// <summary>Typing in the search box: fills the search menu for the text and shows it.</summary>
        protected virtual void OnSearchEditValueChanged(object sender, EventArgs e)
        {
            searchText = Convert.ToString((sender as BaseEdit)?.EditValue ?? searchText);
            InitializeSearchMenuCore(searchText);
            UpdateSearchMenuCore(searchText, false);
        }

        protected virtual PopupMenu CreateSearchMenu() { return new RibbonSearchMenu(manager); }

        protected virtual DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit CreateSearchItem() { return new DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit(); }

        /// <summary>The bar items whose captions the search looks through.</summary>
        protected virtual void FillItemsForSearch(List<BarItem> searchList, RibbonControl ribbon) { searchList.AddRange(ribbon.Items); }

        protected virtual void InitializeSearchMenuCore(string searchText)
        {
            SearchMenu.ClearLinks();
            if (string.IsNullOrEmpty(searchText))
            {
                return;
            }
            List<BarItem> items = new List<BarItem>();
            FillItemsForSearch(items, this);
            foreach (BarItem item in items.Where(i => i.Caption != null && i.Caption.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0))
            {
                SearchMenu.AddItem(item);
            }
            RaiseCustomizeSearchMenu(searchText);
        }

        protected virtual void RaiseCustomizeSearchMenu(string searchString) { CustomizeSearchMenu?.Invoke(this, new RibbonSearchMenuEventArgs(SearchMenu, searchString)); }

        protected virtual void UpdateSearchMenuCore(string searchText, bool forceUpdate)
        {
            if (SearchMenu.ItemLinks.Count > 0)
            {
                SearchMenu.ShowPopup(PointToScreen(new Point(Width / 2, Height)));
            }
        }

        protected virtual void RaiseCustomSearchItemPosition(RibbonCustomSearchItemPositionArgs e) { CustomSearchItemPosition?.Invoke(this, e); }

        public void SetSearchText(string text) { searchText = text; InitializeSearchMenuCore(text); UpdateSearchMenuCore(text, true); }

        internal void RebuildMenus()
        {
            base.Items.Clear();
            foreach (RibbonPage page in Pages.Where(p => p.Visible))
            {
                ToolStripMenuItem pageItem = new ToolStripMenuItem(page.Text) { Tag = page };
                RibbonPage current = page;
                pageItem.DropDownOpening += (s, e) =>
                {
                    pageItem.DropDownItems.Clear();
                    foreach (RibbonPageGroup group in current.Groups.Where(g => g.Visible))
                    {
                        if (pageItem.DropDownItems.Count > 0)
                        {
                            pageItem.DropDownItems.Add(new ToolStripSeparator());
                        }
                        PopupMenu.AddLinks(pageItem.DropDownItems, group.ItemLinks);
                    }
                    SelectedPage = current;
                };
                pageItem.DropDownItems.Add(new ToolStripSeparator());
                base.Items.Add(pageItem);
            }
        }

        public void BeginInit() { IsLoading = true; }

        public void EndInit() { IsLoading = false; RebuildMenus(); }

    }

}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class RibbonViewInfo
    {
        public RibbonViewInfo(DevExpress.XtraBars.Ribbon.RibbonControl ribbon) { Ribbon = ribbon; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; }
        public RibbonPanelViewInfo Panel { get { return panel ?? (panel = CreatePanelInfo()); } }
        private RibbonPanelViewInfo panel;
        public Rectangle Bounds { get { return Ribbon.ClientRectangle; } }
        protected virtual RibbonPanelViewInfo CreatePanelInfo() { return new RibbonPanelViewInfo(this); }
    }

    public class RibbonPanelViewInfo
    {
        public RibbonPanelViewInfo(RibbonViewInfo viewInfo) { ViewInfo = viewInfo; }
        public RibbonViewInfo ViewInfo { get; }
        /// <summary>
        /// Groups stays empty in this stub because nothing fills it, while the DevExpress panel
        /// view info holds an entry for each shown group after layout.
        /// </summary>
        public List<RibbonPageGroupViewInfo> Groups { get; } = new List<RibbonPageGroupViewInfo>();
        protected virtual RibbonPageGroupViewInfo CreateGroupViewInfo(DevExpress.XtraBars.Ribbon.RibbonPageGroup group) { return new RibbonPageGroupViewInfo(ViewInfo, group); }
    }

    public class RibbonPageGroupViewInfo
    {
        public RibbonPageGroupViewInfo(RibbonViewInfo viewInfo, DevExpress.XtraBars.Ribbon.RibbonPageGroup group) { ViewInfo = viewInfo; PageGroup = group; }
        public RibbonViewInfo ViewInfo { get; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get { return ViewInfo?.Ribbon; } }
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup PageGroup { get; }
        public Rectangle Bounds { get; set; }
        public GroupObjectInfoArgs GetDrawInfo() { return new GroupObjectInfoArgs { Caption = PageGroup?.Text, Bounds = Bounds }; }
        protected virtual RibbonPanelGroupPainter CreatePanelGroupPainter() { return new RibbonPanelGroupPainter(); }
    }
}

namespace DevExpress.XtraBars.Ribbon.Drawing
{
    public class RibbonDrawInfo : ObjectInfoArgs
    {
        public RibbonDrawInfo(object viewInfo) { ViewInfo = viewInfo; }
        public object ViewInfo { get; }
    }

    public class RibbonPanelGroupPainter : ObjectPainter
    {
        public virtual void DrawBackground(ObjectInfoArgs e) { }
        /// <summary>
        /// DrawBackground and DrawCaption draw nothing in this stub, unlike the DevExpress group
        /// painter, which paints the group's background and caption.
        /// </summary>
        public virtual void DrawCaption(ObjectInfoArgs e, string caption, Font font, Brush brush, Rectangle bounds, StringFormat format) { }
    }
}

namespace DevExpress.XtraBars.Ribbon.Internal
{
}

namespace DevExpress.XtraBars.Ribbon.Internal
{
    /// <summary>The settings of the ribbon's search box.</summary>
    public class RepositoryItemRibbonSearchEdit : DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit
    {
        public DevExpress.XtraEditors.Controls.EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public int EditValueChangedDelay { get; set; }
    }
}
