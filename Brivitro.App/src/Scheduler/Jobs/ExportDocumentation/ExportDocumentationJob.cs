/*
 * Runs an export-documentation command file as a scheduled job by passing its content and name to
 * the command-import controller, then returns an already-completed task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased.ExportDocumentation;
using Hangfire.Server;

namespace Brivitro.App.Scheduler.Jobs.ExportDocumentation
{
public class ExportDocumentationJob : ISchedulerJob<ExportDocumentationJobParams>
{
    [Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
    public Task ExecuteAsync(ExportDocumentationJobParams param, CancellationToken cancellationToken)
    {
        CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
        return Task.CompletedTask;
    }

    public Task ExecuteAsync(ExportDocumentationJobParams param, PerformContext performContext, CancellationToken cancellationToken)
    {
        // The Hangfire context is accepted but not read, so the controller receives a null task
        // id, as in the legacy overload.
        CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
        return Task.CompletedTask;
    }
}
}
