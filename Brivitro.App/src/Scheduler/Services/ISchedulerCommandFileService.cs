/*
 * Contract producing command-line based job parameters for a database row and job type, wrapped in
 * Result; the job parameters argument is optional and defaults to null.
 */
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Services;

public interface ISchedulerCommandFileService
{
    Result<SchedulerCommandLineBasedJobParameters> Generate(IDatabaseRow databaseRow, JobType jobType, IJobParameters jobParameters = null);
}
