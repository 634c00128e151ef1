using System;
using System.ComponentModel;

namespace Brivitro.App.Tools.Export
{
    /// <summary>
    /// The background worker of exports and other long runs. Progress is kept in percent: a run
    /// sets the share of the bar it owns (SetTotalProgressStep), divides it among its items
    /// (DivideProgressStep) and moves on by one item at a time (IncreaseProgress). Reporting after
    /// the user cancelled throws OperationCanceledException, which ends the run.
    /// </summary>
    public class BackgroundProcessingWorker : BackgroundWorker
    {
        private double totalProgressStep = 100;
        private double progressStep = 100;
        private double progress;

        public BackgroundProcessingWorker()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Set when the run met an error (the user has been told).
        /// </summary>
        public bool HasError { get; set; }

        /// <summary>
        /// Set when the run finished, whatever its outcome.
        /// </summary>
        public bool HasResult { get; set; }

        /// <summary>
        /// The progress reached, 0 to 100.
        /// </summary>
        public int Progress => (int)Math.Min(100, Math.Round(progress));

        public void SetTotalProgressStep(double step)
        {
            totalProgressStep = step;
            progressStep = step;
        }

        /// <summary>
        /// Divides the total step evenly among count items; no items leave the step whole.
        /// </summary>
        public void DivideProgressStep(int count)
        {
            progressStep = count > 0 ? totalProgressStep / count : totalProgressStep;
        }

        /// <summary>
        /// Moves the progress on by one step and reports it.
        /// </summary>
        public void IncreaseProgress()
        {
            ThrowIfCancellationPending();
            progress = Math.Min(100, progress + progressStep);
            if (IsBusy)
            {
                ReportProgress(Progress);
            }
        }

        /// <summary>
        /// Reports a message, at the given percent or at the progress reached.
        /// </summary>
        public void ReportProgress(string message, int? percent = null)
        {
            ThrowIfCancellationPending();
            if (percent.HasValue)
            {
                progress = percent.Value;
            }
            if (IsBusy)
            {
                ReportProgress(Progress, message);
            }
        }

        /// <summary>
        /// Marks the run as finished.
        /// </summary>
        public void SetResult()
        {
            HasResult = true;
        }

        public void ThrowIfCancellationPending()
        {
            if (CancellationPending)
            {
                throw new OperationCanceledException();
            }
        }
    }
}
