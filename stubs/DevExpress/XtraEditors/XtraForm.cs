// Stand-in for the DevExpress WinForms control suite (XtraEditors): a plain Windows Forms Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>When a form becomes visible; the stand-in shows it as Windows Forms does.</summary>
    public enum FormShowMode
    {
        Default,
        AfterInitialization
    }

    public class XtraForm : Form
    {
        /// <summary>The suite delays showing; the stand-in keeps the value only.</summary>
        protected virtual FormShowMode ShowMode { get { return FormShowMode.Default; } }

        public FormIconOptions IconOptions { get; } = new FormIconOptions();
    }
}
