/*
 * Handles a bulk fill or paste over the selected cells of a DevExpress grid view. With a single
 * value, it keeps only the cells that are not blocked, narrows the selection to them, asks for
 * confirmation showing their count, and then writes the value. Otherwise it pastes from the
 * clipboard. Handled keys are marked so the key press is not passed on to the grid.
 */
using Brivitro.App.Forms.Tools;
using Brivitro.DataProcessing.Synchronize;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Tools
{
    public class BaseBulkCopy : BulkCopy, IBulkCopy
    {
        public virtual void SetValueForSelectedColumns(GridView grid, string value, bool hasSingleValue, KeyEventArgs e)
        {
            if (hasSingleValue)
            {
                GridCell[] selectedCells = grid.GetSelectedCells();
                var selectedCellsOfEditableColumn = selectedCells
                    .Where(x => !IsCellBlocked(x, grid));
                
                int numberOfSelectedRowsWithChangedValues = selectedCellsOfEditableColumn.Count();
                // When there are no editable cells the method returns at once and leaves the key
                // event unhandled.
                if (numberOfSelectedRowsWithChangedValues == 0) return;

                CellSelector.SelectEditableCells(
                    selectedCells,
                    selectedCellsOfEditableColumn,
                    grid);

                if (!ShowDialog(numberOfSelectedRowsWithChangedValues, value))
                {
                    CellSelector.SelectCells(selectedCells, grid); // select boxes again as pressing escape unselects them
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    return;
                }
                SetValues(grid, value, selectedCellsOfEditableColumn, hasSingleValue);
            }
            else
            {
                grid.PasteFromClipboard();
            }

            IsPasting = false;
            e.SuppressKeyPress = true;
            e.Handled = true;
        }

        /// <summary>
        /// Whether a cell is blocked depends on its row, cast to BaseRow, and on the column's field
        /// name.
        /// </summary>
        public virtual bool IsCellBlocked(GridCell selectedCell, GridView grid)
        {
            return ColumnsHelper.IsCellBlocked(grid.GetRow(selectedCell.RowHandle) as BaseRow, selectedCell.Column.FieldName);
        }

    }
}
