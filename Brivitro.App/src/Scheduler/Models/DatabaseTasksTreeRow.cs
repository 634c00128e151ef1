/*
 * Represents one data source in the scheduler task tree, placed directly under the "All tasks"
 * root and identified by its database id. Each flag that shows whether a task type is scheduled is
 * computed from ScheduledTasks on every read. So a flag is true when at least one task of that
 * JobType is present and false otherwise, never null.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Scheduler.Enums;

namespace Brivitro.App.Scheduler.Models
{


    public class DatabaseTasksTreeRow : ISchedulerTaskTreeRow
    {
        public int? ParentId => AllTasksFolderRow.ALL_TASKS_FOLDER_ID;

        public int Id { get; }

        public string Host { get; set; }
        public string User { get; set; }
        public List<SchedulerTaskRow> ScheduledTasks { get; }
        public string DisplayName { get; }

        public string DocumentationType { get; }

        public string DocumentationClass { get; }

        public bool? ImportTaskScheduled => ScheduledTasks.Any(schedulerTaskRow => schedulerTaskRow.Type == JobType.ImportConnector);

        public bool? DataProfilingTaskScheduled => ScheduledTasks.Any(schedulerTaskRow => schedulerTaskRow.Type == JobType.RefreshDataProfiling);

        public bool? LookupsReimportTaskScheduled => ScheduledTasks.Any(schedulerTaskRow => schedulerTaskRow.Type == JobType.RefreshLookupsByDatabaseId);

        public bool? DataQualityTaskScheduled => ScheduledTasks.Any(schedulerTaskRow => schedulerTaskRow.Type == JobType.DataQuality);

        public DatabaseTasksTreeRow(int databaseId, string databaseTitle, string host, string user, string databaseType, string databaseClass, List<SchedulerTaskRow> tasks)
        {
            Id = databaseId;
            Host = host;
            User = user;
            // A null list becomes empty so the Any-based flags return false rather than throwing.
            ScheduledTasks = tasks ?? new List<SchedulerTaskRow>();
            DisplayName = databaseTitle;
            DocumentationType = databaseType;
            DocumentationClass = databaseClass;
        }
    }
}
