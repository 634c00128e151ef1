// Stand-in for the DevExpress WinForms control suite (XtraBars.Docking): dock panels as docked Windows Forms panels with a caption.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelOptions
    {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool AllowDockFill { get; set; } = true;
    }

    public class DockPanel : Panel
    {
        private DockVisibility visibility;


        public DockPanel() { }

        public string Caption { get { return Text; } set { Text = value; } }
        public string TabText { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public DockManager DockManager { get; set; }
        public Control ControlContainer { get { return this; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public DockVisibility Visibility
        {
            get { return visibility; }
            // AutoHide leaves the panel fully shown in this stub, whereas DevExpress collapses an
            // auto-hidden panel to a tab at the edge of its container.
            set { visibility = value; Visible = value != DockVisibility.Hidden; }
        }

        /// <summary>Slides an auto-hidden panel back; the stand-in has no sliding panels, so nothing moves.</summary>
        public void HideSliding() { }

    }

    public class DockManager : Component
    {
        public DockManager() { }
        public DockManager(IContainer container) : this() { container?.Add(this); }
        /// <summary>
        /// Setting Form docks nothing here; panels are placed only by their own Dock, whereas
        /// DevExpress arranges its panels in that container.
        /// </summary>
        public ContainerControl Form { get; set; }
        public List<DockPanel> Panels { get; } = new List<DockPanel>();
        public DockPanel ActivePanel { get; set; }
    }
}
