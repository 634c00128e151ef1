using Brivitro.Model.Data.StewardHub.Models;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
    /// <summary>
    /// A dashboard tile with one progress bar: how much of a task is done, and a link that opens
    /// the task's summary.
    /// </summary>
    public class DashboardItemSummaryBase : DashboardItemBase
    {
        protected readonly LabelControl titleLabel;
        protected readonly LabelControl progressLabel;
        protected readonly ProgressBar progressBar;
        protected readonly LabelControl openDashboardLink;
        private readonly StewardHubSummaryData summaryData;

        public override int DashboardItemHeight { get; } = 90;

        public DashboardItemSummaryBase(StewardHubSummaryData summaryData)
        {
            this.summaryData = summaryData;
            titleLabel = new LabelControl { Dock = DockStyle.Top, Name = "titleLabel", Text = summaryData.Title };
            progressLabel = new LabelControl { Dock = DockStyle.Top, Name = "progressLabel", Text = summaryData.ProgressDescription };
            progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 16, Name = "progressBar" };
            openDashboardLink = new LabelControl
            {
                Dock = DockStyle.Bottom,
                Name = "openDashboardLink",
                AllowHtmlString = true,
                Text = $"<href>{summaryData.LinkText}</href>"
            };
            Controls.Add(progressBar);
            Controls.Add(progressLabel);
            Controls.Add(titleLabel);
            Controls.Add(openDashboardLink);
        }

        /// <summary>
        /// Shows the share of the total that is done, e.g. 12 remaining of 40 shows 70% (28/40);
        /// a total of 0 shows 0%.
        /// </summary>
        public void SetCounter(int remainingCount, int totalCount)
        {
            int done = totalCount - remainingCount;
            int percent = totalCount > 0 ? done * 100 / totalCount : 0;
            progressBar.Value = percent < 0 ? 0 : percent > 100 ? 100 : percent;
            progressLabel.Text = $"{summaryData.ProgressDescription}: {percent}% ({done}/{totalCount})";
        }
    }
}
