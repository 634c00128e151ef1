// Stand-in for the DevExpress WinForms control suite (XtraBars): the bar manager and popup menus over Windows Forms' ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        public event ItemClickEventHandler ItemClick;

        public BarManager() { }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Control Form { get; set; }
        public BarItems Items { get; } = new BarItems();
        /// <summary>
        /// Bars added here are never drawn in this stub, while the DevExpress BarManager shows its
        /// bars docked on the form it manages.
        /// </summary>
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public object HtmlImages { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool ShowScreenTipsInMenus { get; set; }
        public bool ShowScreenTipsInToolbars { get; set; } = true;
        public int MaxItemId { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        /// <summary>
        /// ActiveEditor and ActiveEditItemLink always give null in this stub, even while an item's
        /// editor is open, unlike the DevExpress BarManager, which returns the editor being edited
        /// and its link.
        /// </summary>
        public BaseEdit ActiveEditor { get { return null; } }
        public BarItemLink ActiveEditItemLink { get { return null; } }
        public object View { get { return null; } }
        public bool IsLoading { get; private set; }

        protected internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        /// <summary>
        /// BeginUpdate, EndUpdate, CloseMenus, ForceInitialize and ForceLinkCreate do nothing in
        /// this stub; in DevExpress CloseMenus closes the open menus, but here a menu shown through
        /// PopupMenu stays open after it.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void BeginInit() { IsLoading = true; }
        public void EndInit() { IsLoading = false; }
        public void CloseMenus() { }
        public void ForceInitialize() { }
        public void ForceLinkCreate() { }
    }

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool Visible { get; set; } = true;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public void AddItem(BarItem item) { ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
    }

    /// <summary>Where a BarManager's bars dock; the stand-in shows it as an empty panel strip.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class PopupMenu : PopupControl
    {
        private ContextMenuStrip strip;

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public PopupMenu() { }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public bool Visible { get { return strip != null && strip.Visible; } }
        public MenuDrawMode MenuDrawMode { get; set; }
        public DefaultBoolean DrawMenuSideStrip { get; set; }
        public int MinWidth { get; set; }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public DefaultBoolean AllowRibbonQATMenu { get; set; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }
        public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item) { return ItemLinks.Insert(beforeLink, item); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }

        /// <summary>Shows the items at a screen point.</summary>
        public override void ShowPopup(Point position) { ShowPopup(Manager, position); }

        public void ShowPopup(BarManager manager, Point position)
        {
            CancelEventArgs e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            strip?.Dispose();
            strip = new ContextMenuStrip();
            AddLinks(strip.Items, ItemLinks);
            strip.Closed += (s, a) => CloseUp?.Invoke(this, EventArgs.Empty);
            Popup?.Invoke(this, EventArgs.Empty);
            strip.Show(position);
        }

        public override void HidePopup() { strip?.Close(); }

        protected virtual SubMenuControlForm CreateForm(BarManager manager, PopupMenuBarControl pc) { return new SubMenuControlForm(manager, pc, FormBehavior.Template); }

        internal static void AddLinks(ToolStripItemCollection target, IEnumerable<BarItemLink> links)
        {
            foreach (BarItemLink link in links)
            {
                if (!link.Visible || link.Item == null || !link.Item.IsVisible)
                {
                    continue;
                }
                if (link.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(link.Item.CreateToolStripItem(link));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                strip?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public enum MenuDrawMode { Default, LargeImagesText, SmallImagesText, LargeImagesTextDescription }
}

namespace DevExpress.XtraBars.Controls
{
    public class CustomControl : Control { }

    public class PopupMenuBarControl : CustomControl
    {
        public PopupMenuBarControl(BarManager manager) { Manager = manager; }
        public BarManager Manager { get; }
    }
}

namespace DevExpress.XtraBars.Forms
{
    public enum FormBehavior { Default, Template, System }

    /// <summary>The form that holds an open sub menu.</summary>
    public class SubMenuControlForm : Form
    {
        public SubMenuControlForm(BarManager manager, Control containedControl, FormBehavior behavior)
        {
            Manager = manager;
            ContainedControl = containedControl;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public BarManager Manager { get; }
        public Control ContainedControl { get; }
        protected virtual int MaxFormHeight { get { return Screen.PrimaryScreen.WorkingArea.Height; } }
    }
}
