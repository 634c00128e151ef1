// Stand-in for the DevExpress WinForms control suite (XtraBars.Ribbon): a form that can hold a ribbon.
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
    }
}
