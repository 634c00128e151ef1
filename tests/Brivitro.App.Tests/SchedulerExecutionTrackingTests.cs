using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Brivitro.App.Scheduler.Filters;
using Brivitro.App.StewardHub.Services;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs.RefreshKeywords;
using Hangfire;
using Hangfire.Common;
using Hangfire.Server;
using Hangfire.States;
using Hangfire.Storage;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The agent's tracking of the jobs that its workers run, through the filter that it gives Hangfire.
    /// </summary>
    public class SchedulerExecutionTrackingTests
    {
        /// <summary>
        /// Jobs that workers start at the same time, each enqueued 5 seconds before it started, are each reported with a
        /// queue wait of 5 seconds.
        /// </summary>
        [Fact]
        public void JobsStartedTogether_AreEachReportedWithTheirQueueWait()
        {
            var delays = new ConcurrentBag<TimeSpan>();
            var tracking = new Mock<ISchedulerTrackingService>();
            tracking.Setup(x => x.TrackSchedulerExecutionStarted(It.IsAny<JobType>(), It.IsAny<TimeSpan>())).Callback((JobType _, TimeSpan delay) => delays.Add(delay));
            var filter = new TaskLogFilter(tracking.Object, new Mock<Serilog.ILogger>().Object);
            var connection = new Mock<IStorageConnection>();
            connection.Setup(x => x.GetStateData(It.IsAny<string>())).Returns(new StateData
            {
                Data = new Dictionary<string, string> { ["EnqueuedAt"] = "2024-01-01T10:00:00.0000000Z", ["StartedAt"] = "2024-01-01T10:00:05.0000000Z" }
            });
            var storage = new Mock<JobStorage>().Object;
            var job = new Job(typeof(Console).GetMethod(nameof(Console.WriteLine), new[] { typeof(object) }), new RefreshKeywordsJobParams());
            // The state a worker gives a job that it starts (its constructor is Hangfire's own).
            var processing = (ProcessingState)Activator.CreateInstance(typeof(ProcessingState), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { "server", "worker" }, null);
            var jobs = Enumerable.Range(1, 20000).Select(x => new BackgroundJob(x.ToString(), job, DateTime.UtcNow)).ToList();

            Parallel.ForEach(jobs, x => filter.OnStateApplied(new ApplyStateContext(storage, connection.Object, Mock.Of<IWriteOnlyTransaction>(), x, processing, EnqueuedState.StateName), null));
            Parallel.ForEach(jobs, x => filter.OnPerforming(new PerformingContext(new PerformContext(storage, connection.Object, x, Mock.Of<IJobCancellationToken>()))));

            Assert.Equal(jobs.Count, delays.Count(x => x == TimeSpan.FromSeconds(5)));
        }
    }
}
