using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// The search state of an object panel (whether a search is shown and its words) and the
    /// painting of search hits in the panel's editors and grids.
    /// </summary>
    public class UserControlHelpers
    {
        /// <summary>Background of a search hit.</summary>
        private static readonly Color HighlightColor = Color.Yellow;

        private string[] lastSearchWords = Array.Empty<string>();

        public bool IsSearchActive { get; set; }

        public string[] GetLastSearchWords()
        {
            return lastSearchWords;
        }

        /// <summary>
        /// Removes the hit marks from the panel's editors; unless the search is kept, it ends.
        /// </summary>
        public void ClearHighlights(bool keepSearchActive, TabbedView tabbedView, System.Windows.Forms.Control schemaTextEdit, System.Windows.Forms.Control nameTextEdit, System.Windows.Forms.Control titleTextEdit,
            IEnumerable<object> fieldControls)
        {
            foreach (System.Windows.Forms.Control edit in new System.Windows.Forms.Control[] { schemaTextEdit, nameTextEdit, titleTextEdit }
                .Concat(fieldControls?.OfType<System.Windows.Forms.Control>() ?? Enumerable.Empty<System.Windows.Forms.Control>())
                .Where(x => x != null))
            {
                edit.BackColor = Color.Empty;
            }

            if (!keepSearchActive)
            {
                IsSearchActive = false;
                lastSearchWords = Array.Empty<string>();
            }
        }

        /// <summary>
        /// Marks a grid cell whose text holds one of the search words (only in grids that give an
        /// offset, i.e. take part in the search).
        /// </summary>
        public void HighlightRowCellStyle(int? offset, object sender, RowCellCustomDrawEventArgs e)
        {
            if (!IsSearchActive || offset == null || e?.DisplayText == null)
            {
                return;
            }

            if (lastSearchWords.Any(word => !string.IsNullOrEmpty(word) && e.DisplayText.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                e.Appearance.BackColor = HighlightColor;
            }
        }

        /// <summary>
        /// Marks the group row at the given handle (the one a search hit is in).
        /// </summary>
        public static void HighlightGroupRow(int rowHandle, GridView gridView, RowObjectCustomDrawEventArgs e)
        {
            if (gridView == null || e == null || rowHandle < 0 || e.RowHandle != rowHandle)
            {
                return;
            }

            e.Appearance.BackColor = HighlightColor;
        }
    }
}
