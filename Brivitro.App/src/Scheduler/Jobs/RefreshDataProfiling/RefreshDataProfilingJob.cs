/*
 * Runs a scheduled data-profiling refresh by passing the stored command file content and name to
 * CmdImportController.ProcessCmdCallScheduler, then returns a completed task. The overload without
 * PerformContext is obsolete as an error.
 */
using Hangfire.Server;
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Tools.CommandLine;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Exceptions;
using Brivitro.Scheduler.Jobs.CommandBased.RefreshDataProfiling;

namespace Brivitro.App.Scheduler.Jobs.RefreshDataProfiling
{
    public class RefreshDataProfilingJob : Brivitro.Scheduler.Jobs.ISchedulerJob<RefreshDataProfilingJobParams>
    {
        [Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
        public Task ExecuteAsync(RefreshDataProfilingJobParams param, CancellationToken cancellationToken)
        {
            CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
            return Task.CompletedTask;
        }
        public Task ExecuteAsync(RefreshDataProfilingJobParams param, PerformContext performContext, CancellationToken cancellationToken)
        {
            // Unlike ImportConnectorJob, this passes null for the job id argument, and it does not
            // forward the cancellation token.
            CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
            return Task.CompletedTask;
        }
    }
}
