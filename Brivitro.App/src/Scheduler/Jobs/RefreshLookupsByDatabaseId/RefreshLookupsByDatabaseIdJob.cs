/*
 * Runs a scheduled lookup refresh by passing the stored command file content and name to
 * CmdImportController.ProcessCmdCallScheduler, then returns a completed task because the work is
 * synchronous. The overload without PerformContext is obsolete as an error.
 */
using Hangfire.Server;
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Tools.CommandLine;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Exceptions;
using Brivitro.Scheduler.Jobs.CommandBased.RefreshLookupsByDatabaseId;

namespace Brivitro.App.Scheduler.Jobs.RefreshLookupsByDatabaseId
{
    public class RefreshLookupsByDatabaseIdJob : Brivitro.Scheduler.Jobs.ISchedulerJob<RefreshLookupsByDatabaseIdJobParams>
    {
        [Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
        public Task ExecuteAsync(RefreshLookupsByDatabaseIdJobParams param, CancellationToken cancellationToken)
        {
            CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
            return Task.CompletedTask;
        }

        public Task ExecuteAsync(RefreshLookupsByDatabaseIdJobParams param, PerformContext performContext, CancellationToken cancellationToken)
        {
            // Unlike ImportConnectorJob, this passes null for the job id argument, and the
            // cancellation token is not forwarded to the call.
            CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
            return Task.CompletedTask;
        }
    }
}
