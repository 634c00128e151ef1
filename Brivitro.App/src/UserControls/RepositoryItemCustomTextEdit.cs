using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Settings of <see cref="CustomTextEdit"/>: a plain text item registered under the name
    /// "CustomTextEdit" so grids and bars create a CustomTextEdit for it.
    /// </summary>
    [UserRepositoryItem("RegisterCustomTextEdit")]
    public class RepositoryItemCustomTextEdit : RepositoryItemTextEdit
    {
        public const string CustomEditName = "CustomTextEdit";

        static RepositoryItemCustomTextEdit()
        {
            RegisterCustomTextEdit();
        }

        /// <summary>
        /// Adds the editor to the registry once; later calls do nothing.
        /// </summary>
        public static void RegisterCustomTextEdit()
        {
            if (EditorRegistrationInfo.Default.Editors.Contains(CustomEditName))
            {
                return;
            }

            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(CustomTextEdit),
                typeof(RepositoryItemCustomTextEdit), typeof(CustomTextEditViewInfo), new CustomTextEditPainter(), true));
        }

        [Browsable(false)]
        public override string EditorTypeName
        {
            get { return CustomEditName; }
        }
    }
}
