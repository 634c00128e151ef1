/*
 * Contract converting raw repeatability data into an IRepeatabilityModel, the type
 * ITaskSchedulePresenter and IJobExecutorDirector work with.
 */
using Brivitro.Scheduler.Models;
using Brivitro.Scheduler.Models.JobRepeatability;

namespace Brivitro.App.Scheduler.Services;

public interface IRepeatabilityModelFactory
{
    IRepeatabilityModel Create(SchedulerJobRepeatabilityRawData repeatabilityRawData);
}
