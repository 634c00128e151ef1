/*
 * Builds the list of progress rows for an import, one row per import task, and updates those rows
 * as the import runs. SetDataSource must run first. It sets the row order: Scope and Structure,
 * then the optional SqlParsing, lineage, statistics and reports-usage rows, then Synchronization
 * last. Most other methods find a row by task, mapping a step to its owning task first, change it,
 * and return its index so the caller can refresh that row. Lookups by index fall back to row 0
 * when the task has no row, while the FirstOrDefault-based methods do nothing in that case.
 */
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tracking.Models;
using Brivitro.Tracking.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.App.UserControls.ImportProgress
{
    public class ImportProgressService : IImportProgressService
    {
        /// <summary>
        /// Rows in display order. The list is null until SetDataSource runs, and only SetError and
        /// SetStatusCanceled check for that.
        /// </summary>
        public List<ImportProgressRow> DataSource { get; private set; }

        /// <summary>
        /// Replaces the whole list on each call, so any earlier progress is discarded. Every row
        /// gets the same update id, update flag and tracking parameters. TotalSteps is the number
        /// of steps registered for that task in ImportProgressStepEnum.steps. Example: parseSQL
        /// true with the other flags false gives Scope, Structure, SqlParsing, Synchronization at
        /// indices 0 to 3.
        /// </summary>
        public void SetDataSource(bool importAutomaticLineage, int updateId, bool isUpdate, bool parseSQL, bool canImportRowCountAndStatistics, 
            bool canImportReportsUsage, TrackingConnectionParameters trackingConnectionParameters, TrackingImportParameters trackingImportParameters)
        {
            // Scope and Structure rows are always present and always take indices 0 and 1.
            DataSource = new List<ImportProgressRow>
            {
                new ImportProgressRow(updateId, isUpdate, trackingConnectionParameters, trackingImportParameters)
                    {Task = ImportProgressTaskEnum.ImportProgressTask.Scope,
                        TotalSteps = ImportProgressStepEnum.steps[ImportProgressTaskEnum.ImportProgressTask.Scope].Count()},
                new ImportProgressRow(updateId, isUpdate, trackingConnectionParameters, trackingImportParameters)
                    {Task = ImportProgressTaskEnum.ImportProgressTask.Structure,
                        TotalSteps =  ImportProgressStepEnum.steps[ImportProgressTaskEnum.ImportProgressTask.Structure].Count()}
            };

            if (parseSQL)
            {
                DataSource.Add(
                    new ImportProgressRow(updateId, isUpdate, trackingConnectionParameters, trackingImportParameters)
                        {Task = ImportProgressTaskEnum.ImportProgressTask.SqlParsing,
                            TotalSteps =  ImportProgressStepEnum.steps[ImportProgressTaskEnum.ImportProgressTask.SqlParsing].Count()});
            }

            // Lineage adds two rows together, with the analysis row placed before its SQL parsing
            // row.
            if (importAutomaticLineage)
            {
                DataSource.Add(
                    new ImportProgressRow(updateId, isUpdate, trackingConnectionParameters, trackingImportParameters)
                        {Task = ImportProgressTaskEnum.ImportProgressTask.AutomaticLineageAnalysis,
                            TotalSteps =  ImportProgressStepEnum.steps[ImportProgressTaskEnum.ImportProgressTask.AutomaticLineageAnalysis].Count()});
                DataSource.Add(
                    new ImportProgressRow(updateId, isUpdate, trackingConnectionParameters, trackingImportParameters)
                        {Task = ImportProgressTaskEnum.ImportProgressTask.AutomaticLineageSQLParsing,
                            TotalSteps =  ImportProgressStepEnum.steps[ImportProgressTaskEnum.ImportProgressTask.AutomaticLineageSQLParsing].Count()});
            }

            if (canImportRowCountAndStatistics)
            {
                DataSource.Add(
                    new ImportProgressRow(updateId, isUpdate, trackingConnectionParameters, trackingImportParameters)
                        {Task = ImportProgressTaskEnum.ImportProgressTask.ExternalDataStatisticsImport,
                            TotalSteps =  ImportProgressStepEnum.steps[ImportProgressTaskEnum.ImportProgressTask.ExternalDataStatisticsImport].Count()});
            }

            if (canImportReportsUsage)
            {
                DataSource.Add(
                    new ImportProgressRow(updateId, isUpdate, trackingConnectionParameters, trackingImportParameters)
                        {Task = ImportProgressTaskEnum.ImportProgressTask.ReportUsageImport,
                            TotalSteps =  ImportProgressStepEnum.steps[ImportProgressTaskEnum.ImportProgressTask.ReportUsageImport].Count()});
            }

            // Synchronization is added unconditionally and last, so its index is always
            // DataSource.Count - 1.
            DataSource.Add(new ImportProgressRow(updateId, isUpdate, trackingConnectionParameters, trackingImportParameters)
                { Task = ImportProgressTaskEnum.ImportProgressTask.Synchronization, TotalSteps = ImportProgressStepEnum.steps[ImportProgressTaskEnum.ImportProgressTask.Synchronization].Count() });
        }

        public int GetRowIndex(ImportProgressStepEnum.ImportProgressStep step)
        {
            // Rows exist per task, not per step, so the step is first mapped to the task that owns
            // it.
            ImportProgressTaskEnum.ImportProgressTask task = ImportProgressStepEnum.GetTask(step);
            return GetRowIndex(task);
        }

        public int GetRowIndex(ImportProgressTaskEnum.ImportProgressTask task)
        {
            // Linear scan returning the first match. SetDataSource adds each task at most once, so
            // the first match is the only one.
            for (int i = 0; i < DataSource.Count; i++)
            {
                if (task == DataSource[i].Task)
                    return i;
            }

            // A task with no row maps to index 0. For example, UpdateRowObjects for SqlParsing
            // when parseSQL was false adds the count to the Scope row.
            return 0;
        }

        public int UpdateRowDetails(ImportProgressTaskEnum.ImportProgressTask task, string details)
        {
            int rowNumber = GetRowIndex(task);

            DataSource[rowNumber].Details = details;
            return rowNumber;
        }

        /// <summary>
        /// Status is read before Step and Details are set and compared afterwards. The returned
        /// flag tells the caller whether the row's status differs after the step advanced.
        /// </summary>
        public (int rowNumber, bool statusChanged) UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep step, string details)
        {
            int rowNumber = GetRowIndex(step);

            var task = DataSource[rowNumber];
            var previousStatus = task.Status;

            task.Step += 1;
            task.Details = details;

            return (rowNumber, previousStatus != task.Status);
        }

        public int UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask task, int objectsCount)
        {
            var rowNumber = GetRowIndex(task);
            // Adds to the count rather than replacing it, so repeated calls accumulate across
            // batches.
            DataSource[rowNumber].ObjectsCount += objectsCount;

            return rowNumber;
        }

        public int SetError(ImportProgressTaskEnum.ImportProgressTask task, string message)
        {
            // With no list yet, returns 0 without recording anything.
            if (DataSource == null) return 0;

            int rowNumber = GetRowIndex(task);

            DataSource[rowNumber].ErrorMessages = message;
            DataSource[rowNumber].Status = ImportProgressStatusEnum.ImportProgressStatus.Error;

            return rowNumber;
        }

        public int SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask task)
        {
            // Checking for a matching row first keeps the index-0 fallback in GetRowIndex from
            // cancelling the Scope row. Both the no-list case and the no-row case return 0.
            if (DataSource?.Any(x => x.Task == task) != true) return 0;

            var rowNumber = GetRowIndex(task);

            // Only tasks in the cancellable set are changed. Any other task returns 0 and its row
            // is left as it was.
            if (!ImportProgressTaskEnum.GetTasksThatCanBeCanceled().Contains(DataSource[rowNumber].Task)) return 0;
            
            DataSource[rowNumber].Status = ImportProgressStatusEnum.ImportProgressStatus.Canceled;
            DataSource[rowNumber].Details = "User canceled task";

            return rowNumber;
        }

        /// <summary>
        /// Works like UpdateRowProgress but advances by a given count and leaves Details untouched.
        /// Example: Step 3 with steps 5 becomes 8, and the flag reports whether Status differs
        /// afterwards.
        /// </summary>
        public (int rowNumber, bool statusChanged) AddProgressSteps(ImportProgressTaskEnum.ImportProgressTask task, int steps)
        {
            int rowNumber = GetRowIndex(task);

            var dataSourceRecord = DataSource[rowNumber];
            var previousStatus = dataSourceRecord.Status;

            dataSourceRecord.Step += steps;

            return (rowNumber, previousStatus != dataSourceRecord.Status);
        }

        public void UpdateRowTrackingData(ImportProgressTaskEnum.ImportProgressTask task, TrackingImportProgressSqlParsingStartedParameters trackingParameters)
        {
            int rowNumber = GetRowIndex(task);

            DataSource[rowNumber].TrackingImportProgressParameters = trackingParameters;
        }

        public bool IsTaskCanceled(ImportProgressTaskEnum.ImportProgressTask task)
        {
            // A missing row reads as not canceled.
            var taskRow = DataSource.FirstOrDefault(x => x.Task == task);
            
            // A cancellation still in progress already counts as canceled, as does one that has
            // finished.
            return taskRow != null && (taskRow.Status == ImportProgressStatusEnum.ImportProgressStatus.CancellationInProgress || taskRow.Status == ImportProgressStatusEnum.ImportProgressStatus.Canceled);
        }

        public void SetTaskTotalSteps(ImportProgressTaskEnum.ImportProgressTask task, int totalSteps)
        {
            // A task without a row is ignored silently.
            var taskRow = DataSource.FirstOrDefault(x => x.Task == task);

            if (taskRow == null)
                return;
            
            taskRow.TotalSteps = totalSteps;
        }

        public void MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask task)
        {
            var taskRow = DataSource.FirstOrDefault(x => x.Task == task);

            if (taskRow == null)
                return;
            
            // Jumps straight to TotalSteps whatever the current step is, so the row shows as full.
            taskRow.Step = taskRow.TotalSteps;
        }

        /// <summary>
        /// Marks every row, including Synchronization, as successful and complete with zero elapsed
        /// seconds.
        /// </summary>
        public void UpdateProgressWhenImportNotRequired()
        {
            DataSource.ForEach(x =>
            {
                x.Status = ImportProgressStatusEnum.ImportProgressStatus.Success;
                x.Step = x.TotalSteps;
                x.Details = "Import not required";
                x.Seconds = 0;
            });
        }

        public void UpdateProgressWhenImportNotRequiredButImportStatistics()
        {
            // Leaves the statistics and synchronization rows untouched so they can still show that
            // work. ToList is needed because ForEach is a List method, not a LINQ one.
            DataSource.Where(y => y.Task != ImportProgressTaskEnum.ImportProgressTask.ExternalDataStatisticsImport && y.Task != ImportProgressTaskEnum.ImportProgressTask.Synchronization).ToList().ForEach(x =>
            {
                x.Status = ImportProgressStatusEnum.ImportProgressStatus.Success;
                x.Step = x.TotalSteps;
                x.Details = "Import not required";
                x.Seconds = 0;
            });
        }

        public void UpdateProgressWhenImportNotRequiredButImportReportsUsage()
        {
            // Same as the statistics variant, but keeps the reports-usage and synchronization rows
            // untouched.
            DataSource.Where(y => y.Task != ImportProgressTaskEnum.ImportProgressTask.ReportUsageImport && y.Task != ImportProgressTaskEnum.ImportProgressTask.Synchronization).ToList().ForEach(x =>
            {
                x.Status = ImportProgressStatusEnum.ImportProgressStatus.Success;
                x.Step = x.TotalSteps;
                x.Details = "Import not required";
                x.Seconds = 0;
            });
        }

        public void SynchronizationCompleted()
        {
        }
    }
}
