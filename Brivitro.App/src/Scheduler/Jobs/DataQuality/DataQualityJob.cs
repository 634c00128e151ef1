/*
 * Runs a data-quality command file as a scheduled job by handing its content and name to the
 * command-import controller. The Hangfire overload also forwards the background job id as a task
 * id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased.DataQuality;
using Hangfire.Server;

namespace Brivitro.App.Scheduler.Jobs.DataQuality
{
public class DataQualityJob : ISchedulerJob<DataQualityJobParams>
{
    [Obsolete("Used only for legacy tasks in development environment. Do NOT use it.", true)]
    public Task ExecuteAsync(DataQualityJobParams param, CancellationToken cancellationToken)
    {
        CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, null);
        return Task.CompletedTask;
    }

    public Task ExecuteAsync(DataQualityJobParams param, PerformContext performContext, CancellationToken cancellationToken)
    {
        // A missing context, a missing job, or a non-numeric id gives a null task id instead of
        // failing.
        long? taskId = long.TryParse(performContext?.BackgroundJob?.Id, out var parsedTaskId) ? parsedTaskId : null;

        CmdImportController.ProcessCmdCallScheduler(param.FileContent, param.FileName, taskId);
        return Task.CompletedTask;
    }
}
}
