/*
 * Runs a scheduled import by passing the stored command file content and name to
 * CmdImportController.ProcessCmdCallScheduler, then returns a completed task because the work is
 * synchronous. The overload without PerformContext is marked obsolete as an error, so compiled
 * code cannot call it.
 */
using Hangfire.Server;
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Tools.CommandLine;
using Brivitro.Scheduler;
using Brivitro.Scheduler.Exceptions;
using Brivitro.Scheduler.Jobs.CommandBased.ImportConnector;

namespace Brivitro.App.Scheduler.Jobs.ImportConnector
{
    public class ImportConnectorJob : Brivitro.Scheduler.Jobs.ISchedulerJob<ImportConnectorJobParams>
    {
        [Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
        public Task ExecuteAsync(ImportConnectorJobParams param, CancellationToken cancellationToken)
        {
            CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
            return Task.CompletedTask;
        }

        public Task ExecuteAsync(ImportConnectorJobParams param, PerformContext performContext, CancellationToken cancellationToken)
        {
            // Becomes null when the context, its BackgroundJob or its Id is null, or when the Id
            // is not numeric; Id "42" becomes 42.
            long? backgroundJobIdLong = long.TryParse(performContext?.BackgroundJob?.Id, out var backgroundJobIdLongVal) ? backgroundJobIdLongVal : null;
            CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, backgroundJobIdLong);
            return Task.CompletedTask;
        }
    }
}
