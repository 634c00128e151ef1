// Stand-in for the DevExpress WinForms control suite (XtraEditors): labels, buttons, check boxes, lists and user controls over Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Windows Forms controls subclassed under the suite's names; the added properties, such as
    /// Appearance, tool tips and image options, are only stored, as Windows Forms knows nothing of
    /// them.
    /// </summary>
    public class XtraUserControl : UserControl
    {
    }

    /// <summary>The suite's base control; the stand-in is a plain Control.</summary>
    public class BaseControl : Control
    {
        public ToolTipController ToolTipController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BorderStyles BorderStyleEx { get; set; }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get; set; }
        public bool AllowHtmlString { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public LabelImageOptions ImageOptions { get; } = new LabelImageOptions();
        public ImageAlignToText ImageAlignToText { get; set; }
        public event HyperlinkClickEventHandler HyperlinkClick;

        protected virtual void OnHyperlinkClick(HyperlinkClickEventArgs e) { HyperlinkClick?.Invoke(this, e); }

        // A click on a label that shows a <href> link counts as a click on that link.
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (AllowHtmlString && Text != null && Text.Contains("<href"))
            {
                OnHyperlinkClick(new HyperlinkClickEventArgs { Text = Text });
            }
        }
    }

    public class LabelImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public ContentAlignment Alignment { get; set; }
    }

    public class SimpleButtonImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation Location { get; set; }
        public ContentAlignment ImageToTextAlignment { get; set; }
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public bool AllowFocus { get; set; } = true;
        public ToolTipController ToolTipController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public BorderStyles ButtonStyle { get; set; }
    }

    /// <summary>A button with a drop-down menu; clicking the arrow area shows the menu under the button.</summary>
    public class DropDownButton : SimpleButton
    {
        public DevExpress.Utils.Menu.IDXDropDownControl DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool ShowArrowButton { get; set; } = true;

        public void ShowDropDown()
        {
            DropDownControl?.Show(null, this, new Point(0, Height));
        }

        protected override void OnClick(EventArgs e)
        {
            if (ActAsDropDown)
            {
                ShowDropDown();
                return;
            }
            base.OnClick(e);
        }
    }

    public class CheckEdit : CheckBox
    {
        public event EventHandler EditValueChanged;

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }

        public void Toggle() { Checked = !Checked; }

        /// <summary>
        /// EditValue here is only the bool Checked, and any value other than a boxed true unchecks
        /// the box, whereas DevExpress maps values through Properties.ValueChecked, ValueUnchecked
        /// and ValueGrayed.
        /// </summary>
        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool b && b; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(e);
            Properties.RaiseCheckedChanged(e);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return Properties.LookAndFeel; } }

        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value ?? 0))); }
        }

        public void Increment(int value) { Value = Math.Min(Maximum, Value + value); }
    }

    public class ListBoxControl : ListBox
    {
        public event ListBoxDrawItemEventHandler DrawItemEx;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int HotTrackSelectMode { get; set; }
        public bool HotTrackItems { get; set; }
        public object GetItem(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }
        public string GetItemText(int index) { return GetItemText(GetItem(index)); }
        protected virtual void RaiseDrawItem(ListBoxDrawItemEventArgs e) { DrawItemEx?.Invoke(this, e); }
    }

    public class CheckedListBoxControl : CheckedListBox
    {
        /// <summary>
        /// This collection hides the CheckedListBox's own Items and is not linked to them, so items
        /// added here are not shown in the list, unlike DevExpress, which displays them.
        /// </summary>
        public new CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();

    }

    public class CustomizeComboBoxItemEventArgs : EventArgs
    {
        public CustomizeComboBoxItemEventArgs(object item, int index) { Item = item; Index = index; }
        public object Item { get; }
        public int Index { get; }
        public string TemplateName { get; set; }
        public object Value { get { return Item; } }
        public object DataItem { get { return Item; } }
        public bool Visible { get; set; } = true;

        /// <summary>The item's HTML element; the stand-in renders no HTML templates, so its lookups find nothing.</summary>
        public DevExpress.Utils.Html.DxHtmlElement HtmlElement { get; } = new DevExpress.Utils.Html.DxHtmlElement();
    }

    public delegate void CustomizeComboBoxItemEventHandler(object sender, CustomizeComboBoxItemEventArgs e);

}

namespace DevExpress.XtraEditors.Controls
{
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        {
            Cache = cache;
            Appearance = appearance;
            Bounds = bounds;
            Item = item;
            Index = index;
            State = state;
        }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public DrawItemState State { get; }
        public bool Handled { get; set; }
        public bool AllowDrawSkinBackground { get; set; } = true;
        /// <summary>
        /// Draws nothing here, while in DevExpress it paints the item the standard way.
        /// </summary>
        public void DefaultDraw() { }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}
