/*
 * A TextEdit bound to RepositoryItemCustomTextEdit, which the static constructor registers before
 * the first instance. It exposes that item through a typed Properties. The view-info and painter
 * classes add nothing beyond their base constructors.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using System.ComponentModel;

namespace Brivitro.App.UserControls
{
    [ToolboxItem(true)]
    public class CustomTextEdit : TextEdit
    {
        static CustomTextEdit()
        {
            RepositoryItemCustomTextEdit.RegisterCustomTextEdit();
        }

        public CustomTextEdit()
            : base()
        {

        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomTextEdit Properties
        {
            // The as-cast gives null if the base settings object has another type.
            get { return base.Properties as RepositoryItemCustomTextEdit; }
        }

        public override string EditorTypeName
        {
            get { return "CustomTextEdit"; }
        }
    }

    public class CustomTextEditViewInfo : TextEditViewInfo
    {
        public CustomTextEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item)
        {
        }
    }

    public class CustomTextEditPainter : TextEditPainter
    {
        public CustomTextEditPainter() : base()
        {
        }
    }
}
