/*
 * Builds the scheduler dashboard out of three child presenters (tasks, executions and agents),
 * gives their views to its own view, and sends both ribbon events and child events to shared
 * handlers. Actions that change data end with RefreshDataAsync(true) when something changed. That
 * refresh cancels any running refresh, waits on the shared synchronization controller, then
 * reloads tasks, executions and agents. Editing a task rebuilds the raw job data from the stored
 * recurring job and its cron expression before the editor opens. ShowForm checks the database
 * structure first and shows a warning instead of the dashboard when that check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Helpers.Extensions;
using Brivitro.Resources;
using Brivitro.Scheduler;
using Brivitro.Scheduler.CronExpressionParser;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased;
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;
using Brivitro.Shared.Enums;
using Hangfire.Storage;

namespace Brivitro.App.Scheduler.Presenters {
	public class SchedulerDashboardPresenter : BasePresenter<ISchedulerDashboardView>, ISchedulerDashboardPresenter {
		private readonly ICancellationController cancellationController;
		private readonly ISynchronizationController synchronizationController;
		private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;
		private readonly ISchedulerTrackingService schedulerTrackingService;
		private readonly ISchedulerExecutionsPresenter schedulerExecutionsPresenter;
		private readonly ISchedulerTasksPresenter schedulerTasksPresenter;
		private readonly ISchedulerAgentsPresenter schedulerAgentsPresenter;
		private readonly IPresenterProvider presenterProvider;
		private readonly IGeneralMessageBoxesService generalMessageBoxesService;
		private readonly ISchedulerDatabaseValidator schedulerDatabaseValidator;
		private readonly ICronExpressionParserFactory cronExpressionParserFactory;

		public SchedulerDashboardPresenter(
			IPresenterProvider presenterProvider,
			ISchedulerDashboardView view,
			IGeneralMessageBoxesService generalMessageBoxesService,
			ISchedulerDatabaseValidator schedulerDatabaseValidator,
			ISchedulerExecutionsPresenter schedulerExecutionsPresenter,
			ISchedulerTasksPresenter schedulerTasksPresenter,
			ISchedulerAgentsPresenter schedulerAgentsPresenter,
			ICronExpressionParserFactory cronExpressionParserFactory,
			ICancellationController cancellationController,
			ISynchronizationController synchronizationController,
			ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider,
			ISchedulerTrackingService schedulerTrackingService) {
			this.schedulerExecutionsPresenter = schedulerExecutionsPresenter;
			this.schedulerTasksPresenter = schedulerTasksPresenter;
			this.schedulerAgentsPresenter = schedulerAgentsPresenter;
			this.presenterProvider = presenterProvider;
			this.generalMessageBoxesService = generalMessageBoxesService;
			this.schedulerDatabaseValidator = schedulerDatabaseValidator;
			this.cronExpressionParserFactory = cronExpressionParserFactory;
			this.cancellationController = cancellationController;
			this.synchronizationController = synchronizationController;
			this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;
			this.schedulerTrackingService = schedulerTrackingService;
			// View is used only after BindView(view); the child views are passed in tasks,
			// executions, agents order.
			BindView(view);
			View.Setup(
				this.schedulerTasksPresenter.GetView(),
				this.schedulerExecutionsPresenter.GetView(),
				this.schedulerAgentsPresenter.GetView());
		}

		/// <summary>
		/// The connection string goes to the static SchedulerConfigurator before the executions
		/// presenter reads its own parameters.
		/// </summary>
		public void SetParameters(string connectionString) {
			SchedulerConfigurator.SetConfiguration(connectionString);
			schedulerExecutionsPresenter.SetParameters();
		}

		/// <summary>
		/// Ribbon events and child-presenter events lead to the same handlers, so an action such as
		/// deleting a task works the same from either place. The ribbon's AddTasks first collects
		/// the selected databases, while the tasks presenter's AddTasksEvent supplies its own list.
		/// </summary>
		protected override void BindEvents() {
			View.DeleteExecution += DeleteExecutionAsync;
			View.NewExecutionFromExisting += NewExecutionFromExistingAsync;
			View.TriggerTask += TriggerTaskAsync;
			View.DeleteTask += DeleteTaskAsync;
			View.AddTasks += AddNewTasksFromRibbonAsync;
			View.EditTask += EditFocusedTaskAsync;
			View.RefreshData += RefreshDataAsync;
			View.Loaded += ViewLoaded;

			schedulerExecutionsPresenter.OpenTask += OpenTask;
			schedulerExecutionsPresenter.DeleteExecutionEvent += DeleteExecutionAsync;
			schedulerExecutionsPresenter.FocusedExecutionChanged += FocusedExecutionChanged;
			schedulerExecutionsPresenter.NewExecutionFromExisting += NewExecutionFromExistingAsync;

			schedulerTasksPresenter.OpenExecutionById += OpenExecutionByIdAsync;
			schedulerTasksPresenter.OpenExecutionsByDatabase += OpenExecutionsByDatabaseAsync;
			schedulerTasksPresenter.OpenExecutionsByTask += OpenExecutionsByTaskAsync;
			schedulerTasksPresenter.AddTasksEvent += AddNewTasksAsync;
			schedulerTasksPresenter.EditFocusedTaskEvent += EditFocusedTaskAsync;
			schedulerTasksPresenter.RemoveFocusedTaskEvent += DeleteTaskAsync;
			schedulerTasksPresenter.TriggerFocusedTaskEvent += TriggerTaskAsync;
			schedulerTasksPresenter.FocusedTaskChanged += FocusedTaskChanged;
		}

		/// <summary>
		/// Refreshes only when the copy was actually created.
		/// </summary>
		private async Task NewExecutionFromExistingAsync() {
			if (schedulerExecutionsPresenter.CreateExecutionFromExisting())
				await RefreshDataAsync(true);
		}

		private void FocusedTaskChanged(bool isTaskFocused) {
			View.SetTasksRibbonButtons(isTaskFocused);
		}

		private void FocusedExecutionChanged(bool isExecutionFocused) {
			View.SetExecutionsRibbonButtons(isExecutionFocused);
		}

		/// <summary>
		/// The agent list is read once and used for both banners. An empty list counts as having no
		/// active agent.
		/// </summary>
		private void ViewLoaded() {
			var agents =
				schedulerHangfireRepositoryProvider.GetRepository().GetAgents();

			if (!agents.Any(x => x.Status == AgentStatus.Active))
				View.ShowNoAgentsMessage();
			else
				View.HideNoAgentsMessage();

			// Only Major.Minor.Build are compared, so the revision number is ignored. For example,
			// an agent at 5.2.1 against a program at 5.3.0 marks the agents as outdated.
			var currentVersion = new Version(
				ProgramVersion.Major,
				ProgramVersion.Minor,
				ProgramVersion.Build);
			// Agents whose version could not be parsed (null ParsedVersion) never count as
			// outdated.
			bool outdated = agents
				.Any(x => x.ParsedVersion != null && x.ParsedVersion < currentVersion);

			// The removal notice is shown on every load, whatever the agent state.
			View.ShowSchedulerWillBeRemovedInfo();
			if (outdated)
				View.ShowAgentsOutOfDateMessage();
			else
				View.HideAgentsOutOfDateMessage();
		}

		private async Task OpenExecutionsByTaskAsync(JobType taskType, int? databaseId, string taskId) {
			await schedulerExecutionsPresenter.OpenExecutionsByTaskAsync(taskType, databaseId, taskId);
		}

		private async Task OpenExecutionsByDatabaseAsync(int databaseId) {
			await schedulerExecutionsPresenter.OpenExecutionsByDatabaseAsync(databaseId);
		}

		private async Task OpenExecutionByIdAsync(JobType taskType, int? databaseId, string executionId) {
			await schedulerExecutionsPresenter.OpenExecutionByIdAsync(taskType, databaseId, executionId);
		}

		private void OpenTask(string taskId) {
			schedulerTasksPresenter.OpenTask(taskId);
		}

		private async Task RefreshDataAsync(bool forceRefresh) {
			try {
				try {
					// A running refresh is cancelled first so it gives up the synchronization
					// controller sooner. A new token is created only after the wait, so this
					// refresh does not start already cancelled.
					cancellationController.InvokeCancel();
					await synchronizationController.WaitAsync();
					cancellationController.RefreshToken();
				} catch (Exception ex) when (ex.IsOperationCanceled()) {
					return;
				}
				// The progress display receives the token source, which lets the user cancel this
				// refresh.
				View.ShowProgress("Refreshing data", cancellationController.CancellationTokenSource);

				// Only the executions refresh is awaited and receives the cancellation token;
				// tasks and agents reload synchronously.
				schedulerTasksPresenter.RefreshTasks(forceRefresh);
				await schedulerExecutionsPresenter.RefreshExecutionsAsync(forceRefresh, cancellationController.CancellationToken);
				schedulerAgentsPresenter.RefreshData(forceRefresh);
			} catch (Exception ex) when (ex.IsOperationCanceled()) {
				return;
			} finally {
				// Progress is hidden and the controller released on success, on cancellation and
				// on error.
				View.HideProgress();
				synchronizationController.Release();
			}
		}

		public async Task AddNewTasksFromRibbonAsync() {
			List<int> databaseIds = schedulerTasksPresenter.GetSelectedDatabases();
			await AddNewTasksAsync(databaseIds);
		}

		/// <summary>
		/// The add-tasks presenter is disposed when this method ends.
		/// </summary>
		private async Task AddNewTasksAsync(List<int> databaseIds) {
			using var presenter = presenterProvider
				.GetPresenter<ISchedulerAddTasksPresenter, ISchedulerAddTasksView>()
				.Value;
			presenter.SetParameters(databaseIds);
			presenter.ShowForm();

			if (presenter.AnythingAdded) {
				// For one-time tasks the tab switches to executions before reloading. For
				// recurring tasks the all-tasks node is focused only after the reload has
				// finished.
				if (presenter.OneTimeTasksAdded) {
					View.ChangeTabToExecutions();
					await RefreshDataAsync(true);
				} else {
					await RefreshDataAsync(true);
					schedulerTasksPresenter.FocusAllTasksNode();
				}
			}
		}

		private async Task EditFocusedTaskAsync() {
			var task = schedulerTasksPresenter.GetFocusedTask();
			// Does nothing when no task is focused.
			if (task == null)
				return;

			var recurringJob = schedulerHangfireRepositoryProvider.GetRepository()
				.GetRecurringJob(task.TaskId);
			// The stored cron string and time zone are turned into repeatability settings by a
			// parser that the factory picks for that expression.
			var cronExpression = new CronExpression(recurringJob.Cron, recurringJob.TimeZoneId);

			var parser = cronExpressionParserFactory.GetParser(cronExpression);
			var repeatability = parser.Parse(cronExpression);

			// The first job argument holds the task parameters. DatabaseId is filled only for
			// database task params, and FileContent and FileName only for command-based params;
			// otherwise they are null. The second constructor argument is an empty string.
			var parameters = recurringJob.Job.Args[0] as IParams;
			var dbJobParams = new SchedulerJobParametersRawData(
				(parameters as IDatabaseTaskParams)?.DatabaseId,
				string.Empty) {
				CommandLineBasedJobParameters = {
					FileContent = (parameters as ICommandBasedJobParams)?.FileContent,
					FileName = (parameters as ICommandBasedJobParams)?.FileName
				}
			};

			var schedulerJobRaw = new SchedulerJobRawData(
				task.TaskId,
				task.Type,
				dbJobParams,
				repeatability.RepeatabilityRawData);

			// Only the success flag is used, and focus returns to the original task id.
			var (taskAddedOrRefreshed, _) = await ShowTaskEditorAsync(schedulerJobRaw);
			if (taskAddedOrRefreshed)
				schedulerTasksPresenter.SetFocusedTask(task.TaskId);
		}

		private async Task<(bool taskAdded, string taskId)> ShowTaskEditorAsync(SchedulerJobRawData schedulerJobRaw) {
			// The editor presenter stays alive until the awaited overload, including its refresh,
			// has finished, then it is disposed.
			using var presenter = presenterProvider
				.GetPresenter<ISchedulerNewJobPresenter, ISchedulerNewJobView>().Value;
			presenter.SetParameters(schedulerJobRaw);
			return await ShowTaskEditorAsync(presenter);
		}

		private async Task<(bool taskAdded, string taskId)> ShowTaskEditorAsync(ISchedulerNewJobPresenter presenter) {
			presenter.ShowForm();
			// When nothing was added or changed, the result is (false, empty) and no refresh runs.
			if (!presenter.TaskAddedOrRefreshed)
				return (false, string.Empty);

			if (presenter.IsOneTimeTask)
				View.ChangeTabToExecutions();

			await RefreshDataAsync(true);
			return (presenter.TaskAddedOrRefreshed, presenter.AddedOrRefreshedTaskId);
		}

		/// <summary>
		/// Each child call returns whether anything changed, and the dashboard refreshes only in
		/// that case. Trigger and delete-execution below work the same way.
		/// </summary>
		public async Task DeleteTaskAsync() {
			if (schedulerTasksPresenter.DeleteTask())
				await RefreshDataAsync(true);
		}

		public async Task TriggerTaskAsync() {
			if (schedulerTasksPresenter.TriggerTask())
				await RefreshDataAsync(true);
		}

		public async Task DeleteExecutionAsync() {
			if (schedulerExecutionsPresenter.DeleteExecution())
				await RefreshDataAsync(true);
		}

		public override void ShowForm() {
			// When validation fails, a warning is shown with the view as owner, and neither
			// tracking nor the form happens.
			if (!schedulerDatabaseValidator.ValidateDatabaseStructure()) {
				generalMessageBoxesService.ShowWarning(
					string.Format(Strings.SchedulerDatabaseValidation_Required_Tables_Missing, Environment.NewLine),
					Strings.SchedulerDatabaseValidation_Required_Tables_Missing_Title,
					View);
				return;
			}

			schedulerTrackingService.TrackSchedulerFirstInSessionDashboardOpen();
			base.ShowForm();
		}
	}
}
