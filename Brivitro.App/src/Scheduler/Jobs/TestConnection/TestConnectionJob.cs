/*
 * Runs a connection-test job by passing the command file content and name from its parameters to
 * CmdImportController.ProcessCmdCallScheduler. The work happens synchronously, so each method
 * returns an already completed task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using hangfire = global::Hangfire;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.TestConnection;

namespace Brivitro.App.Scheduler.Jobs.TestConnection;

public class TestConnectionJob : ISchedulerJob<TestConnectionJobParams>
{
    /// <summary>
    /// Hangfire retries are turned off for both overloads, so a failed test runs once. Because the
    /// Obsolete attribute's error flag is set, any compiled call to this overload is a build error.
    /// </summary>
    [hangfire.AutomaticRetry(Attempts = 0)]
    [Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
    public Task ExecuteAsync(TestConnectionJobParams param, CancellationToken cancellationToken)
    {
        CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Hangfire can supply the PerformContext to this overload when it runs the job. The body makes
    /// the same synchronous call as the other overload.
    /// </summary>
    [hangfire.AutomaticRetry(Attempts = 0)]
    public Task ExecuteAsync(TestConnectionJobParams param, hangfire.Server.PerformContext performContext, CancellationToken cancellationToken)
    {
        CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
        return Task.CompletedTask;
    }
}
