/*
 * Contract listing permitted job types, overall and for databases, plus a refresh call that takes
 * and returns nothing.
 */
using System.Collections.Generic;
using Brivitro.Scheduler.Enums;

namespace Brivitro.App.Scheduler.Services;

public interface ISchedulerTaskTypesProvider
{
    IEnumerable<JobType> GetAllowedTasksTypes();
    IEnumerable<JobType> GetAllowedDatabaseTasksTypes();
    void RefreshDataProfilingKillerSwitchMode();
}
