/*
 * Builds one execution-history row from a Hangfire job, which supplies the parameters, and a
 * repository job record, which supplies id, state history and job parameters. Either source may be
 * null, and the affected fields then stay empty or default. The parameter interfaces decide
 * whether the row belongs to a data source or counts as a server task, and whether it carries a
 * command file. SetupDataSource later fills in data source details. It switches rows whose data
 * source is missing to the deleted-databases id, and leaves server tasks untouched.
 */
using System;
using System.Linq;
using Brivitro.Model.Data.Documentations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Scheduler.Enums;
using Brivitro.Scheduler.Jobs;
using Brivitro.Scheduler.Jobs.CommandBased;
using Hangfire.Common;
using Hangfire.States;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Scheduler.Models
{
    public class SchedulerExecutionRow
    {
        public long ExecutionId { get; set; }
        public JobType? Type { get; private set; }

        public string CurrentState { get; set; }
        public DateTime? CurrentStateFrom { get; set; }

        public string TaskId { get; set; }
        public TimeSpan? Duration { get; }
        public string TriggerReason { get; set; }

        public int DatabaseId { get; private set; }
        public string DatabaseTitle { get; set; }
        public string DocumentationType { get; set; }
        public string DocumentationClass { get; set; }
        public string FileName { get; set; }
        public byte[] FileContent { get; set; }

        public IParams Parameters { get; }

        /// <summary>
        /// True only after SetupDataSource has supplied type and class for a positive database id.
        /// </summary>
        public bool IsFullyDeclaredDatabaseExecution =>
            DatabaseId > 0 &&
            !string.IsNullOrEmpty(DocumentationType) &&
            !string.IsNullOrEmpty(DocumentationClass);

        public SchedulerExecutionRow(Hangfire.Common.Job hangfireJob, Brivitro.Repository.EntityFrameworkModel.Models.Job repositoryJob)
        {
            ExecutionId = repositoryJob?.Id ?? 0;
            // The job's first argument is taken as the parameters object. The type, database id
            // and command file fields below all come from it.
            Parameters = hangfireJob?.Args[0] as IParams;
            Type = Parameters?.JobType;
            // Parameters without a database id, or no parameters at all, put the execution under
            // server tasks.
            DatabaseId = (Parameters as IDatabaseTaskParams)?.DatabaseId ?? Consts.SERVER_TASKS_DATABASE_ID;
            FileContent = (Parameters as ICommandBasedJobParams)?.FileContent;
            FileName = (Parameters as ICommandBasedJobParams)?.FileName;
            // The last stored state is treated as the current one, along with its start time in
            // local time.
            CurrentState = repositoryJob?.State?.LastOrDefault()?.Name;
            CurrentStateFrom = repositoryJob?.State?.LastOrDefault()?.CreatedAt.ToLocalTime();
            // The recurring job id is read from the RecurringJobId parameter with its surrounding
            // double quotes removed, so a stored "\"nightly\"" becomes nightly.
            TaskId = repositoryJob
                ?.JobParameter
                ?.FirstOrDefault(x => x.Name == "RecurringJobId")
                ?.Value
                ?.Trim('"');
            // A duration is read only when the last state is Succeeded, from the
            // PerformanceDuration milliseconds in that state's JSON data. Integer division drops
            // the remainder, so 2500 becomes 2 seconds. Any parse error leaves Duration null.
            try
            {
                var lastState = repositoryJob?.State?.LastOrDefault();
                if (lastState?.Name == SucceededState.StateName)
                {
                    var durationJsonElement = JObject.Parse(lastState?.Data)["PerformanceDuration"];
                    var miliseconds = long.Parse(durationJsonElement?.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    var seconds = miliseconds / 1000;
                    Duration = TimeSpan.FromSeconds(seconds);
                }
            }
            catch
            {
                // ignored
            }
            // Only a first state whose reason exactly matches Hangfire's recurring-scheduler text
            // counts as automatic. A missing or different reason gives "Manually".
            TriggerReason = repositoryJob?.State?.FirstOrDefault()?.Reason == "Triggered by recurring job scheduler" 
                ? "Automatically" 
                : "Manually";
        }

        public void SetupDataSource(DocumentationForMenuObject database)
        {
            // Server task rows have no data source, so nothing here changes them.
            if (DatabaseId == Consts.SERVER_TASKS_DATABASE_ID)
            {
                return;
            }

            // When no matching data source is found, the row moves under the deleted-databases id
            // and its details stay empty.
            if (database == null)
            {
                DatabaseId = Consts.DELETED_DATABASES_TASKS_DATABASE_ID;
                return;
            }

            DatabaseTitle = database.Title;
            DocumentationType = database.Type;
            DocumentationClass = database.Class;
        }
    }
}
