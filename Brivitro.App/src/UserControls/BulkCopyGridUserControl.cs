using Brivitro.App.Tools;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Grid view in which Ctrl+V writes the clipboard value into all selected cells and Delete
    /// clears them, through its <see cref="Copy"/>.
    /// </summary>
    public class BulkCopyGridUserControl : GridView
    {
        private readonly Dictionary<GridColumn, string> filterMappings = new Dictionary<GridColumn, string>();

        public BulkCopyGridUserControl()
        {
            KeyDown += BulkCopyGridUserControl_KeyDown;
            RowStyle += BulkCopyGridUserControl_RowStyle;
        }

        public BulkCopyGridUserControl(GridControl grid)
            : this()
        {
            grid.MainView = this;
        }

        /// <summary>
        /// The bulk copy that writes pasted values; summary and panel controls replace it with
        /// their own.
        /// </summary>
        public IBulkCopy Copy { get; set; } = new DefaultBulkCopy();

        /// <summary>
        /// When true, the focused row is drawn with the selection colour.
        /// </summary>
        public bool RowHighlightingIsEnabled { get; set; }

        public bool IsFilterRow(int rowHandle)
        {
            return rowHandle == GridControl.AutoFilterRowHandle;
        }

        /// <summary>
        /// Makes the auto filter of the column filter by another field of the rows.
        /// </summary>
        public void AddColumnToFilterMapping(GridColumn column, string fieldName)
        {
            filterMappings[column] = fieldName;
        }

        /// <summary>
        /// The field the column's filter works on: the mapped one or the column's own.
        /// </summary>
        public string GetFilterFieldName(GridColumn column)
        {
            return column != null && filterMappings.TryGetValue(column, out string fieldName) ? fieldName : column?.FieldName;
        }

        private void BulkCopyGridUserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (Copy == null || IsEditing)
            {
                return;
            }

            if (e.Control && e.KeyCode == Keys.V)
            {
                string text = Clipboard.GetText() ?? string.Empty;
                if (text.EndsWith(Environment.NewLine))
                {
                    text = text.Substring(0, text.Length - Environment.NewLine.Length);
                }

                bool hasSingleValue = !text.Contains('\t') && !text.Contains('\n');
                Copy.IsPasting = true;
                try
                {
                    Copy.SetValueForSelectedColumns(this, text, hasSingleValue, e);
                }
                finally
                {
                    Copy.IsPasting = false;
                }
            }
            else if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                Copy.IsPasting = true;
                try
                {
                    Copy.SetValueForSelectedColumns(this, string.Empty, true, e);
                }
                finally
                {
                    Copy.IsPasting = false;
                }
            }
        }

        private void BulkCopyGridUserControl_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (RowHighlightingIsEnabled && e.RowHandle == FocusedRowHandle && !IsFilterRow(e.RowHandle))
            {
                e.Appearance.BackColor = SystemColors.Highlight;
                e.Appearance.ForeColor = SystemColors.HighlightText;
            }
        }
    }
}
