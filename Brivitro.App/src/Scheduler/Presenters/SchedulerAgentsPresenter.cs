/*
 * Loads the scheduler agents from the Hangfire repository into the view. It also raises a warning
 * flag when none of them is active. A refresh is skipped unless it is forced or the view reports
 * that one is needed.
 */
using System.Linq;
using Brivitro.App.Scheduler.Controls;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Enums;

namespace Brivitro.App.Scheduler.Presenters
{
	public sealed class SchedulerAgentsPresenter : Brivitro.App.Presenters.BasePresenter<ISchedulerAgentsView>,
		ISchedulerAgentsPresenter
	{
		private readonly ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider;

		public SchedulerAgentsPresenter(ISchedulerAgentsView schedulerAgentsView,
			ISchedulerHangfireRepositoryProvider schedulerHangfireRepositoryProvider)
		{
			this.schedulerHangfireRepositoryProvider = schedulerHangfireRepositoryProvider;

			BindView(schedulerAgentsView);
		}

		protected override void BindEvents()
		{
		}

		public void RefreshData(bool forceRefresh)
		{
			if (!forceRefresh
			    && !View.IsRefreshRequired)
				return;

			var agents = schedulerHangfireRepositoryProvider
				.GetRepository()
				.GetAgents()
				.ToList();

			// The warning is also set for an empty list, since then no agent is Active.
			View.AnyWarnings = agents is null || !agents.Any(x => x.Status == AgentStatus.Active);
			View.SetupDataSource(agents);
			// Cleared after loading, so the next call without force does nothing until the view
			// asks for a refresh again.
			View.IsRefreshRequired = false;
		}
	}
}
