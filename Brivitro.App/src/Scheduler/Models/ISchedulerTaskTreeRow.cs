/*
 * Row of the tasks tree: Id and a nullable ParentId place it in the tree. It carries a display
 * name, nullable scheduled flags per task type, host and user, and the list of SchedulerTaskRow
 * items under it.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Scheduler.Models;
using System.Collections.Generic;

namespace Brivitro.App.Scheduler.Models
{
    public interface ISchedulerTaskTreeRow
    {
        int Id { get; }
        int? ParentId { get; }
        string DisplayName { get; }
        bool? ImportTaskScheduled { get; }
        bool? DataProfilingTaskScheduled { get; }
        bool? LookupsReimportTaskScheduled { get; }
        bool? DataQualityTaskScheduled { get; }
        List<SchedulerTaskRow> ScheduledTasks { get; }
        string Host { get; }
        string User { get; }
    }
}
