/*
 * Shows the databases in a grid that has one check box column per allowed task type. The grid
 * binds directly to the row list, and an unbound column handler reads each check box from the
 * row's task set and writes it back. Setup must run first to build the columns.
 * GetNumberOfCheckedRows commits the open cell edit before counting, and SelectDatabases adds
 * tasks in code and then refreshes the grid.
 */
using Brivitro.App.Scheduler.Models;
using Brivitro.Scheduler.Enums;
using Brivitro.Shared.Tools.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// Wizard step listing the databases with a check box for each task type they can get.
    /// </summary>
    public class SchedulerAddTasksChooserView : UserControl, ISchedulerAddTasksChooserView
    {
        /// <summary>
        /// Each task column's field name is this prefix plus the task type's name, which keeps the
        /// names distinct per type.
        /// </summary>
        private const string TaskColumnPrefix = "Task_";

        private readonly GridControl databasesGridControl;
        private readonly GridView databasesGridView;
        private readonly LabelControl errorLabelControl;
        /// <summary>
        /// This is the same list the grid is bound to, so check box edits land in these row
        /// objects.
        /// </summary>
        private List<SchedulerAddTasksRow> rows = new List<SchedulerAddTasksRow>();
        private List<JobType> taskTypes = new List<JobType>();

        public SchedulerAddTasksChooserView()
        {
            databasesGridControl = new GridControl { Name = "databasesGridControl", Dock = DockStyle.Fill };
            databasesGridView = new GridView(databasesGridControl) { Name = "databasesGridView" };
            databasesGridView.OptionsView.ShowGroupPanel = false;
            // The handler supplies the title text and the check box values, because these columns
            // are unbound.
            databasesGridView.CustomUnboundColumnData += DatabasesGridView_CustomUnboundColumnData;
            errorLabelControl = new LabelControl { Name = "failInfoUserControl", Dock = DockStyle.Bottom, Visible = false };
            Controls.Add(databasesGridControl);
            Controls.Add(errorLabelControl);
        }

        public int GetNumberOfCheckedRows()
        {
            // Committing the active cell first makes a check box that was just clicked count.
            databasesGridView.CloseEditor();
            return rows.Count(x => x.IsSelected);
        }

        public void Setup(IEnumerable<SchedulerAddTasksRow> databases, IEnumerable<JobType> allowedDatabaseTaskTypes)
        {
            // Null inputs become empty lists, which gives a grid with no rows or only the title
            // column.
            rows = databases?.ToList() ?? new List<SchedulerAddTasksRow>();
            taskTypes = allowedDatabaseTaskTypes?.ToList() ?? new List<JobType>();

            // The columns are rebuilt on every call, so a later Setup replaces the task columns of
            // an earlier one.
            databasesGridView.Columns.Clear();
            GridColumn titleColumn = databasesGridView.Columns.AddVisible("Title", "Database");
            titleColumn.OptionsColumn.AllowEdit = false;
            titleColumn.UnboundType = UnboundColumnType.String;
            foreach (JobType taskType in taskTypes)
            {
                GridColumn taskColumn = databasesGridView.Columns.AddVisible(TaskColumnPrefix + taskType, taskType.ToString());
                taskColumn.UnboundType = UnboundColumnType.Boolean;
                // The Tag holds the task type, and the handler uses it to tell task columns from
                // the title column.
                taskColumn.Tag = taskType;
            }

            // With automatic columns off, binding the data source adds no columns beyond those
            // built above.
            databasesGridView.OptionsBehavior.AutoPopulateColumns = false;
            databasesGridControl.DataSource = rows;
        }

        public void SetError(string controlName, string message, ErrorLevel errorLevel)
        {
            errorLabelControl.Text = message;
            errorLabelControl.Visible = !string.IsNullOrEmpty(message);
        }

        public void ClearErrors()
        {
            errorLabelControl.Text = string.Empty;
            errorLabelControl.Visible = false;
        }

        /// <summary>
        /// Checks every offered task of the databases with the given ids.
        /// </summary>
        public void SelectDatabases(IList<int> databaseIds)
        {
            // A null id list makes the comparison null != true, so no row is chosen and nothing
            // changes.
            foreach (SchedulerAddTasksRow row in rows.Where(x => databaseIds?.Contains(x.SchedulerDatabaseModel.Id) == true))
            {
                // Only missing tasks are added, so a task is never added twice.
                foreach (JobType taskType in taskTypes.Where(x => !row.ContainsTask(x)))
                {
                    row.AddTask(taskType);
                }
            }

            databasesGridView.RefreshData();
        }

        private void DatabasesGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Data for anything other than a row is ignored.
            if (e.Row is not SchedulerAddTasksRow row)
            {
                return;
            }

            // A column without a task type tag is the title column, and writes to it are ignored.
            if (e.Column.Tag is not JobType taskType)
            {
                if (e.IsGetData)
                {
                    e.Value = row.SchedulerDatabaseModel?.Title;
                }

                return;
            }

            if (e.IsGetData)
            {
                e.Value = row.ContainsTask(taskType);
            }
            else if (e.Value is bool isChecked && isChecked != row.ContainsTask(taskType))
            {
                if (isChecked)
                {
                    row.AddTask(taskType);
                }
                else
                {
                    row.RemoveTask(taskType);
                }
            }
        }
    }
}
