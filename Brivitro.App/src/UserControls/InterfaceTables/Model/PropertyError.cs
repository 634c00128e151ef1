/*
 * Holds the accumulated error text and severity recorded for one named property of a row.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System.Text;

namespace Brivitro.App.UserControls.InterfaceTables.Model
{
    public class PropertyError
    {
        public string PropertyName { get; set; }
        public ErrorType ErrorType { get; set; }
        public StringBuilder ErrorText { get; } = new StringBuilder();
    }
}
