using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// Pastes or clears a value in all selected cells of a grid at once.
    /// </summary>
    public interface IBulkCopy
    {
        /// <summary>
        /// True while a paste is being written into the grid, so value handlers can tell a paste
        /// from a user edit.
        /// </summary>
        bool IsPasting { get; set; }

        void SetValueForSelectedColumns(GridView grid, string value, bool hasSingleValue, KeyEventArgs e);

        /// <summary>
        /// Marks a column whose pasted values the owning control handles itself.
        /// </summary>
        void DeclareColumnForCustomClipboard(GridColumn column);
    }
}
