/*
 * Runs the scheduler's executions list. It fills the view's filters with eligible data sources,
 * execution states and task types, then reloads and filters executions from the service. It lets
 * the user re-run or delete the selected executions after a Yes/No prompt. Re-running builds a
 * validated one-time job executor from each row's data source id and file content and executes it
 * with the Hangfire repository provider. Deleting removes matching scheduler job records through
 * the unit of work. View events are re-raised as this presenter's events, and
 * FocusedExecutionChanged fires only once SetParameters has subscribed to the view's focused-row
 * change.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Documentations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Presenters
{
    public sealed class SchedulerExecutionsPresenter : BasePresenter<ISchedulerExecutionsView>, ISchedulerExecutionsPresenter
    {
        /// <summary>
        /// Detail presenter for a single execution: its view is embedded through View.Setup, and it
        /// shows the focused row's details.
        /// </summary>
        private readonly ISchedulerExecutionPresenter schedulerExecutionPresenter;
        private readonly IUnitOfWork unitOfWork;
        private readonly ISchedulerExecutionsService schedulerExecutionsService;
        private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;
        private readonly IGeneralMessageBoxesService generalMessageBoxesService;
        private readonly ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator;
        private readonly IJobExecutorDirector jobExecutorDirector;

        /// <summary>
        /// Raised with true when the view has a focused execution and false when focus is cleared.
        /// </summary>
        public event FocusedExecutionChangedEventDelegate FocusedExecutionChanged;

        public event AsyncEventHandler NewExecutionFromExisting;
        /// <summary>
        /// Attaches each handler to both the list view and the detail presenter, so one subscriber
        /// receives task-open requests from either place; remove mirrors add so unsubscribing
        /// detaches from both.
        /// </summary>
        public event Action<string> OpenTask
        {
            add
            {
                View.OpenTask += value;
                schedulerExecutionPresenter.OpenTask += value;
            }
            remove
            {
                View.OpenTask -= value;
                schedulerExecutionPresenter.OpenTask -= value;
            }
        }
        public event AsyncEventHandler DeleteExecutionEvent;

        public SchedulerExecutionsPresenter(ISchedulerExecutionsView schedulerExecutionsView,
            ISchedulerExecutionPresenter schedulerExecutionPresenter,
            IUnitOfWork unitOfWork,
            ISchedulerExecutionsService schedulerExecutionsService,
            ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider,
            IGeneralMessageBoxesService generalMessageBoxesService,
            ISchedulerDatabaseTaskValidator schedulerDatabaseTaskValidator,
            IJobExecutorDirector jobExecutorDirector)
        {
            this.schedulerExecutionPresenter = schedulerExecutionPresenter;
            this.unitOfWork = unitOfWork;
            this.schedulerExecutionsService = schedulerExecutionsService;
            this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;
            this.generalMessageBoxesService = generalMessageBoxesService;
            this.schedulerDatabaseTaskValidator = schedulerDatabaseTaskValidator;
            this.jobExecutorDirector = jobExecutorDirector;

            BindView(schedulerExecutionsView);
        }

        public void SetParameters()
        {
            // Keeps only data sources that are not manual and that the validator allows for at
            // least one allowed task type; a source allowed for no task type is left out of the
            // filter.
            var databases = unitOfWork.Database.GetDataWithoutGlossaryForMenu()
            .Where(database => !SharedDatabaseTypeEnum.IsManualDatabase(database.DatabaseType)
                        && TaskTypes.AllowedDatabaseTypes.Any(type => schedulerDatabaseTaskValidator.IsDatabaseAllowedToPerformTask(database, type)))
            .ToList();

            // Puts a pseudo data source at the top of the filter list so executions whose data
            // source was deleted can still be selected by its reserved id.
            databases.Insert(0, new DocumentationForMenuObject() { DatabaseId = Consts.DELETED_DATABASES_TASKS_DATABASE_ID, Title = "N/A (deleted data sources)", Class = SharedDatabaseClassEnum.DatabaseClass.Original.ClassToString() });

            View.Setup(schedulerExecutionPresenter.GetView(), databases, SchedulerExecutionStates.States, TaskTypes.AllowedTypes);

            // The focused-row handler is subscribed here rather than in BindEvents, so focus
            // notifications only flow after the view has been set up.
            View.FocusedRowChanged += FocusedRowChanged;
        }

        private void FocusedRowChanged()
        {
            FocusedExecutionChanged?.Invoke(View.FocusedExecution != null);
        }

        protected override void BindEvents()
        {
            View.RefreshExecutions += RefreshExecutionsAsync;
            View.ShowFocusedExecutionDetails += ShowFocusedExecutionDetails;
            // Forwards the view's request unchanged; when nobody subscribes, the null-conditional
            // call does nothing.
            View.DeleteExecutionEvent += () => DeleteExecutionEvent?.Invoke();
            View.NewExecutionFromExisting += () => NewExecutionFromExisting?.Invoke();
        }

        /// <summary>
        /// Returns false when nothing is selected or the user does not confirm, and true if at
        /// least one new execution was started.
        /// </summary>
        public bool CreateExecutionFromExisting()
        {
            var selectedExecutions = View?.SelectedExecutions;
            if (selectedExecutions.IsListNullOrEmpty())
            {
                return false;
            }

            DialogResult? messageBoxResult;
            // One selected row gets a prompt naming its type and, when present, its data source
            // title; several rows get a prompt with only the count.
            if (selectedExecutions.Count == 1)
            {
                var selectedExecution = selectedExecutions.FirstOrDefault();
                if (selectedExecution == null)
                {
                    return false;
                }
                var databaseTitle = selectedExecution.DatabaseTitle;
                messageBoxResult = generalMessageBoxesService.ShowQuestion($"Are you sure you want to create new <b>{selectedExecution.Type.GetDescription()}</b> execution" +
                    $"{(string.IsNullOrEmpty(databaseTitle) ? null : " from the <b>" + databaseTitle + "</b> data source")}?", "Trigger confirmation", MessageBoxButtons.YesNo, View).DialogResult;
            }
            else
            {
                messageBoxResult = generalMessageBoxesService.ShowQuestion($"Are you sure you want to create <b>{selectedExecutions.Count}</b> new executions for all selected data sources?", "Trigger confirmation", MessageBoxButtons.YesNo, View).DialogResult;
            }
            if (messageBoxResult != DialogResult.Yes)
            {
                return false;
            }

            var anyExecutionCreated = false;
            // Only the first failure shows an error box, but the loop still tries every row; for
            // example, with three rows where the second fails, one error is shown, the third is
            // still attempted, and the result is true if the first or third succeeded.
            var showErrorMessage = true;
            foreach (var selectedExecution in selectedExecutions)
            {
                if (CreateExecution(selectedExecution, showErrorMessage))
                {
                    anyExecutionCreated = true;
                }
                else
                {
                    showErrorMessage = false;
                }
            }

            return anyExecutionCreated;
        }
        /// <summary>
        /// Starts one immediate execution copied from an existing row and returns whether it was
        /// started; showError controls whether a failure is reported to the user.
        /// </summary>
        private bool CreateExecution(SchedulerExecutionRow focusedExecution, bool showError)
        {
            // A missing row or a row without a type cannot be rebuilt, because the type selects
            // which executor to build.
            if (focusedExecution?.Type == null)
            {
                if (showError)
                {
                    generalMessageBoxesService.ShowError("Execution type is null", "Error", View);
                }
                return false;
            }
            // Only the data source id and the command-line file content and name are carried over
            // from the row; no other settings of the original execution are passed.
            var schedulerJobParametersRawData = new SchedulerJobParametersRawData(focusedExecution.DatabaseId, null)
            {
                CommandLineBasedJobParameters = new SchedulerCommandLineBasedJobParameters()
                {
                    FileContent = focusedExecution.FileContent,
                    FileName = focusedExecution.FileName
                }
            };
            // Schedules the copy as a one-time run at the current local time in the local time
            // zone, so it runs immediately rather than following the original repeatability.
            var jobResult = jobExecutorDirector.BuildValidatedExecutor(schedulerJobParametersRawData, focusedExecution.Type.Value, new OneTimeRepeatabilityModel(DateTime.Now, TimeZoneInfo.Local));
            if (jobResult.IsFailure)
            {
                if (showError)
                {
                    // All validation messages are shown in a single box, joined with ", ".
                    generalMessageBoxesService.ShowError(string.Join(", ", jobResult.Errors.Select(error => error.Message)), "Error", View);
                }
                return false;
            }
            jobResult.Data.Execute(schedulerHangfireRepositoryProvider);
            return true;
        }

        private bool ShowFocusedExecutionDetails()
        {
            var focusedExecution = View.FocusedExecution;
            return schedulerExecutionPresenter.ShowFocusedExecutionDetails(focusedExecution);
        }

        /// <summary>
        /// When the view is hidden, the request is only remembered; |= keeps an earlier forced
        /// request pending, so hidden calls with true then false still leave IsRefreshRequired
        /// true, and the next visible call reloads even with forceRefresh false.
        /// </summary>
        public async Task RefreshExecutionsAsync(bool forceRefresh, CancellationToken cancellationToken)
        {
            if (!View.IsVisibleToUser)
            {
                View.IsRefreshRequired |= forceRefresh;
                return;
            }

            if (!forceRefresh && !View.IsRefreshRequired)
            {
                return;
            }

            // Loads every execution and keeps those whose data source, state and type are all
            // ticked in the view's filters; an empty filter list therefore hides everything.
            var executions = (await schedulerExecutionsService.GetAllExecutionsAsync(cancellationToken))
                .Where(x => View.FilteredDatabasesIds.Contains(x.DatabaseId)
                    && View.FilteredStates.Contains(x.CurrentState)
                    && View.FilteredTypes.Contains(x.Type)).ToList();

            View.SetupDataSource(executions);
            // The flag is cleared only after the new data is in the view.
            View.IsRefreshRequired = false;
        }

        /// <summary>
        /// A focused row is required even for a bulk delete; with more than one selected row every
        /// selected execution is deleted, otherwise only the focused row is deleted.
        /// </summary>
        public bool DeleteExecution()
        {
            var focusedExecution = View.FocusedExecution;
            if (focusedExecution == null)
            {
                return false;
            }
            if (View?.SelectedExecutions?.Count > 1)
            {
                return DeleteSelectedExecutions();
            }

            return DeleteFocusedExecution(focusedExecution);
        }

        /// <summary>
        /// Each Open method waits for the view to locate the requested rows before bringing the
        /// view to the front.
        /// </summary>
        public async Task OpenExecutionByIdAsync(JobType taskType, int? databaseId, string executionId)
        {
            await View.OpenExecutionByIdAsync(taskType, databaseId, executionId);
            View.Activate();
        }
        
        public async Task OpenExecutionsByDatabaseAsync(int databaseId)
        {
            await View.OpenExecutionsByDatabaseAsync(databaseId);
            View.Activate();
        }
        
        public async Task OpenExecutionsByTaskAsync(JobType taskType, int? databaseId, string taskId)
        {
            await View.OpenExecutionsByTaskAsync(taskType, databaseId, taskId);
            View.Activate();
        }
        
        private bool DeleteFocusedExecution(SchedulerExecutionRow schedulerExecutionRow)
        {
            var databaseTitle = schedulerExecutionRow.DatabaseTitle;
            var messageBoxResult = generalMessageBoxesService.ShowQuestion($"Are you sure you want to delete the <b>{schedulerExecutionRow.Type.GetDescription()}</b> execution" +
                $"{(string.IsNullOrEmpty(databaseTitle) ? null : " from the <b>" + databaseTitle + "</b> data source")}?", "Trigger confirmation", MessageBoxButtons.YesNo, View).DialogResult;
            if (messageBoxResult != DialogResult.Yes)
            {
                return false;
            }
            // Matches the stored job by its Id against the row's ExecutionId; if no job exists the
            // method still reports true, because the user confirmed and there is nothing left to
            // remove.
            var job = unitOfWork.SchedulerJobs.Query().FirstOrDefault(job => job.Id == schedulerExecutionRow.ExecutionId);
            if (job != null)
            {
                unitOfWork.SchedulerJobs.Delete(job);
                unitOfWork.Save();
            }
            return true;
        }

        private bool DeleteSelectedExecutions()
        {
            var messageBoxResult = generalMessageBoxesService.ShowQuestion($"Are you sure you want to delete {View.SelectedExecutions.Count} selected executions?", "Trigger confirmation", MessageBoxButtons.YesNo, View).DialogResult;
            if (messageBoxResult != DialogResult.Yes)
            {
                return false;
            }
            // Each matching job is queued for deletion, and the single Save after the loop stores
            // them all together; rows without a stored job are skipped.
            foreach (var schedulerExecutionRow in View.SelectedExecutions)
            {
                var job = unitOfWork.SchedulerJobs.Query().FirstOrDefault(job => job.Id == schedulerExecutionRow.ExecutionId);
                if (job != null)
                {
                    unitOfWork.SchedulerJobs.Delete(job);
                }
            }
            unitOfWork.Save();
            return true;
        }
    }
}
