using System.Drawing;
using System.Windows.Forms;
using Brivitro.Model.Data.DataProfiling;

namespace Brivitro.App.DataProfiling.DataProfilingUserControls
{
    /// <summary>
    /// The row distribution of a profiled column: how many rows are null, empty, distinct and
    /// repeated, with their share of all rows. Shown as a flyout over the columns grid.
    /// </summary>
    public class RowStatsUserControl : UserControl
    {
        private readonly TableLayoutPanel statsTableLayoutPanel;
        private bool flyoutInGrid;

        public RowStatsUserControl()
        {
            statsTableLayoutPanel = new TableLayoutPanel
            {
                Name = "statsTableLayoutPanel",
                Dock = DockStyle.Fill,
                ColumnCount = 3,
                AutoSize = true
            };
            Controls.Add(statsTableLayoutPanel);
        }

        /// <summary>
        /// True after SetParameters when the profile holds a row distribution to show.
        /// </summary>
        public bool ShowThisUserControl { get; private set; }

        /// <summary>
        /// Makes the rows fit the control's current size.
        /// </summary>
        public void ChangeSizeOfControl()
        {
            statsTableLayoutPanel.Size = ClientSize;
        }

        /// <summary>
        /// Keeps the figures off the left border, which a flyout does not pad by itself.
        /// </summary>
        public void DoLeftPaddingManually()
        {
            Padding = new Padding(8, Padding.Top, Padding.Right, Padding.Bottom);
        }

        public void SetParameters(ColumnProfiledDataObject profiledColumn, bool flyoutInGrid)
        {
            this.flyoutInGrid = flyoutInGrid;
            statsTableLayoutPanel.SuspendLayout();
            statsTableLayoutPanel.Controls.Clear();
            statsTableLayoutPanel.RowCount = 0;

            ShowThisUserControl = profiledColumn?.RowCount is > 0 && profiledColumn.DistributionProfileDataExists;
            if (ShowThisUserControl)
            {
                long rowCount = profiledColumn.RowCount.Value;
                AddRow("Rows", rowCount, rowCount);
                AddRow("Null", profiledColumn.ValuesNullRowCount, rowCount);
                AddRow("Empty", profiledColumn.ValuesEmptyRowCount, rowCount);
                AddRow("Distinct", profiledColumn.ValuesDistinctRowCount, rowCount);
                AddRow("Non-distinct", profiledColumn.ValuesNondistinctRowCount, rowCount);
                AddRow("Default", profiledColumn.ValuesDefaultRowCount, rowCount);
            }

            statsTableLayoutPanel.ResumeLayout(true);
        }

        private void AddRow(string caption, long? rows, long rowCount)
        {
            if (rows == null)
            {
                return;
            }

            int row = statsTableLayoutPanel.RowCount++;
            statsTableLayoutPanel.Controls.Add(NewLabel(caption, FontStyle.Bold), 0, row);
            statsTableLayoutPanel.Controls.Add(NewLabel(rows.Value.ToString("N0"), FontStyle.Regular), 1, row);
            statsTableLayoutPanel.Controls.Add(NewLabel(rowCount > 0 ? (100.0 * rows.Value / rowCount).ToString("0.#") + "%" : string.Empty, FontStyle.Regular), 2, row);
        }

        private Label NewLabel(string text, FontStyle style)
        {
            return new Label
            {
                Text = text,
                AutoSize = true,
                Font = new Font(Font, style),
                ForeColor = flyoutInGrid ? SystemColors.InfoText : SystemColors.ControlText
            };
        }
    }
}
