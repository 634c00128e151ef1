/*
 * Presents the scheduler task list. It loads data sources and scheduled tasks, groups them into a
 * tree with an all-tasks folder followed by one node per data source, and hands that tree and the
 * task detail view to the list view. User actions from the view come back here: deleting or
 * triggering tasks after a confirmation prompt, and testing the connections of the selected tasks
 * either locally or through the agent. Several public events are never raised by this class but
 * are forwarded straight to the view, so subscribers attach to the view itself. Refreshes are
 * deferred while the view is hidden and carried out once it is visible.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using AutoMapper.QueryableExtensions;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.CustomControls;
using Brivitro.CustomMessageBox;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using Humanizer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.Resources;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Scheduler.Presenters
{
    public sealed class SchedulerTasksPresenter : BasePresenter<ISchedulerTasksView>, ISchedulerTasksPresenter
    {
        /// <summary>
        /// Detail presenter whose view is passed to the list view along with the tree rows; it is
        /// obtained once from the presenter provider in the constructor.
        /// </summary>
        private readonly ISchedulerTaskPresenter schedulerTaskPresenter;
        private readonly IUnitOfWork unitOfWork;
        private readonly IGeneralMessageBoxesService generalMessageBoxesService;
        private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;
        private readonly ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator;
        private readonly IMapper mapper;
        private readonly ISchedulerConnectionTester schedulerConnectionTester;
        private readonly IDatabaseRowFromCommandLineFileParser databaseRowFromCommandLineFileParser;
        /// <summary>
        /// Raised from FocusedRowChanged with true when a task row is focused and false when none
        /// is.
        /// </summary>
        public event FocusedTaskChangedEventDelegate FocusedTaskChanged;
        /// <summary>
        /// Add and remove pass the handler on to the view's event, so this presenter keeps no
        /// subscriber list of its own; the same holds for the forwarding events below.
        /// </summary>
        public event OpenExecutionByIdHandler OpenExecutionById
        {
            add => View.OpenExecutionById += value;
            remove => View.OpenExecutionById -= value;
        }
        public event OpenExecutionsByTaskHandler OpenExecutionsByTask
        {
            add => View.OpenExecutionsByTask += value;
            remove => View.OpenExecutionsByTask -= value;
        }

        public event OpenExecutionsByDatabaseHandler OpenExecutionsByDatabase
        {
            add => View.OpenExecutionsByDatabase += value;
            remove => View.OpenExecutionsByDatabase -= value;
        }

        public event AddTasksAsyncEventHandler AddTasksEvent
        {
            add => View.AddTasksEvent += value;
            remove => View.AddTasksEvent -= value;
        }
        public event AsyncEventHandler RemoveFocusedTaskEvent
        {
            add => View.RemoveFocusedTaskEvent += value;
            remove => View.RemoveFocusedTaskEvent -= value;
        }

        public event AsyncEventHandler EditFocusedTaskEvent
        {
            add => View.EditFocusedTaskEvent += value;
            remove => View.EditFocusedTaskEvent -= value;
        }

        public event AsyncEventHandler TriggerFocusedTaskEvent
        {
            add => View.TriggerFocusedTaskEvent += value;
            remove => View.TriggerFocusedTaskEvent -= value;
        }

        public SchedulerTasksPresenter(ISchedulerTasksView schedulerTasksView, IPresenterProvider presenterProvider,
            IUnitOfWork unitOfWork,
            IGeneralMessageBoxesService generalMessageBoxesService,
            ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider,
            ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator,
            ISchedulerConnectionTester schedulerConnectionTester,
            IMapper mapper,
            IDatabaseRowFromCommandLineFileParser databaseRowFromCommandLineFileParser) 
        {
            schedulerTaskPresenter = presenterProvider.GetPresenter<ISchedulerTaskPresenter, ISchedulerTaskView>().Value;
            this.unitOfWork = unitOfWork;
            this.generalMessageBoxesService = generalMessageBoxesService;
            this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;
            this.schedulerDatabaseTaskValidator = schedulerDatabaseTaskValidator;
            this.mapper = mapper;
            this.schedulerConnectionTester = schedulerConnectionTester;
            this.databaseRowFromCommandLineFileParser = databaseRowFromCommandLineFileParser;
            BindView(schedulerTasksView);
        }

        protected override void BindEvents()
        {
            // Wires only the view requests that need this presenter's data or services; the
            // forwarded events above are not wired here.
            View.GetLastExecutionDisplayName += GetLastExecutionDisplayName;
            View.FocusedRowChanged += FocusedRowChanged;
            View.ShowFocusedTaskDetailsRequested += ShowFocusedTaskDetailsRequested;
            View.TestAllSelectedRowsConnectionLocally += TestAllSelectedRowsConnectionLocallyAsync;
            View.TestAllSelectedRowsConnectionOnAgent += TestAllSelectedRowsConnectionOnAgentAsync;

        }

        /// <summary>
        /// Returns false without asking the detail presenter when no task is focused; otherwise it
        /// returns whatever the detail presenter reports.
        /// </summary>
        private bool ShowFocusedTaskDetailsRequested()
        {
            var focusedTask = View.FocusedTask;
            if (focusedTask == null) 
                return false;

            return schedulerTaskPresenter.ShowFocusedTaskDetails(focusedTask);
        }

        private void FocusedRowChanged()
        {
            FocusedTaskChanged?.Invoke(View.FocusedTask != null);
        }

        /// <summary>
        /// Returns an empty string when lastExecution is null. With a state, the result has the
        /// shape &lt;color=R, G, B&gt;&lt;u&gt;{humanized time} ({state})&lt;/u&gt;&lt;/color&gt;,
        /// where the RGB triple comes from the state's foreground color.
        /// </summary>
        private string GetLastExecutionDisplayName(string lastExecutionState, DateTime? lastExecution)
        {
            StringBuilder builder = new StringBuilder();

            if (lastExecution.HasValue)
            {
                builder.Append("<u>");
                builder.Append(lastExecution.Value.Humanize());
                if (!string.IsNullOrEmpty(lastExecutionState))
                {
                    builder.Append($" ({lastExecutionState})");
                    builder.Append("</u>");
                    var stateColor = SchedulerExecutionStates.GetForegroundStateColor(lastExecutionState);
                    var color = $"{stateColor.R}, {stateColor.G}, {stateColor.B}";
                    // Inserting at index 0 wraps the underlined text already in the builder, which
                    // keeps the color tag outermost.
                    builder.Insert(0, $"<color={color}>");
                    builder.Append("</color>");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// forceRefresh makes the reload happen even when nothing is pending; otherwise the reload
        /// runs only if a deferred request was recorded.
        /// </summary>
        public void RefreshTasks(bool forceRefresh)
        {
            if (!View.IsVisibleToUser)
            {
                // While the view is hidden nothing is loaded. The flag is OR-ed so that an earlier
                // forced request is not lost to a later unforced one, and the reload then runs on
                // the next call made while the view is visible.
                View.IsRefreshRequired = View.IsRefreshRequired || forceRefresh;
                return;
            }

            // When the view is visible, the call is not forced and nothing is pending, the current
            // tree stays as it is.
            if (!forceRefresh && !View.IsRefreshRequired)
                return;

            // The query excludes data sources of the ConnectionByFile type but keeps those with a
            // null or empty type, passes the current license id to the projection and orders by
            // title. After AsEnumerable the rest runs in memory: manual data sources are dropped,
            // and a data source is kept only if the validator allows at least one of the
            // TaskTypes.AllowedDatabaseTypes task types on it.
            var allDatabases = unitOfWork.Database
                .Query().Where(database =>
                        string.IsNullOrEmpty(database.Type) ||
                        database.Type != SharedObjectTypeEnum.ObjectType.ConnectionByFile.TypeToString())
                .ProjectTo<SchedulerDatabaseModel>(mapper.ConfigurationProvider, new { licenseId = StaticData.CurrentLicenseId })
                .OrderBy(database => database.Title)
                .AsEnumerable()
                .Where(database => !SharedDatabaseTypeEnum.IsManualDatabase(database.DatabaseType) 
                                           && TaskTypes.AllowedDatabaseTypes.Any(type => 
                                               schedulerDatabaseTaskValidator.IsDatabaseAllowedToPerformTask(database, type)))
                .ToList();

            // Each task is paired with its data source through the DatabaseId of its
            // IDatabaseTaskParams. When the params are of another type, or the data source was
            // filtered out above, the row gets null for its database.
            var allTasks = schedulerHangfireRepositoryProvider
                .GetRepository()
                .GetTasks()
                .Select(task => new SchedulerTaskRow(task,
                    allDatabases.FirstOrDefault(d => d.Id == (task.Params as IDatabaseTaskParams)?.DatabaseId)))
                .ToList();

            // Every remaining data source gets one tree node holding the tasks whose DatabaseId
            // matches; a data source with no tasks still gets a node.
            IEnumerable<DatabaseTasksTreeRow> databases = allDatabases.Select(x => new DatabaseTasksTreeRow(
                x.Id, x.Title, x.Host, x.User, x.DatabaseType.Value.TypeToString(),
                x.DatabaseClass.ClassToString(),
                allTasks.Where(t => t.DatabaseId == x.Id).ToList()));

            // Bind Tree
            var treeRows = new List<ISchedulerTaskTreeRow>
            {
                new AllTasksFolderRow(allTasks)
            };
            // The all-tasks folder comes first and the data source nodes follow in title order, so
            // two data sources give a three-row list.
            treeRows.AddRange(databases);

            View.SetupDataSource(schedulerTaskPresenter.GetView(), treeRows);

            // Details are hidden after rebinding, and the pending flag is cleared only once the
            // reload has finished.
            schedulerTaskPresenter.HideDetails();
            View.IsRefreshRequired = false;
        }


        public SchedulerTaskRow GetFocusedTask()
        {
            return View.FocusedTask;
        }

        public void FocusAllTasksNode()
        {
            View.FocusAllTasksNode();
        }

        /// <summary>
        /// Returns false and leaves the focus unchanged when the view has no row for taskId.
        /// </summary>
        public bool SetFocusedTask(string taskId)
        {
            var row = View.GetTaskById(taskId);
            if (row == null)
                return false;

            View.FocusedTask = row;
            return true;
        }

        /// <summary>
        /// With no focused row nothing happens, even if rows are selected. With more than one
        /// selected row, the whole selection is deleted and the focused row is ignored; a single or
        /// null selection falls back to the focused row.
        /// </summary>
        public bool DeleteTask()
        {
            var row = View.FocusedTask;
            if (row == null)
                return false;
            var selectedTasks = View.SelectedTasks; 
            if (selectedTasks?.Count > 1)
            {
                return DeleteSelectedTasks(selectedTasks);
            }
            else
            {
                return DeleteFocusedTask(row);
            }

        }

        /// <summary>
        /// Uses the same routing as DeleteTask: a focused row is required, a multi-row selection is
        /// triggered as a whole, and otherwise only the focused row is triggered.
        /// </summary>
        public bool TriggerTask()
        {
            var row = View.FocusedTask;
            if (row == null)
                return false;
            var selectedTasks = View.SelectedTasks;
            if (selectedTasks?.Count > 1)
            {
                return TriggerSelectedTasks(selectedTasks);
            }
            else
            {
                return TriggerFocusedTask(row);
            }

        }

        public void OpenTask(string taskId)
        {
            View.OpenTask(taskId);
            View.Activate();
        }

        /// <summary>
        /// Deletes only after a Yes answer and returns whether it did. The question drops the
        /// data-source clause when DatabaseTitle is null or empty, so a task without a data source
        /// reads "delete the &lt;b&gt;{type}&lt;/b&gt; task?".
        /// </summary>
        private bool DeleteFocusedTask(SchedulerTaskRow schedulerTaskRow)
        {
            if(generalMessageBoxesService.ShowQuestion(
               $"Are you sure you want to delete the <b>{schedulerTaskRow.Type.GetDescription()}</b> task" +
               $"{(string.IsNullOrEmpty(schedulerTaskRow.DatabaseTitle) ? null : $" from the <b>{schedulerTaskRow.DatabaseTitle}</b> data source")}?", 
               "Delete confirmation", MessageBoxButtons.YesNo, View).DialogResult == DialogResult.Yes)
            {
                schedulerHangfireRepositoryProvider.GetRepository().DeleteTask(schedulerTaskRow.TaskId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors DeleteFocusedTask, but asks before triggering the task through the repository.
        /// </summary>
        private bool TriggerFocusedTask(SchedulerTaskRow schedulerTaskRow)
        {
            if (generalMessageBoxesService.ShowQuestion(
                $"Are you sure you want to trigger the <b>{schedulerTaskRow.Type.GetDescription()}</b> task" +
                $"{(string.IsNullOrEmpty(schedulerTaskRow.DatabaseTitle) ? null : $" from the  <b>{schedulerTaskRow.DatabaseTitle}</b> data source")}?",
                "Trigger confirmation", MessageBoxButtons.YesNo, View).DialogResult == DialogResult.Yes)
            {
                schedulerHangfireRepositoryProvider.GetRepository().TriggerTask(schedulerTaskRow.TaskId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// One confirmation covers the whole selection. After Yes, each task is deleted in list
        /// order with a repository fetched per call, and a thrown error stops the remaining
        /// deletions.
        /// </summary>
        private bool DeleteSelectedTasks(List<SchedulerTaskRow> selectedTasks)
        {
            
            if (generalMessageBoxesService.ShowQuestion(
                $"Are you sure you want to delete {selectedTasks.Count} selected tasks?",
                "Delete confirmation", MessageBoxButtons.YesNo, View).DialogResult == DialogResult.Yes)
            {
                foreach (var task in selectedTasks)
                {
                    schedulerHangfireRepositoryProvider.GetRepository().DeleteTask(task.TaskId);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Asks one confirmation for the whole selection, as DeleteSelectedTasks does, and then
        /// triggers each selected task in turn.
        /// </summary>
        private bool TriggerSelectedTasks(List<SchedulerTaskRow> selectedTasks)
        {
            if (generalMessageBoxesService.ShowQuestion(
                $"Are you sure you want to trigger {selectedTasks.Count} selected tasks?",
                "Trigger confirmation", MessageBoxButtons.YesNo, View).DialogResult == DialogResult.Yes)
            {
                foreach (var task in selectedTasks)
                {
                    schedulerHangfireRepositoryProvider.GetRepository().TriggerTask(task.TaskId);
                }

                return true;
            }

            return false;
        }


        public List<int> GetSelectedDatabases()
        {
            return View.GetSelectedDatabases();
        }

        /// <summary>
        /// Tests the connection of each selected task from this machine, stepping the progress wait
        /// form once per row, and then shows one summary. When nothing is selected it returns at
        /// once and leaves the progress form unchanged.
        /// </summary>
        public async Task TestAllSelectedRowsConnectionLocallyAsync(CancellationTokenSource cancellationTokenSource)
        {
            var selectedRows = View.SelectedTasks;
            if (selectedRows.IsNullOrEmpty())
            {
                return;
            }
            ProgressWaitFormInvoker.SwitchWaitFormToProgress(maximum: selectedRows.Count);
            var failedCounter = 0;
            Dictionary<SchedulerTaskRow, string> failedTests = new Dictionary<SchedulerTaskRow, string>();
            foreach (var row in selectedRows)
            {
                DatabaseRow databaseRow = null;
                try
                {
                    // The check sits inside the try, so after cancellation every remaining row
                    // throws, is caught below and is counted as failed with the cancellation
                    // message; the loop itself still runs to the end.
                    cancellationTokenSource.Token.ThrowIfCancellationRequested();

                    // Rows without command-based params are skipped without a failure entry, so
                    // the summary counts them as successful. For example, 5 selected rows with 1
                    // skipped and 1 failed show Successful: 4, Failed: 1.
                    if (!(row?.Parameters is ICommandBasedJobParams jobParams))
                    {
                        continue;
                    }

                    databaseRow = databaseRowFromCommandLineFileParser.Parse(jobParams.FileName, jobParams.FileContent);

                    // A null parse result means the task file yields no connection, and it is
                    // recorded as a failure.
                    if (databaseRow == null)
                    {
                        failedCounter++;
                        failedTests.Add(row, "The focused row connection is not configured.");
                        continue;
                    }

                    // A failure reported through the result is recorded with its Message; a thrown
                    // exception lands in the catch below.
                    var connectionResult = await databaseRow.TryConnectionAsync(new NoHandlingHandler(), cancellationTokenSource.Token);

                    if (!connectionResult.IsSuccess)
                    {
                        failedCounter++;
                        failedTests.Add(row, connectionResult.Message);
                    }
                }
                catch (Exception ex) 
                {
                    // Any exception, cancellation included, counts as one failure and is recorded
                    // with its message.
                    failedCounter++;
                    failedTests.Add(row, ex.Message);
                }
                finally
                {
                    // Runs for skipped, failed and successful rows alike. The SSH connection is
                    // closed when a row was parsed, and the progress advances by one every time,
                    // so it reaches the maximum set from the selection count.
                    databaseRow?.CloseSSHConnection();
                    ProgressWaitFormInvoker.StepProgressWaitForm();
                }
            }
            string failedTestMessage = string.Empty;
            if (failedTests.Count > 0)
            {
                // Each failure becomes one line of task id, data source title, task type and
                // message, listed under a "Failed tests:" heading.
                failedTestMessage = Environment.NewLine + "Failed tests:" + Environment.NewLine + String.Join(Environment.NewLine, failedTests.Select(x => $"{x.Key.TaskId}, {x.Key.DatabaseTitle}, {x.Key.Type}, {x.Value}"));
            }

            // The success styling is passed only when no row failed; otherwise null is passed for
            // that argument.
            generalMessageBoxesService.ShowCustom(
                $"Connection testing has been completed.\n" +
                $"Successful: {selectedRows.Count - failedCounter}\n" +
                $"Failed: {failedCounter}." + failedTestMessage, 
                "Connection testing has been completed.", MessageBoxButtons.OK, MessageBoxIcon.Information, null, 1, View, null,
                failedCounter == 0 ? MessageBoxParameters.SuccessParameters(Resources.Resources.ok_32) : null);
        }

        /// <summary>
        /// Follows the same flow as the local test, but sends each parsed connection to the
        /// scheduler connection tester, and the progress form shows the agent request text.
        /// </summary>
        public async Task TestAllSelectedRowsConnectionOnAgentAsync(CancellationTokenSource cancellationTokenSource)
        {
            var selectedRows = View.SelectedTasks;
            if (selectedRows.IsNullOrEmpty())
            {
                return;
            }
            ProgressWaitFormInvoker.SwitchWaitFormToProgress(maximum: selectedRows.Count, "Sending request to the Agent...");
            var failedCounter = 0;
            Dictionary<SchedulerTaskRow, string> failedTests = new Dictionary<SchedulerTaskRow, string>();
            foreach (var row in selectedRows)
            {
                DatabaseRow databaseRow = null;
                try
                {
                    cancellationTokenSource.Token.ThrowIfCancellationRequested();

                    if (!(row?.Parameters is ICommandBasedJobParams commandBasedJobParams))
                    {
                        continue;
                    }

                    databaseRow = databaseRowFromCommandLineFileParser.Parse(commandBasedJobParams.FileName, commandBasedJobParams.FileContent);

                    if (databaseRow == null)
                    {
                        failedCounter++;
                        failedTests.Add(row, "The focused row connection is not configured.");
                        continue;
                    }

                    // A failed result contributes the message of its first error.
                    var testResult = await schedulerConnectionTester.TestConnectionAsync(databaseRow, cancellationTokenSource.Token);

                    if (!testResult.IsSuccess)
                    {
                        failedCounter++;
                        failedTests.Add(row, testResult.Errors.First().Message);
                    }
                }
                catch (Exception ex)
                {
                    failedCounter++;
                    failedTests.Add(row, ex.Message);
                }
                finally
                {
                    // Advances the progress form for every row and keeps the agent text on it.
                    ProgressWaitFormInvoker.StepProgressWaitForm("Sending request to the Agent...");
                }
            }
            string failedTestMessage = string.Empty;
            if (failedTests.Count > 0)
            {
                failedTestMessage = Environment.NewLine + "Failed tests:" + Environment.NewLine + String.Join(Environment.NewLine, failedTests.Select(x => $"{x.Key.TaskId}, {x.Key.DatabaseTitle}, {x.Key.Type}, {x.Value}"));
            }

            generalMessageBoxesService.ShowCustom(
                $"Connection testing has been completed.\n" +
                $"Successful: {selectedRows.Count - failedCounter}\n" +
                $"Failed: {failedCounter}." + failedTestMessage,
                "Connection testing has been completed.", MessageBoxButtons.OK, MessageBoxIcon.Information, null, 1, View, null,
                failedCounter == 0 ? MessageBoxParameters.SuccessParameters(Resources.Resources.ok_32) : null);
        }

    }
}
