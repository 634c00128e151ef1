/*
 * Implements IImportProgressService by passing every call to an ImportProgressService whose rows
 * are bound to a DevExpress grid. Each call that changes rows is followed by a redraw, and that
 * redraw also decides whether the cancel button is enabled. SetDataSource binds the grid, and
 * Setup hands over the manager that the cancel handler consults. A click on the cancel button
 * cancels nothing itself. It raises TaskCanceled with the running task that can be canceled and
 * leaves the rest to the import.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Data.EventArgsDef;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tracking.Models;
using Brivitro.Tracking.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.UserControls.ImportProgress
{
    /// <summary>
    /// Shows the progress of an import, one row per task (status, progress, objects, time,
    /// details); the rows are kept by an <see cref="ImportProgressService"/> and the grid is
    /// redrawn after each change. The user can cancel the task in progress.
    /// </summary>
    public class ImportProgressUserControl : UserControl, IImportProgressService
    {
        /// <summary>
        /// Holds the rows shown in the grid and all progress bookkeeping; every progress call below
        /// is delegated to it.
        /// </summary>
        private readonly ImportProgressService importProgressService = new ImportProgressService();
        private readonly GridControl gridControl = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView gridView = new GridView();
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly SimpleButton cancelTaskSimpleButton = new SimpleButton { Text = "Cancel task", Width = 100, Enabled = false };

        /// <summary>
        /// Null until Setup runs; the cancel handler then treats the import as not canceled.
        /// </summary>
        private ImportProgressManager importProgressManager;

        /// <summary>
        /// Raised with <see cref="GenericEventArgs{T}"/> of the task the user canceled.
        /// </summary>
        public event EventHandler TaskCanceled;

        public ImportProgressUserControl()
        {
            gridControl.MainView = gridView;
            gridView.OptionsView.ShowGroupPanel = false;
            // Columns are added by hand below, so only the listed row properties appear, in this
            // order.
            gridView.OptionsBehavior.AutoPopulateColumns = false;
            gridView.OptionsBehavior.Editable = false;
            // nameof ties each column to its ImportProgressRow property, so renaming the property
            // carries over to the column's field name.
            AddColumn(nameof(ImportProgressRow.Icon), " ").Width = 24;
            AddColumn(nameof(ImportProgressRow.TaskString), "Task");
            AddColumn(nameof(ImportProgressRow.StatusString), "Status");
            AddColumn(nameof(ImportProgressRow.Progress), "Progress (%)");
            AddColumn(nameof(ImportProgressRow.ObjectsCount), "Objects");
            AddColumn(nameof(ImportProgressRow.Time), "Time");
            AddColumn(nameof(ImportProgressRow.Details), "Details");

            buttonsPanel.Controls.Add(cancelTaskSimpleButton);
            Controls.Add(gridControl);
            Controls.Add(buttonsPanel);
            cancelTaskSimpleButton.Click += CancelTaskSimpleButton_Click;
        }

        /// <summary>
        /// Called by the manager that drives this control.
        /// </summary>
        public void Setup(ImportProgressManager importProgressManager)
        {
            this.importProgressManager = importProgressManager;
        }

        public void SetDataSource(bool importAutomaticLineage, int updateId, bool isUpdate, bool parseSQL, bool canImportRowCountAndStatistics,
            bool canImportReportsUsage, TrackingConnectionParameters trackingConnectionParameters, TrackingImportParameters trackingImportParameters)
        {
            importProgressService.SetDataSource(importAutomaticLineage, updateId, isUpdate, parseSQL, canImportRowCountAndStatistics,
                canImportReportsUsage, trackingConnectionParameters, trackingImportParameters);
            // The grid is bound only here, after the service has received the import options, and
            // is redrawn at once.
            gridControl.DataSource = importProgressService.DataSource;
            RefreshRows();
        }

        /// <summary>
        /// The members below forward to the service. Those that change rows redraw through
        /// Refreshed or RefreshRows. The row index lookups, the canceled-state check and
        /// UpdateRowTrackingData return without redrawing.
        /// </summary>
        public (int rowNumber, bool statusChanged) AddProgressSteps(ImportProgressTaskEnum.ImportProgressTask task, int steps) => Refreshed(importProgressService.AddProgressSteps(task, steps));
        public int GetRowIndex(ImportProgressStepEnum.ImportProgressStep step) => importProgressService.GetRowIndex(step);
        public int GetRowIndex(ImportProgressTaskEnum.ImportProgressTask task) => importProgressService.GetRowIndex(task);
        public bool IsTaskCanceled(ImportProgressTaskEnum.ImportProgressTask task) => importProgressService.IsTaskCanceled(task);
        public void MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask task) { importProgressService.MarkRowProgressAsComplete(task); RefreshRows(); }
        public int SetError(ImportProgressTaskEnum.ImportProgressTask task, string message) => Refreshed(importProgressService.SetError(task, message));
        public int SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask task) => Refreshed(importProgressService.SetStatusCanceled(task));
        public void SetTaskTotalSteps(ImportProgressTaskEnum.ImportProgressTask task, int totalSteps) { importProgressService.SetTaskTotalSteps(task, totalSteps); RefreshRows(); }
        public void UpdateProgressWhenImportNotRequired() { importProgressService.UpdateProgressWhenImportNotRequired(); RefreshRows(); }
        public void UpdateProgressWhenImportNotRequiredButImportStatistics() { importProgressService.UpdateProgressWhenImportNotRequiredButImportStatistics(); RefreshRows(); }
        public void UpdateProgressWhenImportNotRequiredButImportReportsUsage() { importProgressService.UpdateProgressWhenImportNotRequiredButImportReportsUsage(); RefreshRows(); }
        public int UpdateRowDetails(ImportProgressTaskEnum.ImportProgressTask task, string details) => Refreshed(importProgressService.UpdateRowDetails(task, details));
        public int UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask task, int objectsCount) => Refreshed(importProgressService.UpdateRowObjects(task, objectsCount));
        public (int rowNumber, bool statusChanged) UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep step, string details) => Refreshed(importProgressService.UpdateRowProgress(step, details));
        public void UpdateRowTrackingData(ImportProgressTaskEnum.ImportProgressTask task, TrackingImportProgressSqlParsingStartedParameters trackingParameters) => importProgressService.UpdateRowTrackingData(task, trackingParameters);
        public void SynchronizationCompleted() { importProgressService.SynchronizationCompleted(); RefreshRows(); }

        /// <summary>
        /// Redraws, then returns the service's result unchanged, so a one-line forwarder can both
        /// return a value and refresh the grid.
        /// </summary>
        private T Refreshed<T>(T result)
        {
            RefreshRows();
            return result;
        }

        /// <summary>
        /// Redraws the rows (on the control's thread) and enables cancelling while a task that can
        /// be canceled runs.
        /// </summary>
        private void RefreshRows()
        {
            // Progress calls may arrive from a worker thread. BeginInvoke queues the redraw
            // without waiting for it, so the caller is not blocked and the redraw runs later on
            // the control's thread.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)RefreshRows);
                return;
            }

            gridView.RefreshData();
            // The button follows the rows: it is enabled only while some row is in progress and
            // that row's task is one that can be canceled.
            cancelTaskSimpleButton.Enabled = GetCancelableTaskInProgress() != null;
        }

        private ImportProgressRow GetCancelableTaskInProgress()
        {
            // Before SetDataSource the data source is null, so the result is null and the button
            // stays disabled; when several rows match, the first one is taken.
            return importProgressService.DataSource?.FirstOrDefault(x => x.Status == ImportProgressStatusEnum.ImportProgressStatus.InProgress
                && ImportProgressTaskEnum.GetTasksThatCanBeCanceled().Contains(x.Task));
        }

        private void CancelTaskSimpleButton_Click(object sender, EventArgs e)
        {
            ImportProgressRow row = GetCancelableTaskInProgress();
            // A click after the import was already canceled, or after the task has stopped
            // running, does nothing.
            if (row == null || importProgressManager?.IsImportCanceled == true)
            {
                return;
            }

            // The import itself stops the task and reports it canceled.
            cancelTaskSimpleButton.Enabled = false;
            // The button was disabled just before this, so a second click cannot raise the event
            // twice for the same task; the next redraw enables it again if a task that can be
            // canceled is still in progress.
            TaskCanceled?.Invoke(this, new GenericEventArgs<ImportProgressTaskEnum.ImportProgressTask>(row.Task));
        }

        private GridColumn AddColumn(string fieldName, string caption)
        {
            // AddVisible shows the column at once and returns it, so the caller can set its width.
            return gridView.Columns.AddVisible(fieldName, caption);
        }
    }
}
