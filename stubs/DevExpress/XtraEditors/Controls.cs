// Stand-in for the DevExpress WinForms control suite (XtraEditors.Controls): editor buttons, items and event arguments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Plain data holders, event arguments and List-based collections that keep what they are
    /// given; nothing here draws, raises events or tells an owner editor that it changed.
    /// </summary>
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown, SpinUp, SpinDown, SpinRight, SpinLeft, Close, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, Separator, Left, Right, Up, Down }

    public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

    public enum ProgressViewStyle { Solid, Broken }

    public enum CheckStyles { Standard, Radio, UserDefined, Style1, Style2 }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation Location { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption; }
        public EditorButton(EditorButtonImageOptions imageOptions, ButtonPredefines kind, SuperToolTip superTip) : this(kind) { ImageOptions = imageOptions ?? new EditorButtonImageOptions(); SuperTip = superTip; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool IsLeft { get; set; }
        public object Tag { get; set; }
        public int Width { get; set; } = -1;
        public int Index { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public EditorButtonImageOptions ImageOptions { get; private set; } = new EditorButtonImageOptions();
        public bool IsDefaultButton { get; set; }
        public bool DrawBackground { get; set; } = true;
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        /// <summary>
        /// Index is the button's position at the moment it is added, and List's Insert, Remove and
        /// indexer setter, which this class does not override, leave it unchanged, whereas in
        /// DevExpress a button's Index follows its current place in the collection.
        /// </summary>
        public new void Add(EditorButton button)
        {
            button.Index = Count;
            base.Add(button);
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }

        public EditorButton this[string caption] { get { return Find(b => b.Caption == caption); } }
    }

    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu, Point location) { Menu = menu; Location = location; }
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
        public Point Location { get; set; }
        public bool RestoreMenu { get; set; }
    }

    public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);

    public enum EditValueChangedFiringMode { Default, Buffered }

    public enum InplaceType { Standalone, Grid, Bars, TreeList, Layout }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool accept, PopupCloseMode closeMode) { Value = value; AcceptValue = accept; CloseMode = closeMode; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class ComboBoxItemCollection : List<object>
    {
        public void AddRange(object[] items) { base.AddRange(items); }
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing here, while in DevExpress they hold back change
        /// notifications until EndUpdate; this list sends none in any case.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) { Value = value; Description = Convert.ToString(value); }
        public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }
        public ImageComboBoxItem(string description, int imageIndex) : this(description, null, imageIndex) { }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : List<ImageComboBoxItem>
    {
        public void Add(string description, object value, int imageIndex) { Add(new ImageComboBoxItem(description, value, imageIndex)); }
        public void AddRange(ImageComboBoxItem[] items) { base.AddRange(items); }
        public void AddEnum(Type enumType) { foreach (object value in Enum.GetValues(enumType)) { Add(new ImageComboBoxItem(value.ToString(), value)); } }
        public ImageComboBoxItem GetItem(object value) { return Find(i => Equals(i.Value, value)); }
        /// <summary>
        /// As in ComboBoxItemCollection, these two calls do nothing here.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName) { Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public int MaxWidth { get; set; }
        public bool Visible { get; set; } = true;
        public string FormatString { get; set; }
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { base.AddRange(columns); }
        public LookUpColumnInfo this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) { Value = value; }
        public CheckedListBoxItem(object value, bool isChecked) : this(value) { CheckState = isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description) : this(value) { Description = description; }
        public CheckedListBoxItem(object value, string description, System.Windows.Forms.CheckState state) : this(value, description) { CheckState = state; }
        public object Value { get; set; }
        public string Description { get; set; }
        public System.Windows.Forms.CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }

    public class CheckedListBoxItemCollection : List<CheckedListBoxItem>
    {
        public void Add(object value) { base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); }
        public void Add(object value, bool isChecked) { base.Add(new CheckedListBoxItem(value, isChecked)); }
        public void Add(object value, string description) { base.Add(new CheckedListBoxItem(value, description)); }
        public void AddRange(CheckedListBoxItem[] items) { base.AddRange(items); }
        public List<object> GetCheckedValues() { return FindAll(i => i.CheckState == System.Windows.Forms.CheckState.Checked).ConvertAll(i => i.Value); }
        /// <summary>
        /// As in the other item collections, these two calls do nothing here.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }
}
