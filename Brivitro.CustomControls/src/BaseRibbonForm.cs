/*
 * Ribbon form base class that opens centred over its parent and fixes the DevExpress show mode.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.CustomControls
{
    public class BaseRibbonForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public BaseRibbonForm()
        {
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Derived forms inherit this fixed value unless they override it.
        /// </summary>
        protected override FormShowMode ShowMode { get { return DevExpress.XtraEditors.FormShowMode.AfterInitialization; } }
    }
}
