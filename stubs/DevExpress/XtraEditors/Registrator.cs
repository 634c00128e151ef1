// Stand-in for the DevExpress WinForms control suite (XtraEditors.Registrator): the table of editor types by name.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>
    /// EditorRegistrationInfo.Default starts with the fourteen editors registered in its
    /// constructor, each with no view info type and no painter. Lookups by name return the last
    /// entry added under that name, so a later registration shadows an earlier one.
    /// </summary>
    public enum EditImageIndexes { TextEdit, ButtonEdit, MemoEdit, CheckEdit, ComboBoxEdit, LookUpEdit, ImageComboBoxEdit }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null, null)
        {
        }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, image, null)
        {
        }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image, Type accessibleType)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
            Image = image;
            AccessibleType = accessibleType;
        }

        /// <summary>
        /// Here the image index is dropped and Image stays null, whereas DevExpress picks the
        /// editor's design-time image by this index.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, EditImageIndexes imageIndex, Type accessibleType)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, (Image)null, accessibleType)
        {
        }

        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public Image Image { get; }
        public Type AccessibleType { get; }
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        /// <summary>The editor registered under the name, or null.</summary>
        public EditorClassInfo this[string name] { get { return FindLast(i => i.Name == name); } }

        public bool Contains(string name) { return this[name] != null; }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

        private EditorRegistrationInfo()
        {
            Register("TextEdit", typeof(TextEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemTextEdit));
            Register("MemoEdit", typeof(MemoEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit));
            Register("ButtonEdit", typeof(ButtonEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit));
            Register("HyperLinkEdit", typeof(HyperLinkEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit));
            Register("ComboBoxEdit", typeof(ComboBoxEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemComboBox));
            Register("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox));
            Register("CheckedComboBoxEdit", typeof(CheckedComboBoxEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit));
            Register("LookUpEdit", typeof(LookUpEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit));
            Register("GridLookUpEdit", typeof(GridLookUpEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit));
            Register("PopupContainerEdit", typeof(PopupContainerEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit));
            Register("SpinEdit", typeof(SpinEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit));
            Register("TokenEdit", typeof(TokenEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemTokenEdit));
            Register("BreadCrumbEdit", typeof(BreadCrumbEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit));
            Register("DateEdit", typeof(DateEdit), typeof(DevExpress.XtraEditors.Repository.RepositoryItemDateEdit));
        }

        private void Register(string name, Type editorType, Type propertiesType)
        {
            Editors.Add(new EditorClassInfo(name, editorType, propertiesType, null, null, true));
        }

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }

    /// <summary>Names the static method that registers a custom editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }
}
