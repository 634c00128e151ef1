/*
 * Registers a custom DevExpress breadcrumb editor, NavigationBreadCrumbEdit, with its repository
 * item, view info and painter, so the framework builds the navigation view info, popup form and
 * painters for it. Both classes run registration from their static constructors, so whichever is
 * touched first makes the editor known before use.
 */
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;

namespace Brivitro.App.OverriddenControls
{
    [UserRepositoryItem("RegisterNavigationBreadCrumbEdit")]
    public class RepositoryItemNavigationBreadCrumbEdit : RepositoryItemBreadCrumbEdit
    {
        public const string CUSTOM_EDIT_NAME = "NavigationBreadCrumbEdit";
        static RepositoryItemNavigationBreadCrumbEdit()
        {
            RegisterNavigationBreadCrumbEdit();
        }
        public RepositoryItemNavigationBreadCrumbEdit() { }

        /// <summary>
        /// Must equal the name registered in RegisterNavigationBreadCrumbEdit, since that name
        /// links the repository item to its editor entry.
        /// </summary>
        public override string EditorTypeName
        {
            get { return CUSTOM_EDIT_NAME; }
        }

        public static void RegisterNavigationBreadCrumbEdit()
        {
            // Binds the editor name to the edit control, repository item,
            // NavigationBreadCrumbEditViewInfo, the stock breadcrumb painter and combo box
            // accessibility.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("NavigationBreadCrumbEdit", typeof(NavigationBreadCrumbEdit), typeof(RepositoryItemNavigationBreadCrumbEdit),
                typeof(NavigationBreadCrumbEditViewInfo), new DevExpress.XtraEditors.Drawing.BreadCrumbEditPainter(), true, null, typeof(DevExpress.Accessibility.ComboBoxEditAccessible)));
        }

        /// <summary>
        /// Copies settings inside an update block, so change notifications are batched and
        /// EndUpdate runs even if copying throws.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    [ToolboxItem(true)]
    public class NavigationBreadCrumbEdit : DevExpress.XtraEditors.BreadCrumbEdit
    {
        static NavigationBreadCrumbEdit()
        {
            RepositoryItemNavigationBreadCrumbEdit.RegisterNavigationBreadCrumbEdit();
        }

        public NavigationBreadCrumbEdit() { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemNavigationBreadCrumbEdit Properties
        {
            // Null if the base properties are not of this repository item type.
            get { return base.Properties as RepositoryItemNavigationBreadCrumbEdit; }
        }

        public override string EditorTypeName
        {
            get { return "NavigationBreadCrumbEdit"; }
        }

        /// <summary>
        /// Opens dropdowns in the navigation popup form, which in turn uses the custom list box and
        /// its painter.
        /// </summary>
        protected override DevExpress.XtraEditors.Popup.BreadCrumbNodePopupForm CreateBreadCrumbNodePopupFormInstance()
        {
            return new NavigationBreadCrumbNodePopupForm(this);
        }
    }
}
