using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.Helpers.Threading
{
    /// <summary>
    /// Passes the progress of a long operation to the background worker it runs on, as the text of
    /// the step under way. Without a worker, or when the worker does not report progress, the
    /// text goes nowhere.
    /// </summary>
    public class BackgroundWorkerManager
    {
        public BackgroundWorkerManager(BackgroundWorker backgroundWorker)
        {
            BackgroundWorker = backgroundWorker;
        }

        public BackgroundWorker BackgroundWorker { get; }

        /// <summary>
        /// Reports the step as the user state of a progress change; the percentage stays 0.
        /// </summary>
        /// <summary>
        /// Shows the lines, one under the other, as the worker's current progress text.
        /// </summary>
        public void SetMessage(IEnumerable<string> messageLines)
        {
            ReportProgress(string.Join(Environment.NewLine, messageLines ?? Array.Empty<string>()));
        }

        public void ReportProgress(string message)
        {
            if (BackgroundWorker != null && BackgroundWorker.WorkerReportsProgress)
            {
                BackgroundWorker.ReportProgress(0, message);
            }
        }
    }
}
