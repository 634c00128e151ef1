/*
 * Holds one data source's state in the add-tasks flow. That state covers the task types picked for
 * it, its connection, the connection test info, progress flags and a severity selection kept as a
 * string. AddTask keeps at most one entry per JobType, and ContainsTask and RemoveTask rely on
 * this. Once SetConnection supplies a DatabaseRow, host, user and password status come from that
 * row; until then they come from the SchedulerDatabaseModel. The selected validator task rows keep
 * each type's validation result and parameters until ClearValidation resets them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.App.Scheduler.Enums;
using Brivitro.DataQuality;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Model.Data.Scheduler;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Models;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Models
{
    public class SchedulerAddTasksRow
    {
        public SchedulerDatabaseModel SchedulerDatabaseModel { get; set; }

        /// <summary>
        /// Hidden from grids and designers that honor BrowsableAttribute, while code can still
        /// reach it.
        /// </summary>
        [Browsable(false)]
        public List<SchedulerAddTasksValidatorTaskRow> SelectedTasks { get; }
        public bool IsSelected => SelectedTasks.Any();
        public bool NoTasksSelected => !SelectedTasks.Any();

        public bool PersonalProfileLoaded { get; set; }
        public IDatabaseRow DatabaseRow { get; private set; }
        public ConnectionTestInfo ConnectionTestInfo { get; set; }

        public bool ValidationCompleted { get; set; }
        /// <summary>
        /// Configuration counts as complete once SetConnection has stored a non-null connection.
        /// </summary>
        public bool ConfigurationCompleted => DatabaseRow != null;

        public string Host => DatabaseRow?.Host ?? SchedulerDatabaseModel?.Host;
        public string User => DatabaseRow?.User ?? SchedulerDatabaseModel?.User;
        /// <summary>
        /// With a connection set, a password counts as saved when the connection's password is not
        /// empty. Otherwise the database model's own flag is used.
        /// </summary>
        public bool PasswordSaved => DatabaseRow != null ? (string.IsNullOrEmpty(DatabaseRow.Password) == false): SchedulerDatabaseModel.PasswordSaved;

        /// <summary>
        /// Parsed again from SeverityString on every read. The constructor starts that string with
        /// every severity option, so by default all severities are included.
        /// </summary>
        public HashSet<int> Severity => RuleInstanceSeverityEnumHelper.ConvertSeverityStringToNumbersList(SeverityString);
        public string SeverityString { get; set; }

        public SchedulerAddTasksRow(SchedulerDatabaseModel databaseModel)
        {
            SchedulerDatabaseModel = databaseModel;
            SelectedTasks = new List<SchedulerAddTasksValidatorTaskRow>();
            ConnectionTestInfo = new ConnectionTestInfo();
            SeverityString = RuleInstanceSeverityEnumHelper.GetAllSeverityOptions();
        }

        public void SetConnection(IDatabaseRow databaseRow)
        {
            DatabaseRow = databaseRow;
            // The test info is replaced so that a result from an earlier connection does not carry
            // over to the new one.
            ConnectionTestInfo = new ConnectionTestInfo();
        }

        public bool ContainsTask(JobType taskType) => SelectedTasks.Any(schedulerAddTasksValidatorTaskRow => schedulerAddTasksValidatorTaskRow.Type == taskType);

        public void AddTask(JobType taskType)
        {
            // A type already in the list is ignored, so adding ImportConnector twice leaves one
            // entry.
            if (SelectedTasks.All(SchedulerAddTasksValidatorTaskRow => SchedulerAddTasksValidatorTaskRow.Type != taskType))
            {
                SelectedTasks.Add(new SchedulerAddTasksValidatorTaskRow(taskType));
            }
        }

        public void RemoveTask(JobType taskType)
        {
            // Because AddTask prevents duplicates, removing the first match removes the type
            // entirely. An unknown type is ignored.
            var task = SelectedTasks.FirstOrDefault(x => x.Type == taskType);
            if (task != null)
            {
                SelectedTasks.Remove(task);
            }
        }
    }

    public class SchedulerAddTasksValidatorTaskRow
    {
        public JobType Type { get; }

        public Result<ValidatorTaskState?> ValidationResult { get; set; }

        public SchedulerJobParametersRawData Parameters { get; internal set; }

        public SchedulerAddTasksValidatorTaskRow(JobType taskType)
        {
            Type = taskType;
        }

        /// <summary>
        /// Clears both the result and the parameters it produced, so the task has to be validated
        /// again.
        /// </summary>
        public void ClearValidation()
        {
            ValidationResult = null;
            Parameters = null;
        }
    }
}
