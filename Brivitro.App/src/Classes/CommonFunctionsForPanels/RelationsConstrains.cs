/*
 * Highlights changed rows in DevExpress relation-constraint grids. These helpers are meant to be
 * called from a row-cell style handler, and they tint a cell's background when its row object is
 * of the expected kind and its state is anything other than NoChange.
 */
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Classes.CommonFunctionsForPanels {
    public static class RelationsConstrains {
        /// <summary>
        /// A partly transparent light tint shared by both helpers.
        /// </summary>
        private static readonly Color colorOfModifiedRows = Color.FromArgb(150, 255, 255, 224);

        /// <summary>
        /// Rows that are not RelationContraintRow, or that are unchanged, keep their default
        /// appearance.
        /// </summary>
        public static void SetModifiedObjectRowColor(GridView gridView, RowCellStyleEventArgs e) {
            if (gridView.GetRow(e.RowHandle) is RelationContraintRow row
                && row.RowState != Model.Enums.ManagingRowsEnum.ManagingRows.NoChange) {
                e.Appearance.BackColor = colorOfModifiedRows;
            }
        }

        /// <summary>
        /// Same rule as above, applied to constraint column rows.
        /// </summary>
        public static void SetModifiedColumnRowColor(GridView gridView, RowCellStyleEventArgs e) {
            if (gridView.GetRow(e.RowHandle) is RelationConstraintColumnRow row
                && row.RowState != Model.Enums.ManagingRowsEnum.ManagingRows.NoChange) {
                e.Appearance.BackColor = colorOfModifiedRows;
            }
        }
    }
}
