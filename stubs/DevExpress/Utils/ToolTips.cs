// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils): tool tips over Windows Forms' ToolTip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipItemImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public ToolTipItemImageOptions ImageOptions { get; } = new ToolTipItemImageOptions();
        public Image Image { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipSeparatorItem : ToolTipItem { }

    public class ToolTipItemCollection : List<ToolTipItem>
    {
        public ToolTipItem Add(string text) { ToolTipItem item = new ToolTipItem { Text = text }; Add(item); return item; }
        public ToolTipTitleItem AddTitle(string text) { ToolTipTitleItem item = new ToolTipTitleItem { Text = text }; Add(item); return item; }
        public ToolTipSeparatorItem AddSeparator() { ToolTipSeparatorItem item = new ToolTipSeparatorItem(); Add(item); return item; }
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public DefaultBoolean AllowHtmlText { get; set; }
        public int MaxWidth { get; set; }

        /// <summary>
        /// The footer and AllowHtmlText of the arguments are dropped in this stub, unlike
        /// DevExpress, whose Setup also adds a separator and a footer item when the footer has
        /// text.
        /// </summary>
        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text))
            {
                Items.Add(new ToolTipTitleItem { Text = args.Title.Text });
            }
            if (!string.IsNullOrEmpty(args.Contents.Text))
            {
                Items.Add(new ToolTipItem { Text = args.Contents.Text });
            }
        }

        /// <summary>The items' texts, one a line.</summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, Items.FindAll(i => !string.IsNullOrEmpty(i.Text)).ConvertAll(i => i.Text));
        }
    }

    public class SuperToolTipSetupArgs
    {
        public ToolTipItem Title { get; } = new ToolTipItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
        public ToolTipItem Footer { get; } = new ToolTipItem();
        public bool AllowHtmlText { get; set; }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public ToolTipIconType IconType { get; set; }
        public Control FlyoutControl { get; set; }
        public bool Interval { get; set; }
        public int ToolTipLocationOffset { get; set; }
        public Point ToolTipPosition { get; set; }
        public bool ImmediateToolTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        {
            SelectedControl = control;
            SelectedObject = selectedObject;
            Info = info;
            ControlMousePosition = controlMousePosition;
        }
        public Control SelectedControl { get; }
        public object SelectedObject { get; set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
        public MouseEventArgs MouseArgs { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    /// <summary>Shows the tips through a Windows Forms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private static ToolTipController defaultController;
        private readonly ToolTip toolTip = new ToolTip();

        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }

        public static ToolTipController DefaultController { get { return defaultController ?? (defaultController = new ToolTipController()); } }

        /// <summary>
        /// Nothing in this stub raises GetActiveObjectInfo or HyperlinkClick, whereas DevExpress
        /// raises GetActiveObjectInfo as the mouse moves over controls the controller serves and
        /// HyperlinkClick when a link in a tip is clicked.
        /// </summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event HyperlinkClickEventHandler HyperlinkClick;

        public bool AllowHtmlText { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
        public int ReshowDelay { get { return toolTip.ReshowDelay; } set { toolTip.ReshowDelay = value; } }
        public bool KeepWhileHovered { get; set; }
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public bool CloseOnClick { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
        public DevExpress.Utils.Html.HtmlTemplate HtmlTemplate { get; } = new DevExpress.Utils.Html.HtmlTemplate();
        public object HtmlImages { get; set; }
        public bool Active { get { return toolTip.Active; } set { toolTip.Active = value; } }

        public void SetToolTip(Control control, string text) { toolTip.SetToolTip(control, text); }
        /// <summary>
        /// The super tip is flattened to plain text, one item a line, so titles, images and HTML
        /// are lost, unlike the formatted tip that DevExpress draws.
        /// </summary>
        public void SetSuperTip(Control control, SuperToolTip superTip) { toolTip.SetToolTip(control, superTip?.ToString()); }
        /// <summary>
        /// Both setters do nothing in this stub, whereas DevExpress keeps the title and the HTML
        /// setting for the control and uses them when it shows the tip.
        /// </summary>
        public void SetTitle(Control control, string title) { }
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { }

        public void ShowHint(ToolTipControlInfo info)
        {
            ShowHint(info?.SuperTip != null ? info.SuperTip.ToString() : info?.Text, Cursor.Position);
        }

        public void ShowHint(string text, Point position)
        {
            // With no active form of this application, no tip is shown at all, whereas DevExpress
            // shows the hint at the screen point whatever form is active.
            Form form = Form.ActiveForm;
            if (form != null && !string.IsNullOrEmpty(text))
            {
                toolTip.Show(text, form, form.PointToClient(position), toolTip.AutoPopDelay);
            }
        }

        public void ShowHint(string text) { ShowHint(text, Cursor.Position); }

        public void HideHint()
        {
            Form form = Form.ActiveForm;
            if (form != null)
            {
                toolTip.Hide(form);
            }
        }

        protected virtual void OnGetActiveObjectInfo(ToolTipControllerGetActiveObjectInfoEventArgs e) { GetActiveObjectInfo?.Invoke(this, e); }

        protected virtual void OnHyperlinkClick(HyperlinkClickEventArgs e) { HyperlinkClick?.Invoke(this, e); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
