/*
 * Applies a single typed value or a clipboard paste to the selected cells of a grid. A multi-value
 * input goes straight to the grid's own paste. A single value first narrows the selection to the
 * editable cells, then asks for confirmation. Clearing token-edit cells gets a dedicated unlinking
 * question, and anything else goes through the base ShowDialog. If the user declines, the original
 * selection comes back and the key is consumed. IsPasting is reset only when the edit actually
 * goes through.
 */
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.Classes;
using Brivitro.App.Enums;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker;

namespace Brivitro.App.Tools
{
    public class DefaultBulkCopy : BulkCopy, IBulkCopy
    {
        public void SetValueForSelectedColumns(GridView grid, string value, bool hasSingleValue, KeyEventArgs e)
        {
            if (!hasSingleValue)
            {
                grid.PasteFromClipboard();
            }
            else
            {
                // GetEditableCells returns the subset that can be changed and passes the full
                // original selection back through the out parameter, so it can be restored later.
                IEnumerable<GridCell> editableCells = GetEditableCells(grid, value, out GridCell[] selectedCells);
                int cellsCount = editableCells.Count();
                // Nothing is editable, so the method returns before marking the key handled and
                // the key keeps its normal processing.
                if (cellsCount == 0) return;
                // Shows the user exactly which cells will change before the confirmation is asked.
                CellSelector.SelectEditableCells(selectedCells, editableCells, grid);

                // Wymuszenie potwierdzenia przy usunięciu powiązań obiektów z terminami biznesowymi
                if (string.IsNullOrEmpty(value) && editableCells.All(x => x.Column.ColumnEdit is RepositoryItemObjectsTokenEdit))
                {
                    string unlikedElementName = "objects";
                    // The wording becomes "glossary terms" only when every cell is in that column.
                    // A mixed selection keeps "objects".
                    if (editableCells.All(x => x.Column.Name == "linkedTermsGridColumn"))
                    {
                        unlikedElementName = "glossary terms";
                    }

                    // The owner form can be null when the grid or its control is missing.
                    if (GeneralMessageBoxesHandling.Show(
                        "Are you sure you want to clear linked " + unlikedElementName + " for the selected elements?",
                        "Unlinking confirmation",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        owner: grid?.GridControl?.FindForm()).DialogResult != DialogResult.Yes)
                    {
                        // A declined clear restores the user's original selection rather than the
                        // narrowed one.
                        CellSelector.SelectCells(selectedCells, grid);
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                        return;
                    }
                }
                else if (!ShowDialog(cellsCount, value))
                {
                    CellSelector.SelectCells(selectedCells, grid);
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    return;
                }
                SetValues(grid, value, editableCells, hasSingleValue);
            }
            // Both the paste path and the completed set path consume the key so the grid does not
            // process it again.
            e.SuppressKeyPress = true;
            e.Handled = true;
            IsPasting = false;
        }
    }
}
