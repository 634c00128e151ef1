// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils.Layout): the table panel over Windows Forms' TableLayoutPanel.
using System.Windows.Forms;

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle { Absolute, Relative, AutoSize }

    public class TablePanel : TableLayoutPanel
    {
        public bool UseSkinIndents { get; set; }
        public bool ShowGrid { get; set; }
    }
}
