// Stand-in for the DevExpress WinForms control suite (XtraEditors): the icon settings of an XtraForm.
using System.Drawing;

namespace DevExpress.XtraEditors
{
    /// <summary>The suite draws the image as the form's icon; the stand-in keeps the image only.</summary>
    public class FormIconOptions
    {
        public Image Image { get; set; }
    }
}
