/*
 * Contract that validates a job's command file path and returns a Result.
 */
using Brivitro.Shared.Tools.Utils;
using Brivitro.Scheduler.Models;

namespace Brivitro.App.Scheduler.Services;

public interface ISchedulerJobValidator
{
    Result ValidateCommandFilePath(SchedulerJobRawData schedulerJob);
}
