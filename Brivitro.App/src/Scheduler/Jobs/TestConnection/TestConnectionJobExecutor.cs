/*
 * WithParameters stores the test-connection parameters and returns the same instance for chaining.
 * Execute then enqueues a TestConnectionJob on the Hangfire "priority" queue and returns the new
 * job id, so WithParameters must be called first.
 */
using System.Threading;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Jobs.TestConnection;
using Hangfire;

namespace Brivitro.App.Scheduler.Jobs.TestConnection
{
    public class TestConnectionJobExecutor
    {
        private TestConnectionJobParams parameters;
        public TestConnectionJobExecutor WithParameters(TestConnectionJobParams parameters)
        {
            this.parameters = parameters;
            return this;
        }

        public string Execute(ISchedulerHangfireRepositoryProvider repositoryProvider, CancellationToken cancellationToken)
        {
            // Hangfire records this call instead of running it, serializing the parameters at
            // enqueue time. The null PerformContext and the token are replaced with real ones when
            // the job executes.
            return repositoryProvider.GetRepository().BackgroundJobClient.Enqueue(
                "priority",
                () => new TestConnectionJob().ExecuteAsync(parameters, null, cancellationToken));
        }
    }
}
