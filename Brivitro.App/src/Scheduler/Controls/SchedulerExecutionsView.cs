/*
 * Shows task executions in a grid, with three checked-combo filters above it and a caller-supplied
 * execution view in the lower split panel. The control loads nothing itself. User filter edits and
 * the Open… methods raise RefreshExecutions with a fresh cancellation token, and rows appear only
 * when SetupDataSource is called. The settingFilters flag stops changes made by the code itself
 * from each triggering a refresh. Setup must run before the Open… methods, or the filters have no
 * items to narrow. Focus changes, double-clicks and popup menu choices are passed out as events
 * for the owner to handle.
 */
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;
using Brivitro.Model.Data.Documentations;
using Brivitro.Scheduler.Enums;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// List of the task executions, filtered by data source, state and task type, with the
    /// focused execution shown below. Double-click shows the execution's details; the popup menu
    /// runs it again or deletes it.
    /// </summary>
    public class SchedulerExecutionsView : UserControl, ISchedulerExecutionsView
    {
        private readonly CheckedComboBoxEdit databasesCheckedComboBoxEdit;
        private readonly CheckedComboBoxEdit statesCheckedComboBoxEdit;
        private readonly CheckedComboBoxEdit typesCheckedComboBoxEdit;
        private readonly GridControl executionsGridControl;
        private readonly GridView executionsGridView;
        private readonly SplitContainer splitContainer;
        private readonly BarManager barManager;
        private readonly PopupMenu executionPopupMenu;
        /// <summary>
        /// The list currently bound to the grid; FocusRow searches it and maps the list index to a
        /// grid row handle.
        /// </summary>
        private List<SchedulerExecutionRow> executions = new List<SchedulerExecutionRow>();
        /// <summary>
        /// Source for the latest refresh's token; each new refresh cancels the previous token, so
        /// an earlier load still running can see it has been superseded.
        /// </summary>
        private CancellationTokenSource refreshCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// True while the code itself rewrites filter items, so Filter_EditValueChanged ignores
        /// those changes.
        /// </summary>
        private bool settingFilters;

        public SchedulerExecutionsView()
        {
            databasesCheckedComboBoxEdit = new CheckedComboBoxEdit { Name = "databasesCheckedComboBoxEdit", Width = 250 };
            statesCheckedComboBoxEdit = new CheckedComboBoxEdit { Name = "statesCheckedComboBoxEdit", Width = 180 };
            typesCheckedComboBoxEdit = new CheckedComboBoxEdit { Name = "typesCheckedComboBoxEdit", Width = 180 };
            FlowLayoutPanel filtersPanel = new FlowLayoutPanel { Name = "filtersPanel", Dock = DockStyle.Top, Height = 30 };
            filtersPanel.Controls.Add(new LabelControl { Text = "Data sources:", AutoSize = true });
            filtersPanel.Controls.Add(databasesCheckedComboBoxEdit);
            filtersPanel.Controls.Add(new LabelControl { Text = "States:", AutoSize = true });
            filtersPanel.Controls.Add(statesCheckedComboBoxEdit);
            filtersPanel.Controls.Add(new LabelControl { Text = "Types:", AutoSize = true });
            filtersPanel.Controls.Add(typesCheckedComboBoxEdit);

            executionsGridControl = new GridControl { Name = "executionsGridControl", Dock = DockStyle.Fill };
            executionsGridView = new GridView(executionsGridControl) { Name = "executionsGridView" };
            executionsGridView.OptionsBehavior.Editable = false;
            // Multi-select lets SelectedExecutions return several rows for actions such as delete.
            executionsGridView.OptionsSelection.MultiSelect = true;
            // Turning off auto-population means only the columns added below are shown, in this
            // order, whatever other properties the row type has.
            executionsGridView.OptionsBehavior.AutoPopulateColumns = false;
            executionsGridView.Columns.AddVisible(nameof(SchedulerExecutionRow.ExecutionId), "Execution");
            executionsGridView.Columns.AddVisible(nameof(SchedulerExecutionRow.Type), "Type");
            executionsGridView.Columns.AddVisible(nameof(SchedulerExecutionRow.DatabaseTitle), "Data source");
            executionsGridView.Columns.AddVisible(nameof(SchedulerExecutionRow.CurrentState), "State");
            executionsGridView.Columns.AddVisible(nameof(SchedulerExecutionRow.CurrentStateFrom), "Since");
            executionsGridView.Columns.AddVisible(nameof(SchedulerExecutionRow.Duration), "Duration");
            executionsGridView.Columns.AddVisible(nameof(SchedulerExecutionRow.TriggerReason), "Trigger");
            executionsGridView.Columns.AddVisible(nameof(SchedulerExecutionRow.TaskId), "Task");
            executionsGridView.FocusedRowChanged += (sender, e) => FocusedRowChanged?.Invoke();
            executionsGridView.DoubleClick += (sender, e) => ShowFocusedExecutionDetails?.Invoke();

            // The popup menu needs a bar manager, hosted here on this control.
            barManager = new BarManager { Form = this };
            executionPopupMenu = new PopupMenu(barManager) { Name = "executionPopupMenu" };
            // Synchronous actions return a completed task so that every item fits AddMenuItem's
            // Func<Task> shape.
            AddMenuItem("Show details", () => { ShowFocusedExecutionDetails?.Invoke(); return Task.CompletedTask; });
            // Does nothing when no row is focused or the focused execution has no task id.
            AddMenuItem("Open task", () => { if (FocusedExecution?.TaskId != null) { OpenTask?.Invoke(FocusedExecution.TaskId); } return Task.CompletedTask; });
            // With no subscriber the null-conditional gives null, and ?? substitutes a completed
            // task so the click handler never awaits null.
            AddMenuItem("Run again", () => NewExecutionFromExisting?.Invoke() ?? Task.CompletedTask);
            AddMenuItem("Delete", () => DeleteExecutionEvent?.Invoke() ?? Task.CompletedTask);
            executionsGridControl.MouseUp += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    // e.Location is relative to the grid control and is converted to screen
                    // coordinates, which ShowPopup takes.
                    executionPopupMenu.ShowPopup(executionsGridControl.PointToScreen(e.Location));
                }
            };

            splitContainer = new SplitContainer { Name = "splitContainer", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            splitContainer.Panel1.Controls.Add(executionsGridControl);
            // The split container is added before the top-docked filters panel, so the filters
            // take the top strip and the split container fills the rest.
            Controls.Add(splitContainer);
            Controls.Add(filtersPanel);

            // Filter handlers are attached only after the layout is built; no item exists yet, so
            // construction raises no refresh.
            databasesCheckedComboBoxEdit.EditValueChanged += Filter_EditValueChanged;
            statesCheckedComboBoxEdit.EditValueChanged += Filter_EditValueChanged;
            typesCheckedComboBoxEdit.EditValueChanged += Filter_EditValueChanged;
        }

        public event Action<string> OpenTask;
        public event RefreshExecutionsHandler RefreshExecutions;
        public event Func<bool> ShowFocusedExecutionDetails;
        public event AsyncEventHandler DeleteExecutionEvent;
        public event Action FocusedRowChanged;
        public event AsyncEventHandler NewExecutionFromExisting;

        /// <summary>
        /// Null when no row is focused or the focused row is not a SchedulerExecutionRow.
        /// </summary>
        public SchedulerExecutionRow FocusedExecution => executionsGridView.GetFocusedRow() as SchedulerExecutionRow;

        /// <summary>
        /// Selected row handles are mapped back to rows; handles that give no execution row, such
        /// as group rows, drop out as null.
        /// </summary>
        public List<SchedulerExecutionRow> SelectedExecutions => executionsGridView.GetSelectedRows()
            .Select(x => executionsGridView.GetRow(x) as SchedulerExecutionRow)
            .Where(x => x != null)
            .ToList();

        /// <summary>
        /// Cast&lt;int&gt; requires every checked value to be a boxed int, as the DatabaseId values
        /// added in Setup are.
        /// </summary>
        public List<int> FilteredDatabasesIds => databasesCheckedComboBoxEdit.Properties.Items.GetCheckedValues().Cast<int>().ToList();

        public bool IsRefreshRequired { get; set; } = true;

        /// <summary>
        /// Values are the state strings added in Setup; FilteredTypes below holds JobType values in
        /// the same way.
        /// </summary>
        public List<object> FilteredStates => statesCheckedComboBoxEdit.Properties.Items.GetCheckedValues();

        public List<object> FilteredTypes => typesCheckedComboBoxEdit.Properties.Items.GetCheckedValues();

        /// <summary>
        /// True only when this control is visible, has a parent, and its form exists and is
        /// visible.
        /// </summary>
        public bool IsVisibleToUser => Visible && Parent != null && (FindForm()?.Visible ?? false);

        public void Activate()
        {
            FindForm()?.Activate();
            executionsGridControl.Focus();
        }

        /// <summary>
        /// The refresh is awaited before focusing, so the search runs over whatever rows
        /// SetupDataSource has bound by then. ExecutionId is compared as a string; with no match,
        /// focus stays where the grid put it.
        /// </summary>
        public async Task OpenExecutionByIdAsync(JobType taskType, int? databaseId, string executionId)
        {
            await ShowWithFiltersAsync(taskType, databaseId);
            FocusRow(x => x.ExecutionId.ToString() == executionId);
        }

        public async Task OpenExecutionsByDatabaseAsync(int databaseId)
        {
            // A null task type leaves every type checked, so all executions of the data source are
            // requested.
            await ShowWithFiltersAsync(null, databaseId);
        }

        public async Task OpenExecutionsByTaskAsync(JobType taskType, int? databaseId, string taskId)
        {
            await ShowWithFiltersAsync(taskType, databaseId);
            FocusRow(x => x.TaskId == taskId);
        }

        public void Setup(ISchedulerExecutionView schedulerExecutionView, IEnumerable<DocumentationForMenuObject> dataSources, IEnumerable<string> tasksStates, IEnumerable<JobType> jobTypes)
        {
            // The flag covers the whole rebuild, and finally clears it even if adding an item
            // throws; otherwise user filter edits would stop refreshing.
            settingFilters = true;
            try
            {
                databasesCheckedComboBoxEdit.Properties.Items.Clear();
                foreach (DocumentationForMenuObject dataSource in dataSources ?? Enumerable.Empty<DocumentationForMenuObject>())
                {
                    // Every item starts checked, so the initial filters let every data source,
                    // state and type through.
                    databasesCheckedComboBoxEdit.Properties.Items.Add(new CheckedListBoxItem(dataSource.DatabaseId, dataSource.Title, CheckState.Checked));
                }

                statesCheckedComboBoxEdit.Properties.Items.Clear();
                foreach (string state in tasksStates ?? Enumerable.Empty<string>())
                {
                    statesCheckedComboBoxEdit.Properties.Items.Add(new CheckedListBoxItem(state, state, CheckState.Checked));
                }

                typesCheckedComboBoxEdit.Properties.Items.Clear();
                foreach (JobType jobType in jobTypes ?? Enumerable.Empty<JobType>())
                {
                    // A JobType? with a value boxes as a plain JobType, so Equals against the
                    // taskType in ShowWithFiltersAsync matches it.
                    typesCheckedComboBoxEdit.Properties.Items.Add(new CheckedListBoxItem((JobType?)jobType, jobType.ToString(), CheckState.Checked));
                }
            }
            finally
            {
                settingFilters = false;
            }

            // The previous execution view is removed first; a view that is not a Control leaves
            // the lower panel empty.
            splitContainer.Panel2.Controls.Clear();
            if (schedulerExecutionView is Control executionControl)
            {
                executionControl.Dock = DockStyle.Fill;
                splitContainer.Panel2.Controls.Add(executionControl);
            }
        }

        public void SetupDataSource(List<SchedulerExecutionRow> filteredExecutions)
        {
            // Null becomes an empty list, which keeps FocusRow's search from failing on a null
            // list.
            executions = filteredExecutions ?? new List<SchedulerExecutionRow>();
            executionsGridControl.DataSource = executions;
        }

        /// <summary>
        /// Narrows the filters to the task type and data source (all of a filter when not given) and
        /// loads the executions again.
        /// </summary>
        private async Task ShowWithFiltersAsync(JobType? taskType, int? databaseId)
        {
            settingFilters = true;
            try
            {
                foreach (var item in databasesCheckedComboBoxEdit.Properties.Items)
                {
                    // With databaseId 5, only the item whose value is the boxed int 5 stays
                    // checked. If no item has that value, every data source ends up unchecked.
                    item.CheckState = databaseId == null || Equals(item.Value, databaseId.Value) ? CheckState.Checked : CheckState.Unchecked;
                }

                foreach (var item in typesCheckedComboBoxEdit.Properties.Items)
                {
                    item.CheckState = taskType == null || Equals(item.Value, taskType) ? CheckState.Checked : CheckState.Unchecked;
                }

                // States are always reset to all checked, so a state filter the user chose earlier
                // cannot hide the execution or task being opened.
                foreach (var item in statesCheckedComboBoxEdit.Properties.Items)
                {
                    item.CheckState = CheckState.Checked;
                }
            }
            finally
            {
                settingFilters = false;
            }

            // One refresh runs after all three filters are set, instead of one per changed item.
            // It passes forceRefresh true, where user filter edits pass false.
            await RaiseRefreshAsync(true);
        }

        private void FocusRow(Func<SchedulerExecutionRow, bool> predicate)
        {
            // Only the first match is used; -1 leaves focus unchanged.
            int index = executions.FindIndex(x => predicate(x));
            if (index >= 0)
            {
                // GetRowHandle turns the list index into the grid's row handle, which can differ
                // from the index when the grid is sorted or grouped.
                executionsGridView.FocusedRowHandle = executionsGridView.GetRowHandle(index);
            }
        }

        /// <summary>
        /// Async void, as an event handler must be; exceptions from the awaited refresh are not
        /// caught here.
        /// </summary>
        private async void Filter_EditValueChanged(object sender, EventArgs e)
        {
            if (!settingFilters)
            {
                await RaiseRefreshAsync(false);
            }
        }

        private Task RaiseRefreshAsync(bool forceRefresh)
        {
            // The previous token is cancelled before the new source replaces it, so at most one
            // refresh holds an uncancelled token.
            refreshCancellationTokenSource.Cancel();
            refreshCancellationTokenSource = new CancellationTokenSource();
            // With no subscriber, a completed task is returned so awaiting callers continue at
            // once.
            return RefreshExecutions?.Invoke(forceRefresh, refreshCancellationTokenSource.Token) ?? Task.CompletedTask;
        }

        private void AddMenuItem(string caption, Func<Task> action)
        {
            BarButtonItem item = new BarButtonItem { Caption = caption };
            // The async lambda makes the click handler fire-and-forget; the menu does not wait for
            // the action to finish.
            item.ItemClick += async (sender, e) => await action();
            barManager.Items.Add(item);
            executionPopupMenu.ItemLinks.Add(item);
        }
    }
}
