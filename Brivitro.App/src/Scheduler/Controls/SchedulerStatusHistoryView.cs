/*
 * Shows one execution's status changes in a read-only grid. Each SetExecutionHistory call binds
 * the given list directly, replacing the previous rows.
 */
using Brivitro.App.Scheduler.Models;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// The status changes of one execution.
    /// </summary>
    public class SchedulerStatusHistoryView : UserControl, ISchedulerStatusHistoryView
    {
        private readonly GridControl historyGridControl;

        public SchedulerStatusHistoryView()
        {
            historyGridControl = new GridControl { Name = "historyGridControl", Dock = DockStyle.Fill };
            // The grid view is needed only for its setup here, so it is kept as a local rather
            // than a field.
            GridView historyGridView = new GridView(historyGridControl) { Name = "historyGridView" };
            historyGridView.OptionsBehavior.Editable = false;
            Controls.Add(historyGridControl);
        }

        public void SetExecutionHistory(List<ExecutionHistoryRow> executionHistoryRows)
        {
            // Null binds an empty list, which clears the grid instead of keeping the previous
            // execution's history.
            historyGridControl.DataSource = executionHistoryRows ?? new List<ExecutionHistoryRow>();
        }
    }
}
