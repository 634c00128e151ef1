using Brivitro.App.Tools.MessageBoxes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// Common part of the bulk copies: which cells take a value, the confirmation and the
    /// writing of the value into the cells.
    /// </summary>
    public class BulkCopy
    {
        private readonly HashSet<GridColumn> customClipboardColumns = new HashSet<GridColumn>();

        public bool IsPasting { get; set; }

        public void DeclareColumnForCustomClipboard(GridColumn column)
        {
            if (column != null)
            {
                customClipboardColumns.Add(column);
            }
        }

        public bool IsColumnForCustomClipboard(GridColumn column)
        {
            return column != null && customClipboardColumns.Contains(column);
        }

        /// <summary>
        /// Selected cells whose column is writable and accepts the value; selectedCells receives
        /// the whole selection.
        /// </summary>
        public IEnumerable<GridCell> GetEditableCells(GridView grid, string value, out GridCell[] selectedCells)
        {
            selectedCells = grid.GetSelectedCells();
            return selectedCells
                .Where(x => !x.Column.ReadOnly && x.Column.OptionsColumn.AllowEdit)
                .Where(x => IsValueProper(value, x))
                .ToList();
        }

        /// <summary>
        /// Whether the value may be written into the cell; every value may by default.
        /// </summary>
        public virtual bool IsValueProper(string value, GridCell cell)
        {
            return true;
        }

        /// <summary>
        /// Asks the user to confirm writing the value into the given number of cells.
        /// </summary>
        public virtual bool ShowDialog(int cellsCount, string value)
        {
            string action = string.IsNullOrEmpty(value) ? "clear" : "change";
            return GeneralMessageBoxesHandling.Show(
                $"Are you sure you want to {action} the value of {cellsCount} selected cell(s)?",
                "Bulk change confirmation",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question).DialogResult == DialogResult.Yes;
        }

        /// <summary>
        /// Writes the value into every given cell while IsPasting is set.
        /// </summary>
        public virtual void SetValues(GridView grid, string value, IEnumerable<GridCell> cells, bool hasSingleValue)
        {
            IsPasting = true;
            try
            {
                foreach (GridCell cell in cells.ToList())
                {
                    grid.SetRowCellValue(cell.RowHandle, cell.Column, string.IsNullOrEmpty(value) ? null : value);
                }
            }
            finally
            {
                IsPasting = false;
            }
        }
    }
}
