/*
 * Defines a repository item for a custom image combo box editor and registers it with the
 * DevExpress editor registry under a fixed name. The registration ties together the editor, view
 * info, painter and accessibility types. The static constructor runs the registration before the
 * type is first used, so editors can be created by that name. Each editor the item creates gets
 * the item's current HyperlinkClicked subscribers attached.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    public class RepositoryItemHyperLinkedImageComboBoxEdit : RepositoryItemImageComboBox
    {
        public const string CUSTOM_EDIT_NAME = "HyperLinkedImageComboBoxEdit";

        [Browsable(true)]
        public event HyperlinkClickedHandler HyperlinkClicked;

        static RepositoryItemHyperLinkedImageComboBoxEdit()
        {
            RegisterHyperLinkedImageComboBoxEdit();
        }

        public RepositoryItemHyperLinkedImageComboBoxEdit()
        {
        }

        public override string EditorTypeName => CUSTOM_EDIT_NAME;

        public static void RegisterHyperLinkedImageComboBoxEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CUSTOM_EDIT_NAME, typeof(HyperLinkedImageComboBoxEdit),
                typeof(RepositoryItemHyperLinkedImageComboBoxEdit), typeof(HyperLinkedImageComboBoxEditViewInfo),
                new HyperLinkedImageComboBoxEditPainter(), true, null, typeof(DevExpress.Accessibility.ComboBoxEditAccessible)));
        }

        public override BaseEdit CreateEditor()
        {
            HyperLinkedImageComboBoxEdit comboEdit = base.CreateEditor() as HyperLinkedImageComboBoxEdit;
            // The event's delegate is read when the editor is created, so handlers added to the
            // item later do not reach editors that already exist.
            comboEdit.HyperlinkClicked += HyperlinkClicked;
            return comboEdit;
        }

        public override void Assign(RepositoryItem item)
        {
            // EndUpdate sits in finally so the begin and end calls stay paired even if base.Assign
            // throws.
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
}
