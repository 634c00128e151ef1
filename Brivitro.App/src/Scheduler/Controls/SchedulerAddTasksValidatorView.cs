/*
 * Shows validation results in a read-only grid with a title column and one text column per task
 * type. An unbound column handler fills each cell from the row's selected tasks. It shows nothing,
 * "Validating...", the state's description or the joined error messages, depending on whether a
 * result exists and what it holds.
 */
using Brivitro.App.Scheduler.Enums;
using Brivitro.App.Scheduler.Models;
using Brivitro.Scheduler.Enums;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// Wizard step showing, per database and task, the result of validating the new task.
    /// </summary>
    public class SchedulerAddTasksValidatorView : UserControl, ISchedulerAddTasksValidatorView
    {
        private readonly GridControl validationGridControl;
        private readonly GridView validationGridView;
        private List<SchedulerAddTasksRow> rows = new List<SchedulerAddTasksRow>();

        public SchedulerAddTasksValidatorView()
        {
            validationGridControl = new GridControl { Name = "validationGridControl", Dock = DockStyle.Fill };
            validationGridView = new GridView(validationGridControl) { Name = "validationGridView" };
            // The grid is read-only, so the handler only ever serves reads.
            validationGridView.OptionsBehavior.Editable = false;
            validationGridView.OptionsBehavior.AutoPopulateColumns = false;
            validationGridView.CustomUnboundColumnData += ValidationGridView_CustomUnboundColumnData;
            Controls.Add(validationGridControl);
        }

        public void Setup(List<SchedulerAddTasksRow> dataSource, IList<JobType> tasksTypes)
        {
            // A null list becomes empty, and the same list is bound so RefreshRow can find rows by
            // index.
            rows = dataSource ?? new List<SchedulerAddTasksRow>();
            // The columns are rebuilt on every call. Task columns use the same "Task_" naming as
            // the chooser step.
            validationGridView.Columns.Clear();
            GridColumn titleColumn = validationGridView.Columns.AddVisible("Title", "Database");
            titleColumn.UnboundType = UnboundColumnType.String;
            foreach (JobType taskType in tasksTypes ?? new List<JobType>())
            {
                GridColumn taskColumn = validationGridView.Columns.AddVisible("Task_" + taskType, taskType.ToString());
                taskColumn.UnboundType = UnboundColumnType.String;
                // The Tag carries the task type, so the handler can tell task columns from the
                // title column.
                taskColumn.Tag = taskType;
            }

            validationGridControl.DataSource = rows;
        }

        public void RefreshView()
        {
            validationGridView.RefreshData();
        }

        public void RefreshRow(SchedulerAddTasksRow row)
        {
            int index = rows.IndexOf(row);
            if (index >= 0)
            {
                validationGridView.RefreshRow(validationGridView.GetRowHandle(index));
            }
        }

        private void ValidationGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Writes and non-row data are ignored.
            if (!e.IsGetData || e.Row is not SchedulerAddTasksRow row)
            {
                return;
            }

            if (e.Column.Tag is not JobType taskType)
            {
                e.Value = row.SchedulerDatabaseModel?.Title;
                return;
            }

            // When the row has no selected task of this column's type, the cell stays blank.
            SchedulerAddTasksValidatorTaskRow task = row.SelectedTasks.FirstOrDefault(x => x.Type == taskType);
            if (task == null)
            {
                e.Value = string.Empty;
            }
            else if (task.ValidationResult == null)
            {
                // When there is no result yet, the cell shows "Validating..." until the row's
                // validation completes, and after that it is blank.
                e.Value = row.ValidationCompleted ? string.Empty : "Validating...";
            }
            else if (task.ValidationResult.Data is ValidatorTaskState state)
            {
                e.Value = GetDescription(state);
            }
            else
            {
                e.Value = string.Join(" ", task.ValidationResult.Errors.Select(x => x.Message));
            }
        }

        private static string GetDescription(ValidatorTaskState state)
        {
            // A state without a Description attribute, or a name that matches no field, falls back
            // to the enum's name.
            return typeof(ValidatorTaskState).GetField(state.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? state.ToString();
        }
    }
}
