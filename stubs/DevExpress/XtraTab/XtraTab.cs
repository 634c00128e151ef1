// Stand-in for the DevExpress WinForms control suite (XtraTab): tab controls over Windows Forms' TabControl.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public interface IXtraTab
    {
    }

    public interface IXtraTabPage
    {
        string Text { get; }
    }

    public class PageAppearance
    {
        public AppearanceObject PageClient { get; } = new AppearanceObject();
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage, IXtraTabPage
    {
        public XtraTabPage() { }
        public XtraTabPage(string text) : base(text) { }
        public PageAppearance Appearance { get; } = new PageAppearance();
        /// <summary>
        /// PageVisible only stores the flag in this stub, so false leaves the tab shown, unlike
        /// DevExpress, which hides the page.
        /// </summary>
        public bool PageVisible { get; set; } = true;
        public bool PageEnabled { get; set; } = true;
        public SuperToolTip SuperTip { get; set; }
        public string Tooltip { get; set; }
    }

    public class XtraTabControl : TabControl, IXtraTab
    {
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        /// <summary>Border around the whole tab control.</summary>
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// ShowTabHeader is only stored here. DevExpress hides the page headers when it is False.
        /// </summary>
        public DefaultBoolean ShowTabHeader { get; set; }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class BaseTabPageViewInfo
    {
        public BaseTabPageViewInfo(IXtraTabPage page) { Page = page; }
        public IXtraTabPage Page { get; }
        /// <summary>Bounds of the page header's text.</summary>
        public Rectangle Text { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class PageViewInfoCollection : List<BaseTabPageViewInfo> { }
}
