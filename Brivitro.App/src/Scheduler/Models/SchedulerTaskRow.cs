/*
 * Turns a stored SchedulerTask and its optional SchedulerDatabaseModel into a row for the
 * scheduled task list. The row copies the task's id, parameters, type, cron description, time zone
 * and execution details, and resolves which group the task belongs to. Tasks whose parameters
 * implement IDatabaseTaskParams belong to their data source, or to the deleted-databases id when
 * no model is given. All other tasks go under the server tasks id.
 */
using System;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Models;

namespace Brivitro.App.Scheduler.Models
{
    public class SchedulerTaskRow
    {
        public string TaskId { get; private set; }

        public string DatabaseTitle { get; }
        public int DatabaseId { get; }
        public string DocumentationType { get; }
        public string DocumentationClass { get; }

        public JobType Type { get; }
        public string Schedule { get; }
        public string TimeZoneName { get; }
        public DateTime? LastExecution { get; }
        public string LastExecutionId { get; private set; }
        public string LastExecutionState { get; private set; }
        public DateTime? NextExecution { get; }

        public IParams Parameters { get; }

        /// <summary>
        /// False for server and deleted-source tasks, or when either documentation string is empty.
        /// </summary>
        public bool IsFullyDeclaredDatabaseExecution =>
            DatabaseId > 0 &&
            !string.IsNullOrEmpty(DocumentationType) &&
            !string.IsNullOrEmpty(DocumentationClass);

        public SchedulerTaskRow(
            SchedulerTask schedulerTask,
            SchedulerDatabaseModel schedulerDatabaseModel)
        {
            TaskId = schedulerTask.Id;
            Parameters = schedulerTask.Params;

            // Grouping depends only on the parameter type, so a database task with a null model is
            // shown as belonging to a deleted data source.
            if (schedulerTask.Params is IDatabaseTaskParams)
            {
                DatabaseId = schedulerDatabaseModel?.Id ?? Consts.DELETED_DATABASES_TASKS_DATABASE_ID;
            }
            else
            {
                DatabaseId = Consts.SERVER_TASKS_DATABASE_ID;
            }

            DatabaseTitle = schedulerDatabaseModel?.Title;

            // With no model, the title, type and class all stay null.
            DocumentationType = schedulerDatabaseModel?.DatabaseType.Value.TypeToString();
            DocumentationClass = schedulerDatabaseModel?.DatabaseClass.ClassToString();

            Type = schedulerTask.Type;
            // The schedule is shown as the task's cron description text, not the raw expression.
            Schedule = schedulerTask.CronDescription;
            TimeZoneName = schedulerTask.TimeZoneName;
            LastExecution = schedulerTask.LastExecution;
            LastExecutionId = schedulerTask.LastExecutionId;
            LastExecutionState = schedulerTask.LastExecutionState;
            NextExecution = schedulerTask.NextExecution;
        }
    }
}
