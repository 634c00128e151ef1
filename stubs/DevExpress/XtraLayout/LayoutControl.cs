// Stand-in for the DevExpress WinForms control suite (XtraLayout): a panel that stacks its items' controls in rows,
// each row a caption label and the item's control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, UseLayoutControlOptions }

    public enum SizeConstraintsType { Default, Custom, SupportHorzAlignment }


    public class BaseLayoutItem : Component
    {
        private LayoutVisibility visibility = LayoutVisibility.Always;

        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; } = new DevExpress.XtraLayout.Utils.Padding(5);
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; } = new DevExpress.XtraLayout.Utils.Padding(0);
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public LayoutControlGroup Parent { get; internal set; }
        public LayoutControl Owner { get { return Parent?.Owner; } }
        public object Tag { get; set; }
        public int Height { get { return Size.Height; } set { Size = new Size(Size.Width, value); } }
        public int Width { get { return Size.Width; } set { Size = new Size(value, Size.Height); } }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Owner?.PerformLayout(); }
        }

        /// <summary>
        /// OnlyInCustomization and OnlyInRuntime both count as visible. So this stub lays out
        /// OnlyInCustomization items at run time too, where DevExpress hides them outside
        /// customization mode.
        /// </summary>
        public bool Visible { get { return visibility != LayoutVisibility.Never; } }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        private LayoutControl owner;

        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public bool GroupBordersVisible { get; set; } = true;
        public new LayoutControl Owner { get { return owner ?? Parent?.Owner; } internal set { owner = value; } }

        public LayoutControlItem AddItem() { return (LayoutControlItem)AddItem(new LayoutControlItem()); }

        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            item.Parent = this;
            Items.Add(item);
            Owner?.PerformLayout();
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control) { return (LayoutControlItem)AddItem(new LayoutControlItem { Text = text, Control = control }); }

        /// <summary>Puts the item before or after another (Top/Left before, Bottom/Right after).</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
        {
            int index = Items.IndexOf(baseItem);
            item.Parent = this;
            if (index < 0)
            {
                Items.Add(item);
            }
            else
            {
                // Left and Right still give a separate row in this stub's single column.
                // DevExpress places the item beside the base item instead.
                Items.Insert(insertType == InsertType.Top || insertType == InsertType.Left ? index : index + 1, item);
            }
            Owner?.PerformLayout();
            return item;
        }

        public LayoutControlGroup AddGroup(string text)
        {
            LayoutControlGroup group = new LayoutControlGroup { Text = text };
            AddItem(group);
            return group;
        }

        public bool Remove(BaseLayoutItem item)
        {
            bool removed = Items.Remove(item);
            if (removed && item is LayoutControlItem controlItem && controlItem.Control != null)
            {
                Owner?.Controls.Remove(controlItem.Control);
            }
            Owner?.PerformLayout();
            return removed;
        }

        /// <summary>
        /// Empty in this stub: each AddItem or Remove made between BeginUpdate and EndUpdate still
        /// lays out the owner at once. DevExpress holds those updates until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { Owner?.PerformLayout(); }

        internal IEnumerable<LayoutControlItem> VisibleControlItems()
        {
            foreach (BaseLayoutItem item in Items.Where(i => i.Visible))
            {
                if (item is LayoutControlItem controlItem)
                {
                    yield return controlItem;
                }
                else if (item is LayoutControlGroup group)
                {
                    foreach (LayoutControlItem nested in group.VisibleControlItems())
                    {
                        yield return nested;
                    }
                }
            }
        }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        private readonly Dictionary<LayoutControlItem, Label> captions = new Dictionary<LayoutControlItem, Label>();

        public LayoutControl()
        {
            Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false };
            Root.Owner = this;
            AutoScroll = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>Whether the user may rearrange the layout at run time (kept only).</summary>
        public bool AllowCustomization { get; set; } = true;
        public LayoutControlGroup Root { get; set; }
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public void BeginInit() { }

        public void EndInit() { PerformLayout(); }

        public void BeginUpdate() { SuspendLayout(); }

        public void EndUpdate() { ResumeLayout(true); }

        /// <summary>One row per visible item, top to bottom: the caption, then the control filling the rest of the width.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null)
            {
                return;
            }
            HashSet<Control> shown = new HashSet<Control>();
            int y = 0;
            // Nested groups are flattened into one column here, with no group captions or borders.
            // Item Size, MinSize and MaxSize are not used: each control keeps its own height and
            // is stretched to the client width. DevExpress instead sizes items from their
            // constraints and can place them side by side.
            foreach (LayoutControlItem item in Root.VisibleControlItems())
            {
                if (item.Control == null)
                {
                    continue;
                }
                int left = item.Padding.Left;
                if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
                {
                    if (!captions.TryGetValue(item, out Label caption))
                    {
                        captions[item] = caption = new Label { AutoSize = false };
                        Controls.Add(caption);
                    }
                    int textWidth = item.TextAlignMode == TextAlignModeItem.CustomSize && item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width + 4;
                    caption.Text = item.Text;
                    caption.Bounds = new Rectangle(left, y + item.Padding.Top, textWidth, item.Control.Height);
                    caption.Visible = true;
                    shown.Add(caption);
                    left += textWidth + item.TextToControlDistance;
                }
                if (item.Control.Parent != this)
                {
                    Controls.Add(item.Control);
                }
                item.Control.Bounds = new Rectangle(left, y + item.Padding.Top, Math.Max(10, ClientSize.Width - left - item.Padding.Right), item.Control.Height);
                item.Control.Visible = true;
                shown.Add(item.Control);
                y += item.Control.Height + item.Padding.Top + item.Padding.Bottom;
            }
            foreach (KeyValuePair<LayoutControlItem, Label> caption in captions)
            {
                if (!shown.Contains(caption.Value))
                {
                    caption.Value.Visible = false;
                }
            }
        }
    }

    public class OptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; } = true;
        public bool DrawItemBorders { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
    }

    public class OptionsCustomizationForm
    {
        public bool ShowPropertyGrid { get; set; }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public enum InsertType { Left, Right, Top, Bottom }

    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get { return Left == Right && Left == Top && Left == Bottom ? Left : -1; } }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }
    }
}
