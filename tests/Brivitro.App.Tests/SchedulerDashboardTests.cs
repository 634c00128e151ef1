/*
 * Builds the scheduler dashboard presenter with mocks for all of its dependencies, raises its
 * tasks presenter's event for opening one task's runs, and checks that the runs presenter is asked
 * once for that task's runs with the same job type, id and key. The presenter is never called
 * after construction, so the test relies on its constructor subscribing to the tasks presenter's
 * event.
 */
using Brivitro.App.Forms.Tools;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Presenters;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Scheduler;
using Brivitro.Scheduler.CronExpressionParser;
using Brivitro.Scheduler.Enums;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The scheduler's dashboard, which passes the requests of its tasks view on to its runs view.
    /// </summary>
    public class SchedulerDashboardTests
    {
        [Fact]
        public void OpeningTheRunsOfATask_ShowsTheRunsOfThatTask()
        {
            // Full mocks rather than Mock.Of, so the test can raise events on the tasks presenter
            // and verify calls on the runs presenter.
            var executions = new Mock<ISchedulerExecutionsPresenter>();
            var tasks = new Mock<ISchedulerTasksPresenter>();
            new SchedulerDashboardPresenter(Mock.Of<IPresenterProvider>(), Mock.Of<ISchedulerDashboardView>(), Mock.Of<IGeneralMessageBoxesService>(),
                Mock.Of<ISchedulerDatabaseValidator>(), executions.Object, tasks.Object, Mock.Of<ISchedulerAgentsPresenter>(),
                Mock.Of<ICronExpressionParserFactory>(), Mock.Of<ICancellationController>(), Mock.Of<ISynchronizationController>(),
                Mock.Of<ISchedulerHangfireRepositoryProvider>(), Mock.Of<ISchedulerTrackingService>());

            tasks.Raise(x => x.OpenExecutionsByTask += null, JobType.RefreshStewardHub, (int?)7, "task-1");

            // Times.Once makes a forwarding that runs twice fail too.
            executions.Verify(x => x.OpenExecutionsByTaskAsync(JobType.RefreshStewardHub, 7, "task-1"), Times.Once);
        }
    }
}
