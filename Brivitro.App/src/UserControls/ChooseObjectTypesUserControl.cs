using System.Windows.Forms;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Panel on which the user picks the object types to export as extended properties or
    /// comments; the database supports receive it with the export request.
    /// </summary>
    public class ChooseObjectTypesUserControl : UserControl
    {
    }
}
