/*
 * Contract that checks one database against a job type, or filters many, returning an IList of the
 * concrete SchedulerDatabaseModel.
 */
using Brivitro.Scheduler.Enums;
using Brivitro.Model.Data.Scheduler;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Services;

public interface ISchedulerDatabaseTaskValidator
{
    bool IsDatabaseAllowedToPerformTask(ISchedulerDatabaseModel database, JobType taskType);
    IList<SchedulerDatabaseModel> FilterAllowedDatabases(
        IEnumerable<SchedulerDatabaseModel> databases, JobType taskType);
}
