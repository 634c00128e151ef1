/*
 * Raw job input grouping a task id, optional job type, parameters and repeatability data.
 */
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Models;

public record SchedulerJobRawData(
    string TaskId,
    JobType? JobType,
    SchedulerJobParametersRawData ParametersData,
    SchedulerJobRepeatabilityRawData RepeatabilityData
);
