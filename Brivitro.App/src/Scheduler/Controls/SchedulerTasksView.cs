/*
 * A tree, built from a flat list of ISchedulerTaskTreeRow rows linked by Id and ParentId, drives
 * the task grid. Focusing a node binds that row's ScheduledTasks to the grid; a node that maps to
 * no row binds every task from all rows. SetupDataSource must run first, since treeRows backs node
 * lookups, GetTaskById and the grid. Focusing a task by id searches only the grid's current list,
 * so OpenTask and the FocusedTask setter switch to the root node to search all tasks. Menu actions
 * and grid events go out as events, and the unbound "Last execution" column gets its text through
 * GetLastExecutionDisplayName.
 */
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// Scheduled tasks: a tree of the data sources (with an "all tasks" root) on the left, the
    /// tasks of the focused tree node in a grid, and the focused task below. The popup menu adds,
    /// edits, runs and removes tasks, opens their executions and tests connections.
    /// </summary>
    public class SchedulerTasksView : UserControl, ISchedulerTasksView
    {
        /// <summary>
        /// Declared as an unbound column, so the grid asks CustomUnboundColumnData for its cell
        /// values.
        /// </summary>
        private const string LastExecutionColumnName = "LastExecutionDisplay";

        private readonly TreeList databasesTreeList;
        private readonly GridControl tasksGridControl;
        private readonly GridView tasksGridView;
        private readonly SplitContainer tasksSplitContainer;
        private readonly BarManager barManager;
        private readonly PopupMenu tasksPopupMenu;
        /// <summary>
        /// Rows bound to the tree; GetTreeRow maps tree nodes back to these rows by Id.
        /// </summary>
        private List<ISchedulerTaskTreeRow> treeRows = new List<ISchedulerTaskTreeRow>();
        /// <summary>
        /// Source for connection tests; starting a test cancels the previous one's source.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        public SchedulerTasksView()
        {
            // KeyFieldName and ParentFieldName let the tree build the hierarchy from the flat rows
            // by matching ParentId to Id.
            databasesTreeList = new TreeList { Name = "databasesTreeList", Dock = DockStyle.Left, Width = 280, KeyFieldName = nameof(ISchedulerTaskTreeRow.Id), ParentFieldName = nameof(ISchedulerTaskTreeRow.ParentId) };
            // Multi-select lets GetSelectedDatabases collect several data sources for "Add tasks".
            databasesTreeList.OptionsSelection.MultiSelect = true;
            databasesTreeList.FocusedNodeChanged += (sender, e) => ShowTasksOfFocusedNode();

            tasksGridControl = new GridControl { Name = "tasksGridControl", Dock = DockStyle.Fill };
            tasksGridView = new GridView(tasksGridControl) { Name = "tasksGridView" };
            tasksGridView.OptionsBehavior.Editable = false;
            tasksGridView.OptionsSelection.MultiSelect = true;
            tasksGridView.OptionsBehavior.AutoPopulateColumns = false;
            tasksGridView.Columns.AddVisible(nameof(SchedulerTaskRow.Type), "Type");
            tasksGridView.Columns.AddVisible(nameof(SchedulerTaskRow.DatabaseTitle), "Data source");
            tasksGridView.Columns.AddVisible(nameof(SchedulerTaskRow.Schedule), "Schedule");
            tasksGridView.Columns.AddVisible(nameof(SchedulerTaskRow.NextExecution), "Next execution");
            // UnboundType String makes the column's values come from the event rather than from a
            // property of the row.
            tasksGridView.Columns.AddVisible(LastExecutionColumnName, "Last execution").UnboundType = DevExpress.Data.UnboundColumnType.String;
            tasksGridView.CustomUnboundColumnData += TasksGridView_CustomUnboundColumnData;
            tasksGridView.FocusedRowChanged += (sender, e) => FocusedRowChanged?.Invoke();
            tasksGridView.DoubleClick += (sender, e) => ShowFocusedTaskDetailsRequested?.Invoke();

            barManager = new BarManager { Form = this };
            tasksPopupMenu = new PopupMenu(barManager) { Name = "tasksPopupMenu" };
            // The data sources selected in the tree at click time are passed to the handler.
            AddMenuItem("Add tasks", () => AddTasksEvent?.Invoke(GetSelectedDatabases()) ?? Task.CompletedTask);
            AddMenuItem("Edit task", () => EditFocusedTaskEvent?.Invoke() ?? Task.CompletedTask);
            AddMenuItem("Run now", () => TriggerFocusedTaskEvent?.Invoke() ?? Task.CompletedTask);
            AddMenuItem("Remove task", () => RemoveFocusedTaskEvent?.Invoke() ?? Task.CompletedTask);
            // Nothing happens when no task is focused; otherwise the handler gets the task's type,
            // data source and id.
            AddMenuItem("Show executions", () => FocusedTask == null
                ? Task.CompletedTask
                : OpenExecutionsByTask?.Invoke(FocusedTask.Type, FocusedTask.DatabaseId, FocusedTask.TaskId) ?? Task.CompletedTask);
            // FocusedTask?.LastExecutionId is also null when no task is focused, so this one check
            // covers both cases.
            AddMenuItem("Show last execution", () => FocusedTask?.LastExecutionId == null
                ? Task.CompletedTask
                : OpenExecutionById?.Invoke(FocusedTask.Type, FocusedTask.DatabaseId, FocusedTask.LastExecutionId) ?? Task.CompletedTask);
            AddMenuItem("Show executions of the data source", () => FocusedTask == null
                ? Task.CompletedTask
                : OpenExecutionsByDatabase?.Invoke(FocusedTask.DatabaseId) ?? Task.CompletedTask);
            // Both test items go through RaiseTest, so starting either one cancels the token of
            // the test started before it.
            AddMenuItem("Test connections", () => RaiseTest(TestAllSelectedRowsConnectionLocally));
            AddMenuItem("Test connections on agent", () => RaiseTest(TestAllSelectedRowsConnectionOnAgent));
            tasksGridControl.MouseUp += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    tasksPopupMenu.ShowPopup(tasksGridControl.PointToScreen(e.Location));
                }
            };

            tasksSplitContainer = new SplitContainer { Name = "tasksSplitContainer", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            tasksSplitContainer.Panel1.Controls.Add(tasksGridControl);
            Controls.Add(tasksSplitContainer);
            Controls.Add(databasesTreeList);
        }

        public event OpenExecutionByIdHandler OpenExecutionById;
        public event OpenExecutionsByTaskHandler OpenExecutionsByTask;
        public event OpenExecutionsByDatabaseHandler OpenExecutionsByDatabase;
        public event GetLastExecutionDisplayNameHandler GetLastExecutionDisplayName;
        public event AddTasksAsyncEventHandler AddTasksEvent;
        public event AsyncEventHandler RemoveFocusedTaskEvent;
        public event AsyncEventHandler EditFocusedTaskEvent;
        public event AsyncEventHandler TriggerFocusedTaskEvent;
        public event Action FocusedRowChanged;
        public event Func<bool> ShowFocusedTaskDetailsRequested;
        public event Func<CancellationTokenSource, Task> TestAllSelectedRowsConnectionLocally;
        public event Func<CancellationTokenSource, Task> TestAllSelectedRowsConnectionOnAgent;

        public SchedulerTaskRow FocusedTask
        {
            get { return tasksGridView.GetFocusedRow() as SchedulerTaskRow; }
            set
            {
                // Tries the grid's current list first. If the task isn't there, it switches to the
                // root node and tries again; if the task is still missing, the root stays focused.
                // A null value changes nothing.
                if (value != null && !FocusTaskInGrid(value.TaskId))
                {
                    FocusAllTasksNode();
                    FocusTaskInGrid(value.TaskId);
                }
            }
        }

        /// <summary>
        /// Selected row handles are mapped back to rows; handles that give no task row drop out.
        /// </summary>
        public List<SchedulerTaskRow> SelectedTasks => tasksGridView.GetSelectedRows()
            .Select(x => tasksGridView.GetRow(x) as SchedulerTaskRow)
            .Where(x => x != null)
            .ToList();

        public bool IsRefreshRequired { get; set; } = true;

        public bool IsVisibleToUser => Visible && Parent != null && (FindForm()?.Visible ?? false);

        public void Activate()
        {
            FindForm()?.Activate();
            tasksGridControl.Focus();
        }

        /// <summary>
        /// Shows all tasks and focuses the one with the id; false when there is none.
        /// </summary>
        public bool OpenTask(string taskId)
        {
            // Switching to the root first means the search covers every task, not only those of
            // the focused data source.
            FocusAllTasksNode();
            return FocusTaskInGrid(taskId);
        }

        public void SetupDataSource(ISchedulerTaskView schedulerTaskView, List<ISchedulerTaskTreeRow> dataSource)
        {
            // Null becomes an empty list, so GetTaskById and tree lookups run over no rows instead
            // of failing.
            treeRows = dataSource ?? new List<ISchedulerTaskTreeRow>();
            databasesTreeList.DataSource = treeRows;
            tasksSplitContainer.Panel2.Controls.Clear();
            if (schedulerTaskView is Control taskControl)
            {
                taskControl.Dock = DockStyle.Fill;
                tasksSplitContainer.Panel2.Controls.Add(taskControl);
            }

            // The grid is refilled at once for whichever node the tree has focused after binding.
            ShowTasksOfFocusedNode();
        }

        public SchedulerTaskRow GetTaskById(string taskId)
        {
            // Searches the rows' task lists rather than the grid, so it finds tasks hidden by the
            // current node. Returns the first match, or null.
            return treeRows.SelectMany(x => x.ScheduledTasks ?? new List<SchedulerTaskRow>()).FirstOrDefault(x => x.TaskId == taskId);
        }

        /// <summary>
        /// Focuses the root row, whose tasks are all the tasks.
        /// </summary>
        public void FocusAllTasksNode()
        {
            // Picks the first parentless node in the tree's node order. With no nodes, FocusedNode
            // becomes null and the grid falls back to all tasks.
            databasesTreeList.FocusedNode = databasesTreeList.GetNodeList().FirstOrDefault(x => x.ParentNode == null);
            // Called explicitly because setting FocusedNode to the node already focused may raise
            // no FocusedNodeChanged.
            ShowTasksOfFocusedNode();
        }

        /// <summary>
        /// Ids of the data sources of the selected tree rows that are data sources.
        /// </summary>
        public List<int> GetSelectedDatabases()
        {
            // Nodes that are not data-source rows, such as the root, drop out at OfType; Distinct
            // removes repeated ids.
            return databasesTreeList.Selection
                .Select(GetTreeRow)
                .OfType<DatabaseTasksTreeRow>()
                .Select(x => x.Id)
                .Distinct()
                .ToList();
        }

        private ISchedulerTaskTreeRow GetTreeRow(TreeListNode node)
        {
            // A null node gives a null key, which then matches only a row whose Id is null.
            object key = node?.GetValue(nameof(ISchedulerTaskTreeRow.Id));
            return treeRows.FirstOrDefault(x => Equals(x.Id, key));
        }

        private void ShowTasksOfFocusedNode()
        {
            ISchedulerTaskTreeRow row = GetTreeRow(databasesTreeList.FocusedNode);
            // With no matching row, every row's tasks are merged. Distinct uses SchedulerTaskRow's
            // equality, so the same task under several rows shows only once.
            tasksGridControl.DataSource = row == null
                ? treeRows.SelectMany(x => x.ScheduledTasks ?? new List<SchedulerTaskRow>()).Distinct().ToList()
                : row.ScheduledTasks ?? new List<SchedulerTaskRow>();
        }

        private bool FocusTaskInGrid(string taskId)
        {
            // Only a List<SchedulerTaskRow> data source is searched; anything else returns false.
            List<SchedulerTaskRow> tasks = tasksGridControl.DataSource as List<SchedulerTaskRow>;
            int index = tasks?.FindIndex(x => x.TaskId == taskId) ?? -1;
            if (index < 0)
            {
                return false;
            }

            // The list index is turned into the grid's row handle, which differs from the index
            // when the grid is sorted or grouped.
            tasksGridView.FocusedRowHandle = tasksGridView.GetRowHandle(index);
            return true;
        }

        private void TasksGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only reads are handled; IsGetData is false when the grid hands a value back, and
            // this code ignores that case.
            if (e.IsGetData && e.Row is SchedulerTaskRow task)
            {
                // The handler's text wins. With no subscriber or a null result, the local short
                // date and time of LastExecution is shown instead, and the cell stays empty when
                // that is null too.
                e.Value = GetLastExecutionDisplayName?.Invoke(task.LastExecutionState, task.LastExecution)
                    ?? task.LastExecution?.ToLocalTime().ToString("g");
            }
        }

        private Task RaiseTest(Func<CancellationTokenSource, Task> handler)
        {
            // The handler receives the source itself rather than only its token, so it can cancel
            // the test too.
            cancellationTokenSource.Cancel();
            cancellationTokenSource = new CancellationTokenSource();
            return handler?.Invoke(cancellationTokenSource) ?? Task.CompletedTask;
        }

        private void AddMenuItem(string caption, Func<Task> action)
        {
            BarButtonItem item = new BarButtonItem { Caption = caption };
            // The async lambda makes each click fire-and-forget; the popup closes without waiting
            // for the action.
            item.ItemClick += async (sender, e) => await action();
            barManager.Items.Add(item);
            tasksPopupMenu.ItemLinks.Add(item);
        }
    }
}
