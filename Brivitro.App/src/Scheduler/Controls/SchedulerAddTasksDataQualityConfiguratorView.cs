/*
 * Shows the chosen rows in a grid for setting data quality task severities, and Setup binds the
 * list it is given.
 */
using Brivitro.App.Scheduler.Models;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// Wizard step in which the severities of the data quality tasks are set per database.
    /// </summary>
    public class SchedulerAddTasksDataQualityConfiguratorView : UserControl, ISchedulerAddTasksDataQualityConfiguratorView
    {
        private readonly GridControl databasesGridControl;

        public SchedulerAddTasksDataQualityConfiguratorView()
        {
            databasesGridControl = new GridControl { Name = "databasesGridControl", Dock = DockStyle.Fill };
            GridView databasesGridView = new GridView(databasesGridControl) { Name = "databasesGridView" };
            Controls.Add(databasesGridControl);
        }

        public void Setup(List<SchedulerAddTasksRow> dataSource)
        {
            // The grid binds the caller's list itself, so edits in the grid change those row
            // objects.
            databasesGridControl.DataSource = dataSource;
        }
    }
}
