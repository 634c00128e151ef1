/*
 * Passes import progress updates to a progress service and remembers the last task each update
 * touched, so that SetError and the parameterless SetStatusCanceled act on that task's row. When
 * the service is an ImportProgressUserControl, the constructor gives the control a reference back
 * to this manager and passes its cancel event on as this manager's TaskCanceled. Once
 * IsImportCanceled is true, the detail, progress, object, step, error and tracking-data updates
 * are dropped, but status, total-step and completion calls still reach the service. Calls that can
 * come from worker threads go through Control.Invoke onto the control's thread.
 */
using Brivitro.App.Data.EventArgsDef;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Tracking.Models;
using Brivitro.Tracking.Interfaces;
using Brivitro.Tracking.Models;
using System;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.ImportProgress
{
    public class ImportProgressManager : IImportProgressManager
    {
        private readonly IImportProgressService importProgressService;
        /// <summary>
        /// Set by UpdateRowDetails, UpdateRowProgress, UpdateRowObjects and AddProgressSteps, and
        /// read by SetError and SetStatusCanceled(). Until one of those setters runs, it holds the
        /// enum's default value.
        /// </summary>
        private ImportProgressTaskEnum.ImportProgressTask actualTask;

        public event EventHandler TaskCanceled;
        public bool IsImportCanceled { get; set; }

        public ImportProgressManager(IImportProgressService importProgressService)
        {
            this.importProgressService = importProgressService;

            // Only the concrete user control gets the back-reference and the cancel subscription.
            // With any other service, this manager never raises TaskCanceled.
            if (this.importProgressService is ImportProgressUserControl progressControl)
            {
                progressControl.Setup(this);
                progressControl.TaskCanceled += ProgressUserControl_TaskCanceled;
            }
        }

        private void ProgressUserControl_TaskCanceled(object sender, EventArgs e)
        {
            // Only events that carry typed task arguments are passed on. The original args go to
            // subscribers unchanged, so they can read which task was canceled.
            if (e is not GenericEventArgs<ImportProgressTaskEnum.ImportProgressTask>)
            {
                return;
            }

            TaskCanceled?.Invoke(this, e);
        }

        public void SetDataSource(
            bool importAutomaticLineage,
            int updateId,
            bool isUpdate,
            bool parseSQL,
            bool canImportRowCountAndStatistics,
            bool canImportReportsUsage,
            TrackingConnectionParameters trackingConnectionParameters,
            TrackingImportParameters trackingImportParameters)
        {
            importProgressService.SetDataSource(
                importAutomaticLineage,
                updateId,
                isUpdate,
                parseSQL,
                canImportRowCountAndStatistics,
                canImportReportsUsage,
                trackingConnectionParameters,
                trackingImportParameters);
        }

        public void UpdateRowDetails(ImportProgressTaskEnum.ImportProgressTask task, string details)
        {
            // The early return also leaves actualTask unchanged, so a cancelled import keeps the
            // last task recorded before cancellation.
            if (IsImportCanceled) return;
            importProgressService.UpdateRowDetails(task, details);
            // Recorded after the service call so that a later SetError attaches to this task.
            this.actualTask = task;
        }

        public void UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep step)
        {
            if (IsImportCanceled) return;
            // One step value gives both the details text and the task it belongs to. That task
            // becomes actualTask.
            var details = ImportProgressStepEnum.GetDetails(step);
            importProgressService.UpdateRowProgress(step, details);
            this.actualTask = ImportProgressStepEnum.GetTask(step);
        }

        public void UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask task, int objectsCount)
        {
            if (IsImportCanceled) return;
            importProgressService.UpdateRowObjects(task, objectsCount);
            this.actualTask = task;
        }

        public void AddProgressSteps(ImportProgressTaskEnum.ImportProgressTask task, int steps)
        {
            if (IsImportCanceled) return;
            importProgressService.AddProgressSteps(task, steps);
            this.actualTask = task;
        }

        public void SetError(string message)
        {
            if (IsImportCanceled) return;
            // The error goes to the task of the most recent update call, not to a task chosen by
            // the caller.
            importProgressService.SetError(actualTask, message);
        }

        public bool IsTaskCancelled(ImportProgressTaskEnum.ImportProgressTask task)
        {
            // When called off the UI thread, the method calls itself again through Invoke on the
            // control's thread. There InvokeRequired is false, so the else branch reads the
            // service. Invoke blocks until it returns the boxed bool.
            if (importProgressService is ImportProgressUserControl control
                && control.InvokeRequired)
            {
                var d = new ReadComboDelegate(IsTaskCancelled);
                return (bool)control.Invoke(d, new object[] { task });
            }
            else
            {
                return importProgressService.IsTaskCanceled(task);
            }
        }

        /// <summary>
        /// Not gated by IsImportCanceled, so a row can still be marked canceled after the
        /// import-wide flag is set.
        /// </summary>
        public void SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask task)
        {
            importProgressService.SetStatusCanceled(task);
        }

        public void SetStatusCanceled()
        {
            SetStatusCanceled(actualTask);
        }

        public void SynchronizationCompleted()
        {
            importProgressService.SynchronizationCompleted();
        }

        public void UpdateRowTrackingData(ImportProgressTaskEnum.ImportProgressTask task, TrackingImportProgressSqlParsingStartedParameters trackingParameters)
        {
            if (IsImportCanceled) return;
            importProgressService.UpdateRowTrackingData(task, trackingParameters);
        }

        /// <summary>
        /// Has the same signature as IsTaskCancelled, so Control.Invoke can call that method
        /// through it.
        /// </summary>
        private delegate bool ReadComboDelegate(ImportProgressTaskEnum.ImportProgressTask task);

        public void SetTaskTotalSteps(ImportProgressTaskEnum.ImportProgressTask task, int totalSteps)
        {
            importProgressService.SetTaskTotalSteps(task, totalSteps);
        }

        public void MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask task)
        {
            importProgressService.MarkRowProgressAsComplete(task);
        }

        public void UpdateProgressWhenImportNotRequired()
        {
            // Control.Invoke is synchronous, so the caller waits until the service has updated its
            // rows on the UI thread.
            if (importProgressService is ImportProgressUserControl control && control.InvokeRequired)
                control.Invoke((MethodInvoker)(() => importProgressService.UpdateProgressWhenImportNotRequired()));
            else
                importProgressService.UpdateProgressWhenImportNotRequired();
        }

        public void UpdateProgressWhenImportNotRequiredAndImportStatistics()
        {
            if (importProgressService is ImportProgressUserControl control && control.InvokeRequired)
                control.Invoke((MethodInvoker)(() => importProgressService.UpdateProgressWhenImportNotRequiredButImportStatistics()));
            else
                importProgressService.UpdateProgressWhenImportNotRequiredButImportStatistics();
        }

        public void UpdateProgressWhenImportNotRequiredAndImportReportsUsage()
        {
            if (importProgressService is ImportProgressUserControl control && control.InvokeRequired)
                control.Invoke((MethodInvoker)(() => importProgressService.UpdateProgressWhenImportNotRequiredButImportReportsUsage()));
            else
                importProgressService.UpdateProgressWhenImportNotRequiredButImportReportsUsage();
        }
    }
}
