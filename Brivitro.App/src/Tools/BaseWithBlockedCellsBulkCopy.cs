/*
 * Extends the bulk fill so that candidate cells are filtered twice. The first filter uses the
 * column's read-only and edit settings together with a per-value check. The second is an abstract
 * per-cell block test that each subclass supplies. If the user declines, the original selection is
 * restored and the key is swallowed. If the user confirms, the selection is also restored before
 * the values are written.
 */
using Brivitro.App.Forms.Tools;
using Brivitro.DataProcessing.Synchronize;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Tools
{
    public abstract class BaseWithBlockedCellsBulkCopy : BaseBulkCopy, IBulkCopy
    {
        public override void SetValueForSelectedColumns(GridView grid, string value, bool hasSingleValue, KeyEventArgs e)
        {
            if (hasSingleValue)
            {
                // The result is a deferred LINQ query, so each time it is enumerated, such as by
                // Count here, IsValueProper and IsCellBlocked are evaluated again.
                var selectedEditableCells = GetEditableCells(grid, value, hasSingleValue, out GridCell[] selectedCells)
                    .Where(x => !IsCellBlocked(x, grid));
                
                int selectedRowsWithChangedValues = selectedEditableCells.Count();

                if (selectedRowsWithChangedValues == 0) return;

                CellSelector.SelectEditableCells(
                    selectedCells,
                    selectedEditableCells,
                    grid);

                if (!ShowDialog(selectedRowsWithChangedValues, value))
                {
                    CellSelector.SelectCells(selectedCells, grid); // select boxes again as pressing escape unselects them
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    return;
                }

                // The full original selection is selected again before SetValues receives the
                // filtered cells.
                CellSelector.SelectCells(selectedCells, grid);
                SetValues(grid, value, selectedEditableCells, hasSingleValue);
            }
            else
            {
                grid.PasteFromClipboard();
            }

            e.SuppressKeyPress = true;
            e.Handled = true;
            IsPasting = false;
        }
        
        /// <summary>
        /// Returns the selected cells whose column is neither read-only nor barred from editing and
        /// for which IsValueProper accepts the value. For example, three selected cells with one in
        /// a read-only column give two candidates, while selectedCells receives all three.
        /// </summary>
        public IEnumerable<GridCell> GetEditableCells(GridView grid, string value, bool isDeleting, out GridCell[] selectedCells)
        {
            IEnumerable<GridCell> selectedEditableCells = Array.Empty<GridCell>();

            selectedCells = grid.GetSelectedCells();
            if (isDeleting)
            {
                selectedEditableCells = selectedCells
                    .Where(x => !x.Column.ReadOnly && x.Column.OptionsColumn.AllowEdit);
            }
            else
            {
                selectedEditableCells = selectedCells
                    .Where(x => !x.Column.ReadOnly && x.Column.OptionsColumn.AllowEdit);
            }

            selectedEditableCells = selectedEditableCells.Where(x => IsValueProper(value, x));

            return selectedEditableCells;
        }

        public abstract override bool IsCellBlocked(GridCell selectedCell, GridView grid);
    }
}
