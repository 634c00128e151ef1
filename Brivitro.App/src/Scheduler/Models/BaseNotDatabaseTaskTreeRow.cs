/*
 * Builds the rows of the scheduler task tree that do not stand for a single data source. The
 * negative fixed ids and ParentId links form the hierarchy. "All tasks" (-1) is the root. The
 * "Data source tasks" (-2) and "Server tasks" (-3) folders hang under it. Each server task row
 * hangs under -3 and gets its own id of -4 or lower. Every folder turns a null task list into an
 * empty one, so consumers can enumerate ScheduledTasks without null checks.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Scheduler.Enums;

namespace Brivitro.App.Scheduler.Models
{
    /// <summary>
    /// Base row with no host, user or parent, and null scheduled-type flags. A subclass that does
    /// not override ParentId is therefore a root node.
    /// </summary>
    public class BaseNotDatabaseTaskTreeRow : ISchedulerTaskTreeRow
    {
        public virtual int Id { get; set; }

        public virtual int? ParentId => null;
        public virtual string DisplayName { get; set; }
        public string Host => null;
        public string User => null;
        public bool? ImportTaskScheduled => null;
        public bool? DataProfilingTaskScheduled => null;
        public bool? LookupsReimportTaskScheduled => null;
        public bool? DataQualityTaskScheduled => null;
        /// <summary>
        /// Only subclasses set the list, each in its constructor.
        /// </summary>
        public List<SchedulerTaskRow> ScheduledTasks { get; protected set; }
    }

    public class TasksFolderTreeRow : BaseNotDatabaseTaskTreeRow
    {
    }

    public class AllTasksFolderRow : TasksFolderTreeRow
    {
        public const string ALL_TASKS_NODE_DISPLAY_NAME = "All tasks";

        public const int ALL_TASKS_FOLDER_ID = -1;

        public override string DisplayName => ALL_TASKS_NODE_DISPLAY_NAME;
        public override int Id => ALL_TASKS_FOLDER_ID;

        public AllTasksFolderRow(List<SchedulerTaskRow> tasks)
        {
            ScheduledTasks = tasks ?? new List<SchedulerTaskRow>();
        }
    }

    public class DatabaseTasksFolderTreeRow : TasksFolderTreeRow
    {
        public const int DATABASE_TASKS_FOLDER_ID = -2;
        public override string DisplayName => "Data source tasks";
        public override int Id => DATABASE_TASKS_FOLDER_ID;
        /// <summary>
        /// Together with ServerTasksFolderTreeRow, this folder is a child of the "All tasks" root.
        /// </summary>
        public override int? ParentId => AllTasksFolderRow.ALL_TASKS_FOLDER_ID;

        public DatabaseTasksFolderTreeRow(List<SchedulerTaskRow> tasks)
        {
            ScheduledTasks = tasks ?? new List<SchedulerTaskRow>();
        }
    }

    public class ServerTasksFolderTreeRow : TasksFolderTreeRow
    {
        public const int SERVER_TASKS_FOLDER_ID = -3;
        public override string DisplayName => "Server tasks";
        public override int Id => SERVER_TASKS_FOLDER_ID;

        public override int? ParentId => AllTasksFolderRow.ALL_TASKS_FOLDER_ID;

        public ServerTasksFolderTreeRow(List<SchedulerTaskRow> tasks)
        {
            ScheduledTasks = tasks ?? new List<SchedulerTaskRow>();
        }
    }

    public class ServerTaskTreeRow : BaseNotDatabaseTaskTreeRow
    {
        /// <summary>
        /// A static counter shared by every instance. Each new row takes the current value and then
        /// lowers it, so rows get -4, -5, -6 and so on. Nothing shown resets it, so ids keep
        /// falling across rebuilds of the tree.
        /// </summary>
        private static int ServerTaskRowId { get; set; } = -4;
        public override int? ParentId => ServerTasksFolderTreeRow.SERVER_TASKS_FOLDER_ID;
        /// <summary>
        /// The constructor stores exactly one task, so this is that task's type. It would be null
        /// only if the list were empty.
        /// </summary>
        public JobType? TaskType => ScheduledTasks.FirstOrDefault()?.Type;

        public string TaskId { get; private set; }

        public ServerTaskTreeRow(string taskName, SchedulerTaskRow task)
        {
            // Post-decrement: the row takes the counter's value before it drops. The first row is
            // -4 and the counter then holds -5.
            Id = ServerTaskRowId--;
            DisplayName = taskName;
            // The task must not be null, because its TaskId is read here.
            TaskId = task.TaskId;
            ScheduledTasks = new List<SchedulerTaskRow> {task};
        }
    }
}
