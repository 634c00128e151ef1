/*
 * Selects or unselects a list of grid cells one at a time on a DevExpress GridView.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.Tools
{
    public static class CellSelector
    {
        public static void SelectCells(IEnumerable<GridCell> cells, GridView gridView)
        {
            foreach(var cell in cells)
            {
                gridView.SelectCell(cell);
            }
        }

        public static void UnselectCells(IEnumerable<GridCell> cells, GridView gridView)
        {
            foreach (var cell in cells)
            {
                gridView.UnselectCell(cell);
            }
        }

        /// <summary>
        /// Unselects first, then selects, so an editable cell that also appears in cells ends up
        /// selected. The reverse order would clear it.
        /// </summary>
        public static void SelectEditableCells(IEnumerable<GridCell> cells, IEnumerable<GridCell> editableCells, GridView gridView)
        {
            UnselectCells(cells, gridView);
            SelectCells(editableCells, gridView);
        }
    }
}
