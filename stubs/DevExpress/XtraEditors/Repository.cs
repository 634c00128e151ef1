// Stand-in for the DevExpress WinForms control suite (XtraEditors.Repository): editor settings shared by grids, trees and bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Imitates the suite's repository items, the editor settings objects that grids, trees and
    /// bars share. Options are plain properties, and every Raise method passes the owner editor as
    /// sender when one is set and the item itself otherwise. Display text comes from a FormatInfo,
    /// a combo item's description or a look-up row, and then goes through the CustomDisplayText
    /// handlers. Look-up items read their DataSource rows and members through property descriptors.
    /// </summary>
    public enum ExportMode { Default, Value, DisplayText }

    public class RepositoryItem : Component
    {
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event EventHandler Leave;
        public event EventHandler Enter;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        /// <summary>The registered editor name: the suite's own item type's name without "RepositoryItem", ending in "Edit".</summary>
        public virtual string EditorTypeName
        {
            get
            {
                Type type = GetType();
                while (type.Assembly != typeof(RepositoryItem).Assembly)
                {
                    type = type.BaseType;
                }
                string name = type.Name.Replace("RepositoryItem", string.Empty);
                return name.EndsWith("Edit") ? name : name + "Edit";
            }
        }
        public bool ReadOnly { get; set; }
        public bool AutoHeight { get; set; } = true;
        public string NullText { get; set; }
        public object Tag { get; set; }
        public string Name { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public ExportMode ExportMode { get; set; }
        public AppearanceObject Appearance { get; }
        public AppearanceObject AppearanceFocused { get; }
        public AppearanceObject AppearanceDisabled { get; }
        public AppearanceObject AppearanceReadOnly { get; }
        public FormatInfo DisplayFormat { get; }
        public FormatInfo EditFormat { get; }
        public bool AllowFocused { get; set; } = true;
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public DefaultBoolean AllowMouseWheel { get; set; }
        public BaseEdit OwnerEdit { get; internal set; }
        public bool IsDesignMode { get { return DesignMode; } }
        public bool IsLoading { get; private set; }

        /// <summary>Creates the editor registered under EditorTypeName and gives it these settings.</summary>
        public virtual BaseEdit CreateEditor()
        {
            DevExpress.XtraEditors.Registrator.EditorClassInfo info = DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName];
            BaseEdit editor = info != null && typeof(BaseEdit).IsAssignableFrom(info.EditorType) ? (BaseEdit)Activator.CreateInstance(info.EditorType) : new TextEdit();
            editor.Properties.Assign(this);
            return editor;
        }

        /// <summary>
        /// Copies only ReadOnly, AutoHeight, NullText, BorderStyle and the handlers of three
        /// events, putting the source's handlers in place of this item's. The suite's Assign also
        /// carries over the item's other settings, such as its appearances and formats.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null)
            {
                return;
            }
            ReadOnly = item.ReadOnly;
            AutoHeight = item.AutoHeight;
            NullText = item.NullText;
            BorderStyle = item.BorderStyle;
            EditValueChanged = item.EditValueChanged;
            EditValueChanging = item.EditValueChanging;
            CustomDisplayText = item.CustomDisplayText;
        }

        public virtual void BeginInit() { IsLoading = true; }
        public virtual void EndInit() { IsLoading = false; }
        /// <summary>
        /// Both are empty in this stub, so nothing is deferred between them. In the suite they
        /// gather property changes into one update of the owner editor.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        public virtual string GetDisplayText(object editValue) { return GetDisplayText(DisplayFormat, editValue); }

        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = format.GetDisplayText(editValue);
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }

        public virtual RepositoryItem CreateRepositoryItem() { return (RepositoryItem)Activator.CreateInstance(GetType()); }

        protected internal virtual void RaiseEditValueChanged(EventArgs e) { EditValueChanged?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaiseEditValueChanging(ChangingEventArgs e) { EditValueChanging?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaiseCustomDisplayText(CustomDisplayTextEventArgs e) { CustomDisplayText?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal void RaiseClick(EventArgs e) { Click?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal void RaiseLeave(EventArgs e) { Leave?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal void RaiseEnter(EventArgs e) { Enter?.Invoke(OwnerEdit ?? (object)this, e); }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { base.AddRange(items); }
    }

    public class PersistentRepository : Component
    {
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public event BeforeShowMenuEventHandler BeforeShowMenu;
        public event CancelEventHandler Validating;

        protected internal void RaiseBeforeShowMenu(BeforeShowMenuEventArgs e) { BeforeShowMenu?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal void RaiseValidating(CancelEventArgs e) { Validating?.Invoke(OwnerEdit ?? (object)this, e); }
        public Image ContextImage { get { return ContextImageOptions.Image; } set { ContextImageOptions.Image = value; } }
        public int MaxLength { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public HorzAlignment TextAlignment { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public TextEditStyles TextEditStyle { get; set; }
        public bool UseReadOnlyAppearance { get; set; } = true;
        public ContextImageOptions ContextImageOptions { get; } = new ContextImageOptions();
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public DefaultBoolean AdvancedModeOptions { get; set; }
    }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }

    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }

    public class ContextImageOptions
    {
        public Image Image { get; set; }
        public ContextImageAlignment Alignment { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public int LinesCount { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public bool ShowDropDown { get; set; }

        protected internal virtual void RaiseButtonClick(ButtonPressedEventArgs e) { ButtonClick?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaiseButtonPressed(ButtonPressedEventArgs e) { ButtonPressed?.Invoke(OwnerEdit ?? (object)this, e); }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public event OpenLinkEventHandler OpenLink;
        public string Caption { get; set; }
        public Color LinkColor { get; set; }
        public bool SingleClick { get; set; }
        /// <summary>Whether a click on the editor's empty space (not on the text) opens the link too.</summary>
        public bool StartLinkOnClickingEmptySpace { get; set; } = true;
        protected internal virtual void RaiseOpenLink(OpenLinkEventArgs e) { OpenLink?.Invoke(OwnerEdit ?? (object)this, e); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        protected internal virtual void RaiseQueryCloseUp(CancelEventArgs e) { QueryCloseUp?.Invoke(OwnerEdit ?? (object)this, e); }
        public event EventHandler Popup;
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool ShowPopupShadow { get; set; }
        public PopupSizeable PopupSizeable { get; set; }
        protected internal virtual void RaiseCloseUp(CloseUpEventArgs e) { CloseUp?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaiseClosed(ClosedEventArgs e) { Closed?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaiseQueryPopUp(CancelEventArgs e) { QueryPopUp?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaisePopup(EventArgs e) { Popup?.Invoke(OwnerEdit ?? (object)this, e); }
    }

    public enum PopupSizeable { Default, True, False }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool AutoComplete { get; set; } = true;
        public bool ItemAutoHeight { get; set; }
        public event ListBoxDrawItemEventHandler DrawItem;
        protected internal void RaiseDrawItem(ListBoxDrawItemEventArgs e) { DrawItem?.Invoke(OwnerEdit ?? (object)this, e); }
        public DevExpress.Utils.Html.HtmlTemplateCollection HtmlTemplates { get; } = new DevExpress.Utils.Html.HtmlTemplateCollection();
        public object HtmlImages { get; set; }
        public event CustomizeComboBoxItemEventHandler CustomizeItem;
        protected internal void RaiseCustomizeItem(CustomizeComboBoxItemEventArgs e) { CustomizeItem?.Invoke(OwnerEdit ?? (object)this, e); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, item != null ? item.Description : format.GetDisplayText(editValue));
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public event EventHandler CheckedChanged;
        public string Caption { get; set; }
        public bool AllowGrayed { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public CheckBoxStyle CheckBoxOptions { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        protected internal void RaiseCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(OwnerEdit ?? (object)this, e); }
    }

    public enum CheckBoxStyle { Default, CheckBox, Radio, Custom, SvgCheckBox1, SvgToggle1 }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
        public bool FlowAnimationEnabled { get; set; }
        public System.Windows.Forms.Padding ProgressPadding { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
    }

    public enum ProgressKind { Horizontal, Vertical }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public ShowMenu ShowMenu { get; set; }
        public DefaultBoolean ShowZoomSubMenu { get; set; }
        public HorzAlignment PictureAlignment { get; set; }
    }

    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

    public enum ShowMenu { Default, True, False }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public SearchMode SearchMode { get; set; }
        public bool ImmediatePopup { get; set; }
        public int DropDownRows { get; set; } = 7;

        /// <summary>Finds the data-source row whose value member equals the value.</summary>
        public virtual object GetDataSourceRowByKeyValue(object keyValue)
        {
            foreach (object row in Rows())
            {
                if (Equals(ReadMember(row, ValueMember), keyValue))
                {
                    return row;
                }
            }
            return null;
        }

        public virtual object GetDataSourceValue(string fieldName, int rowIndex)
        {
            int i = 0;
            foreach (object row in Rows())
            {
                if (i++ == rowIndex)
                {
                    return ReadMember(row, fieldName);
                }
            }
            return null;
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            object row = GetDataSourceRowByKeyValue(editValue);
            string text = row != null ? Convert.ToString(ReadMember(row, DisplayMember)) : format.GetDisplayText(editValue);
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
            RaiseCustomDisplayText(e);
            return e.DisplayText;
        }

        protected IEnumerable Rows()
        {
            object source = DataSource;
            if (source is IListSource listSource)
            {
                source = listSource.GetList();
            }
            return source as IEnumerable ?? new object[0];
        }

        protected internal static object ReadMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
            {
                return row;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property != null ? property.GetValue(row) : null;
        }
    }

    public enum SearchMode { AutoFilter, AutoComplete, OnlyInPopup, AutoSearch }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public BestFitMode BestFitMode { get; set; }
        public bool ShowLines { get; set; } = true;
        public DefaultBoolean AllowNullInput { get; set; }
        public object HtmlImages { get; set; }
        /// <summary>
        /// Empty in this stub, so Columns keeps whatever it holds. The suite fills Columns with a
        /// column for each field of the DataSource.
        /// </summary>
        public void PopulateColumns() { }
    }

    public enum BestFitMode { None, BestFit, BestFitResizePopup }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; } = new DevExpress.XtraGrid.Views.Grid.GridView();
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool SelectAllItemVisible { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        /// <summary>Images the items' HTML text and owner drawing use.</summary>
        public object HtmlImages { get; set; }
    }

    public class RepositoryItemTokenEdit : RepositoryItemTextEdit
    {
        public event TokenEditTokenRemovingEventHandler TokenRemoving;
        public event TokenEditTokenAddedEventHandler TokenAdded;
        public event TokenEditTokenRemovedEventHandler TokenRemoved;
        public event EventHandler SelectedItemsChanged;
        public event EventHandler<TokenEditTokenClickEventArgs> TokenClick;
        public event EventHandler<TokenEditTokenMouseLeaveEventArgs> TokenMouseLeave;
        public event EventHandler<TokenEditCustomDrawTokenBackgroundEventArgs> CustomDrawTokenBackground;
        /// <summary>Raised when the token drop-down closes.</summary>
        public event DevExpress.XtraEditors.Controls.ClosedEventHandler Closed;
        protected internal virtual void RaiseTokenClick(TokenEditTokenClickEventArgs e) { TokenClick?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaiseClosed(DevExpress.XtraEditors.Controls.ClosedEventArgs e) { Closed?.Invoke(OwnerEdit ?? (object)this, e); }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public TokenEditGlyphLocation TokenGlyphLocation { get; set; }
        public TokenEditPopupFilterMode PopupFilterMode { get; set; }
        public TokenEditDropDownShowMode DropDownShowMode { get; set; }
        public bool ShowRemoveTokenButtons { get; set; }
        public DefaultBoolean ShowDropDownOnClick { get; set; }
        public DefaultBoolean ClearCheckStatesOnLostFocus { get; set; }
        protected internal virtual void RaiseTokenAdded(TokenEditTokenAddedEventArgs e) { TokenAdded?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaiseTokenRemoved(TokenEditTokenRemovedEventArgs e) { TokenRemoved?.Invoke(OwnerEdit ?? (object)this, e); }
        public TokenEditTokenCollection Tokens { get; } = new TokenEditTokenCollection();
        /// <summary>Own drop-down control shown instead of the token list.</summary>
        public DevExpress.XtraEditors.Popup.CustomTokenEditDropDownControlBase CustomDropDownControl { get; set; }
        /// <summary>Objects the tokens are taken from.</summary>
        public object DataSource { get; set; }
        public TokenEditMode EditMode { get; set; }
        public TokenEditCheckMode CheckMode { get; set; }
        public string EditValueSeparatorChar { get; set; } = ",";
        public bool ShowDropDown { get; set; } = true;
        public TokenEditValueType EditValueType { get; set; }
        public int MaxExpandLines { get; set; }
        public bool ShowTokenGlyph { get; set; } = true;
        protected internal virtual void RaiseTokenRemoving(TokenEditTokenRemovingEventArgs e) { TokenRemoving?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal virtual void RaiseSelectedItemsChanged(EventArgs e) { SelectedItemsChanged?.Invoke(OwnerEdit ?? (object)this, e); }
    }

    public enum TokenEditMode { Default, Manual, TokenList }

    public enum TokenEditGlyphLocation { Default, Left, Right }

    public enum TokenEditPopupFilterMode { Default, StartsWith, Contains }

    public enum TokenEditDropDownShowMode { Default, Regular, Outlook }

    public enum TokenEditCheckMode { Default, Manual, Auto }

    public enum TokenEditValueType { String, List }

    public class RepositoryItemBreadCrumbEdit : RepositoryItemPopupBase
    {
        public BreadCrumbNodeCollection Nodes { get; } = new BreadCrumbNodeCollection();
        public string PathSeparator { get; set; } = "\\";
    }

    public class RepositoryItemRichTextEdit : RepositoryItemMemoEdit
    {
        public DevExpress.XtraRichEdit.DocumentFormat DocumentFormat { get; set; }
        public int VerticalIndent { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase { }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
    }

}
