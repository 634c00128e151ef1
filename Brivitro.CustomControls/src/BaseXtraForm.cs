/*
 * XtraForm base class with the same two settings as the ribbon base: it opens centred on its
 * parent and has a fixed show mode.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.CustomControls
{
    public class BaseXtraForm : XtraForm
    {
        public BaseXtraForm()
        {
            StartPosition = FormStartPosition.CenterParent;
        }

        protected override FormShowMode ShowMode { get { return DevExpress.XtraEditors.FormShowMode.AfterInitialization; } }
    }
}
