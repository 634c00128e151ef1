/*
 * Shows the details of one scheduler execution. It builds its panel from three child presenters
 * taken from the presenter provider: status history, connection details and task details.
 * ShowFocusedExecutionDetails reads the execution's details from the Hangfire repository, fills
 * the view's labels and properties table, and passes the history, connection and task parameters
 * to the children. It returns false and leaves the view untouched when there is no row, no task
 * type or no stored details.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Models;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Scheduler.Presenters {
	public sealed class SchedulerExecutionPresenter : BasePresenter<ISchedulerExecutionView>, ISchedulerExecutionPresenter {
		private readonly ISchedulerStatusHistoryPresenter schedulerStatusHistoryPresenter;
		private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;
		private readonly ISchedulerConnectionDetailsPresenter schedulerConnectionDetailsPresenter;
		private readonly ISchedulerTaskDetailsPresenter schedulerTaskDetailsPresenter;
		/// <summary>
		/// Property keys left out of the properties table.
		/// </summary>
		private string[] ExecutionPropertiesToOmit { get; } =
			new[] { "RecurringJobId", "Time", "CurrentCulture", "CurrentUICulture", "Queue" };

		/// <summary>
		/// Subscriptions go straight to the view, so the view raises OpenTask to outside
		/// subscribers.
		/// </summary>
		public event System.Action<string> OpenTask {
			add => View.OpenTask += value;
			remove => View.OpenTask -= value;
		}

		public SchedulerExecutionPresenter(
			ISchedulerExecutionView schedulerExecutionView,
			IPresenterProvider presenterProvider,
			ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider) {

			this.schedulerStatusHistoryPresenter = presenterProvider
				.GetPresenter<ISchedulerStatusHistoryPresenter, ISchedulerStatusHistoryView>().Value;
			this.schedulerConnectionDetailsPresenter = presenterProvider
				.GetPresenter<ISchedulerConnectionDetailsPresenter, ISchedulerConnectionDetailsView>().Value;
			this.schedulerTaskDetailsPresenter = presenterProvider
				.GetPresenter<ISchedulerTaskDetailsPresenter, ISchedulerTaskDetailsView>().Value;

			this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;
			BindView(schedulerExecutionView);
			View.SetParameters(
				schedulerStatusHistoryPresenter.GetView(),
				schedulerConnectionDetailsPresenter.GetView(),
				schedulerTaskDetailsPresenter.GetView());
		}

		public bool ShowFocusedExecutionDetails(SchedulerExecutionRow focusedExecution) {
			// Type must have a value because it is read with .Value below.
			if (focusedExecution == null || focusedExecution.Type == null)
				return false;

			var details = schedulerHangfireRepositoryProvider.GetRepository()
				.ExecutionDetails(focusedExecution.ExecutionId);

			if (details == null)
				return false;

			View.SetExecutionId(focusedExecution.ExecutionId);
			View.SetCreatedAtLabel(details.CreatedAt);
			View.SetTaskType(focusedExecution.Type.Value);
			View.SetTaskIdLabel(focusedExecution.TaskId);
			View.SetDataSourceLabel(
				focusedExecution.DatabaseId,
				focusedExecution.DatabaseTitle,
				focusedExecution.DocumentationType,
				focusedExecution.DocumentationClass);
			// ExceptBy drops the omitted keys and yields each remaining key once. For example, the
			// keys Queue, Format, Format leave only the first Format, so ToDictionary never sees a
			// duplicate key.
			var propertiesList = details.Properties
				.ExceptBy(ExecutionPropertiesToOmit, x => x.Key)
				.ToDictionary(x => x.Key, x => x.Value);
			View.SetExecutionProperties(propertiesList);

			schedulerStatusHistoryPresenter.SetExecutionHistory(
				details.History.Select(x => new ExecutionHistoryRow(x)).ToList());

			schedulerConnectionDetailsPresenter.ShowTaskDetails(focusedExecution);

			// The details tab is shown only when the task details presenter reports that it
			// displayed something for these parameters and the documentation type converted from
			// its string.
			View.SetDetailsTabVisibility(
				schedulerTaskDetailsPresenter.ShowFocusedTaskDetails(
					focusedExecution.Parameters,
					SharedDatabaseTypeEnum.StringToType(focusedExecution.DocumentationType)));

			return true;
		}

		protected override void BindEvents() {
		}
	}
}
