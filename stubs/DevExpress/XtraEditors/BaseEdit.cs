// Stand-in for the DevExpress WinForms control suite (XtraEditors): the editors, built on Windows Forms' TextBox.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, TopLeft, TopRight, BottomCenter, BottomLeft, BottomRight, BeforeText, AfterText }

    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }

    public enum ContextImageAlignment { Near, Far, MiddleLeft, MiddleRight }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>
    /// The editors' common base. The suite draws its editors itself; here every editor is a
    /// Windows Forms TextBox that shows the display text of its EditValue.
    /// </summary>
    public class BaseEdit : TextBox, ISupportInitialize
    {
        private RepositoryItem properties;
        private object editValue;
        private bool settingText;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            ToolTipController = null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(changing);
                if (changing.Cancel)
                {
                    return;
                }
                editValue = changing.NewValue;
                UpdateDisplayText();
                OnEditValueChanged();
            }
        }

        public object OldEditValue { get; private set; }
        public bool IsModified { get; set; }
        public string ErrorText { get; set; }
        public ErrorIconAlignment ErrorIconAlignment { get; set; }
        public Image ErrorImage { get; set; }
        public bool IsEditorActive { get { return Focused; } }
        public bool EnterMoveNextControl { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public bool AllowHtmlTextInToolTip { get; set; }
        public BorderStyles BorderStyleEx { get; set; }
        public virtual bool IsNeedFocus { get { return true; } }
        public BaseEditViewInfo ViewInfo { get { return viewInfo ?? (viewInfo = CreateViewInfo()); } }
        private BaseEditViewInfo viewInfo;

        public new bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; base.ReadOnly = value; }
        }

        public virtual string DisplayText { get { return Properties.GetDisplayText(EditValue); } }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (!settingText && TextDrivesEditValue)
                {
                    EditValue = value;
                }
            }
        }

        /// <summary>Whether typing sets EditValue (text editors) or EditValue picks the text (lists).</summary>
        protected virtual bool TextDrivesEditValue { get { return true; } }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            return info != null ? (RepositoryItem)Activator.CreateInstance(info.PropertiesType) : new RepositoryItemTextEdit();
        }

        protected virtual BaseEditViewInfo CreateViewInfo()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info?.ViewInfoType != null)
            {
                try
                {
                    return (BaseEditViewInfo)Activator.CreateInstance(info.ViewInfoType, Properties);
                }
                catch (MissingMethodException)
                {
                }
            }
            return new BaseEditViewInfo(Properties);
        }

        protected void UpdateDisplayText()
        {
            settingText = true;
            try
            {
                base.Text = DisplayText ?? string.Empty;
            }
            finally
            {
                settingText = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingText && TextDrivesEditValue && Focused)
            {
                IsModified = true;
                settingText = true;
                try
                {
                    EditValue = base.Text;
                }
                finally
                {
                    settingText = false;
                }
            }
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(this, e);
            if (!e.Cancel)
            {
                Properties.RaiseEditValueChanging(e);
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(EventArgs.Empty);
        }

        protected virtual void RaiseCustomDisplayText(CustomDisplayTextEventArgs e) { CustomDisplayText?.Invoke(this, e); }

        protected override void OnEnter(EventArgs e)
        {
            OldEditValue = EditValue;
            base.OnEnter(e);
            Properties.RaiseEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Properties.RaiseLeave(e ?? EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Properties.RaiseKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Properties.RaiseMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Properties.RaiseClick(e);
        }

        protected virtual ToolTipControlInfo GetToolTipInfo(Point point)
        {
            return string.IsNullOrEmpty(ToolTip) ? null : new ToolTipControlInfo(this, ToolTip, ToolTipTitle);
        }

        public BaseEditViewInfo GetViewInfo() { return ViewInfo; }

        public virtual bool DoValidate() { return DoValidate(PopupCloseMode.Normal); }

        public virtual bool DoValidate(PopupCloseMode closeMode)
        {
            CancelEventArgs e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel && Properties is RepositoryItemTextEdit textItem)
            {
                textItem.RaiseValidating(e);
            }
            if (!e.Cancel)
            {
                OnValidated(EventArgs.Empty);
            }
            return !e.Cancel;
        }

        public virtual void Reset() { EditValue = null; }

        public virtual void SendKey(object message, KeyEventArgs e) { OnKeyDown(e); }

        public virtual void SendMouse(MouseEventArgs e) { OnMouseDown(e); }

        public void RefreshEditValue() { UpdateDisplayText(); }

        public void LayoutChanged() { PerformLayout(); }

        public virtual void BeginInit() { Properties.BeginInit(); }

        public virtual void EndInit() { Properties.EndInit(); }

        public static bool IsNullValue(object value) { return value == null || value == DBNull.Value; }
    }

    public class TextEdit : BaseEdit
    {
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        public override string EditorTypeName { get { return "TextEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemTextEdit ? item : new RepositoryItemTextEdit();
        }

        public new TextEditViewInfo ViewInfo { get { return base.ViewInfo as TextEditViewInfo; } }

        /// <summary>The text box that takes the typing: the editor itself in the stand-in.</summary>
        public TextBox MaskBox { get { return this; } }

        protected override BaseEditViewInfo CreateViewInfo()
        {
            BaseEditViewInfo info = base.CreateViewInfo();
            return info is TextEditViewInfo ? info : new TextEditViewInfo(Properties);
        }

        /// <summary>The context menu: built by CreateMenu, adjusted by UpdateMenu and BeforeShowMenu, shown on right click.</summary>
        protected virtual DevExpress.Utils.Menu.DXPopupMenu CreateMenu()
        {
            DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Cut", (s, e) => Cut()) { Enabled = !ReadOnly && SelectionLength > 0 });
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Copy", (s, e) => Copy()) { Enabled = SelectionLength > 0 });
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Paste", (s, e) => Paste()) { Enabled = !ReadOnly });
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Select All", (s, e) => SelectAll()) { BeginGroup = true });
            return menu;
        }

        protected DevExpress.Utils.Menu.DXPopupMenu Menu { get; private set; }

        protected virtual void UpdateMenu() { }

        protected virtual void CheckMouseCursorShape(Point pt) { }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            CheckMouseCursorShape(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                ShowMenu(e.Location);
            }
        }

        /// <summary>Builds the context menu and shows it at a client point.</summary>
        protected virtual void ShowMenu(Point pt)
        {
            Menu = CreateMenu();
            UpdateMenu();
            DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs args = new DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs(Menu, pt);
            Properties.RaiseBeforeShowMenu(args);
            if (Menu != null && Menu.Items.Count > 0)
            {
                Menu.ShowPopup(this, args.Location);
            }
        }    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            AcceptsReturn = true;
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        public override string EditorTypeName { get { return "MemoEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemMemoEdit ? item : new RepositoryItemMemoEdit();
        }
    }

    public class ButtonEdit : TextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public new ButtonEditViewInfo ViewInfo { get { return base.ViewInfo as ButtonEditViewInfo; } }

        protected override BaseEditViewInfo CreateViewInfo()
        {
            BaseEditViewInfo info = base.CreateViewInfo();
            return info is ButtonEditViewInfo ? info : new ButtonEditViewInfo(Properties);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemButtonEdit ? item : new RepositoryItemButtonEdit();
        }

        /// <summary>Presses the editor's first button; the stand-in has no button glyphs, so F4 and double-click press it.</summary>
        public void PerformClick(EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            OnButtonPressed(e);
            OnButtonClick(e);
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(e);
        }

        protected virtual void OnButtonPressed(ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(this, e);
            Properties.RaiseButtonPressed(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F4 && Properties.Buttons.Count > 0)
            {
                PerformClick(Properties.Buttons[0]);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Properties.Buttons.Count > 0)
            {
                PerformClick(Properties.Buttons[0]);
            }
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public event OpenLinkEventHandler OpenLink;

        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }
        public override string EditorTypeName { get { return "HyperLinkEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemHyperLinkEdit ? item : new RepositoryItemHyperLinkEdit();
        }

        public void ShowBrowser() { ShowBrowser(EditValue); }

        /// <summary>
        /// In this stub ShowBrowser only raises OpenLink and never opens the link, while the
        /// DevExpress HyperLinkEdit starts it unless a handler sets Handled.
        /// </summary>
        protected virtual void ShowBrowser(object linkValue)
        {
            OpenLinkEventArgs e = new OpenLinkEventArgs(linkValue);
            OpenLink?.Invoke(this, e);
            Properties.RaiseOpenLink(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Properties.SingleClick)
            {
                ShowBrowser(EditValue);
            }
        }
    }

    /// <summary>The popup editors' base: shows its value's text; the popup itself is a plain form.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event EventHandler BeforePopup;

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        public bool IsPopupOpen { get; private set; }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemPopupBase ? item : new RepositoryItemPopupBase();
        }

        protected override bool TextDrivesEditValue { get { return false; } }

        /// <summary>
        /// No window or list ever opens in this stub: ShowPopup only raises the events and sets
        /// IsPopupOpen, so a ComboBoxEdit shows no item list either. The DevExpress editors open
        /// their drop-down here.
        /// </summary>
        public virtual void ShowPopup()
        {
            CancelEventArgs e = new CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            Properties.RaiseQueryPopUp(e);
            if (e.Cancel)
            {
                return;
            }
            BeforePopup?.Invoke(this, EventArgs.Empty);
            IsPopupOpen = true;
            Popup?.Invoke(this, EventArgs.Empty);
            Properties.RaisePopup(EventArgs.Empty);
        }

        public virtual void ClosePopup() { ClosePopup(PopupCloseMode.Normal); }

        protected void ClosePopup(PopupCloseMode closeMode)
        {
            if (!IsPopupOpen)
            {
                return;
            }
            CancelEventArgs query = new CancelEventArgs();
            Properties.RaiseQueryCloseUp(query);
            if (query.Cancel && closeMode == PopupCloseMode.Normal)
            {
                return;
            }
            IsPopupOpen = false;
            CloseUpEventArgs closeUp = new CloseUpEventArgs(EditValue, closeMode != PopupCloseMode.Cancel, closeMode);
            CloseUp?.Invoke(this, closeUp);
            Properties.RaiseCloseUp(closeUp);
            if (closeUp.AcceptValue)
            {
                EditValue = closeUp.Value;
            }
            ClosedEventArgs closed = new ClosedEventArgs(closeMode);
            Closed?.Invoke(this, closed);
            Properties.RaiseClosed(closed);
        }

        public virtual void CancelPopup() { ClosePopup(PopupCloseMode.Cancel); }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemComboBox ? item : new RepositoryItemComboBox();
        }

        public virtual int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { SelectedItem = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public virtual object SelectedItem
        {
            get { return SelectedIndex >= 0 ? EditValue : null; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Down && SelectedIndex < Properties.Items.Count - 1)
            {
                SelectedIndex++;
            }
            else if (e.KeyCode == Keys.Up && SelectedIndex > 0)
            {
                SelectedIndex--;
            }
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemImageComboBox ? item : new RepositoryItemImageComboBox();
        }

        public override int SelectedIndex
        {
            get { return Properties.Items.FindIndex(i => Equals(i.Value, EditValue)); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        public override object SelectedItem
        {
            get { return Properties.Items.GetItem(EditValue); }
            set { EditValue = (value as ImageComboBoxItem)?.Value; }
        }
    }

    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }
        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }
        /// <summary>Lets the owner draw the items of the drop-down list.</summary>
        public event ListBoxDrawItemEventHandler DrawListBoxItem;
        protected internal void RaiseDrawListBoxItem(ListBoxDrawItemEventArgs e) { DrawListBoxItem?.Invoke(this, e); }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemCheckedComboBoxEdit ? item : new RepositoryItemCheckedComboBoxEdit();
        }

        public void CheckAll() { Properties.Items.ForEach(i => i.CheckState = CheckState.Checked); RefreshEditValue(); }
        public void SetEditValue(object value) { EditValue = value; }
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemLookUpEditBase ? item : new RepositoryItemLookUpEdit();
        }

        public object GetSelectedDataRow() { return Properties.GetDataSourceRowByKeyValue(EditValue); }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        public override string EditorTypeName { get { return "LookUpEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemLookUpEdit ? item : new RepositoryItemLookUpEdit();
        }

        public object GetColumnValue(string fieldName) { return RepositoryItemLookUpEditBase.ReadMember(GetSelectedDataRow(), fieldName); }
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemGridLookUpEdit ? item : new RepositoryItemGridLookUpEdit();
        }
    }

    public class PopupContainerEdit : PopupBaseEdit
    {
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemPopupContainerEdit ? item : new RepositoryItemPopupContainerEdit();
        }
    }

    public class PopupContainerControl : Panel { }

    /// <summary>
    /// The Up and Down keys leave Value unchanged in this stub, unlike the DevExpress SpinEdit,
    /// which steps it by its increment; F4 and double-click press the first button, as ButtonEdit
    /// does.
    /// </summary>
    public class SpinEdit : ButtonEdit
    {
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        public override string EditorTypeName { get { return "SpinEdit"; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItem item = base.CreateRepositoryItem();
            return item is RepositoryItemSpinEdit ? item : new RepositoryItemSpinEdit();
        }

        public decimal Value
        {
            get { return decimal.TryParse(Convert.ToString(EditValue), out decimal value) ? value : 0m; }
            set { EditValue = value; }
        }
    }

    /// <summary>
    /// In this stub DateEdit keeps the inherited "ButtonEdit" type name and shows no calendar.
    /// TextDrivesEditValue is false, so typed text never becomes its EditValue. The DevExpress
    /// DateEdit has its own type name and parses a typed date into its value.
    /// </summary>
    public class DateEdit : PopupBaseEdit
    {
        public DateTime DateTime
        {
            get { return EditValue is DateTime date ? date : DateTime.MinValue; }
            set { EditValue = value; }
        }
    }

}
