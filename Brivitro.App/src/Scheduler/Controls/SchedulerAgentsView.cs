/*
 * Shows scheduler agents in a read-only grid. Each SetupDataSource call binds a fresh list
 * snapshot of the given agents. IsRefreshRequired and AnyWarnings are plain flags that callers set
 * and read; nothing in this control changes them.
 */
using Brivitro.Scheduler.Models;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// List of the scheduler agents with their version, start, last activity and status.
    /// </summary>
    public class SchedulerAgentsView : UserControl, ISchedulerAgentsView
    {
        private readonly GridControl agentsGridControl;
        private readonly GridView agentsGridView;

        public SchedulerAgentsView()
        {
            agentsGridControl = new GridControl { Name = "agentsGridControl", Dock = DockStyle.Fill };
            agentsGridView = new GridView(agentsGridControl) { Name = "agentsGridView" };
            agentsGridView.OptionsBehavior.Editable = false;
            Controls.Add(agentsGridControl);
        }

        public bool IsRefreshRequired { get; set; } = true;

        public bool AnyWarnings { get; set; }

        public void SetupDataSource(IEnumerable<SchedulerAgent> agents)
        {
            // The sequence is copied into a list so the grid binds to a fixed snapshot. A null
            // argument gives an empty list, so the grid is emptied rather than left showing the
            // previous agents.
            agentsGridControl.DataSource = agents?.ToList() ?? new List<SchedulerAgent>();
        }
    }
}
