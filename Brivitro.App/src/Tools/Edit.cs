/*
 * Tracks edit state for one text control. Every assignment to IsEdited, even one that repeats the
 * current value, is passed on to CommonFunctionsPanels.SetLabelTitle with that control.
 */
using DevExpress.XtraEditors;
using Brivitro.App.Classes;

namespace Brivitro.App.Tools
{
    public class Edit : BasicEdit, IEdit
    {
        readonly TextEdit labelControl;
        private bool isEdited;

        public Edit(TextEdit labelControl)
        {
            this.labelControl = labelControl;
        }

        public override bool IsEdited
        {
            get { return isEdited; }
            set
            {
                isEdited = value;
                CommonFunctionsPanels.SetLabelTitle(isEdited, labelControl);
            }
        }
    }
}
