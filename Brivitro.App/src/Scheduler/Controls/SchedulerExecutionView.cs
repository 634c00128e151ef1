/*
 * Lays out one execution as a stack of top-docked labels above a tab control, each label filled by
 * its own setter. SetParameters places three sub-views, passed in by the caller, into the tabs.
 * The task id passed to SetTaskIdLabel is kept in a field so a later click on the task label can
 * raise OpenTask with it. The setters are independent and can run in any order. A repeat
 * SetParameters call replaces the views in the tabs rather than adding to them.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Brivitro.Scheduler.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// One execution of a task: its header, its properties and tabs with the status history, the
    /// connection and the task's options. Clicking the task id opens the task.
    /// </summary>
    public class SchedulerExecutionView : UserControl, ISchedulerExecutionView
    {
        private readonly LabelControl executionIdLabelControl;
        private readonly LabelControl createdAtLabelControl;
        private readonly LabelControl taskTypeLabelControl;
        private readonly LabelControl taskIdHyperlinkLabelControl;
        private readonly LabelControl dataSourceLabelControl;
        private readonly LabelControl propertiesLabelControl;
        private readonly XtraTabControl executionXtraTabControl;
        private readonly XtraTabPage statusHistoryXtraTabPage;
        private readonly XtraTabPage connectionXtraTabPage;
        private readonly XtraTabPage detailsXtraTabPage;
        /// <summary>
        /// Last id passed to SetTaskIdLabel; until then it is null, and clicking the task label
        /// does nothing.
        /// </summary>
        private string taskId;

        public SchedulerExecutionView()
        {
            executionIdLabelControl = CreateLabel("executionIdLabelControl");
            createdAtLabelControl = CreateLabel("createdAtLabelControl");
            taskTypeLabelControl = CreateLabel("taskTypeLabelControl");
            taskIdHyperlinkLabelControl = new LabelControl { Name = "taskIdHyperlinkLabelControl", Dock = DockStyle.Top, Cursor = Cursors.Hand };
            // A null or empty id raises nothing, so OpenTask listeners never receive an empty id.
            taskIdHyperlinkLabelControl.Click += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(taskId))
                {
                    OpenTask?.Invoke(taskId);
                }
            };
            dataSourceLabelControl = CreateLabel("dataSourceLabelControl");
            propertiesLabelControl = CreateLabel("propertiesLabelControl");
            propertiesLabelControl.AutoSize = true;

            // Fill docking makes the tab control take whatever space is left below the top-docked
            // labels.
            executionXtraTabControl = new XtraTabControl { Name = "executionXtraTabControl", Dock = DockStyle.Fill };
            statusHistoryXtraTabPage = new XtraTabPage { Name = "statusHistoryXtraTabPage", Text = "Status history" };
            connectionXtraTabPage = new XtraTabPage { Name = "connectionXtraTabPage", Text = "Connection" };
            detailsXtraTabPage = new XtraTabPage { Name = "detailsXtraTabPage", Text = "Details" };
            executionXtraTabControl.TabPages.Add(statusHistoryXtraTabPage);
            executionXtraTabControl.TabPages.Add(connectionXtraTabPage);
            executionXtraTabControl.TabPages.Add(detailsXtraTabPage);

            // Windows Forms docks children from the last added to the first, so the last added top
            // label ends up highest. This order stacks execution id, created at, type, task, data
            // source and properties from the top, with the tab control filling the rest.
            Controls.Add(executionXtraTabControl);
            Controls.Add(propertiesLabelControl);
            Controls.Add(dataSourceLabelControl);
            Controls.Add(taskIdHyperlinkLabelControl);
            Controls.Add(taskTypeLabelControl);
            Controls.Add(createdAtLabelControl);
            Controls.Add(executionIdLabelControl);
        }

        public event Action<string> OpenTask;

        public void SetParameters(ISchedulerStatusHistoryView schedulerStatusHistoryView, ISchedulerConnectionDetailsView schedulerConnectionDetailsView,
            ISchedulerTaskDetailsView schedulerTaskDetailsView)
        {
            // The as cast gives null for a view that is not a Control, and AddView then leaves
            // that tab empty.
            AddView(statusHistoryXtraTabPage, schedulerStatusHistoryView as Control);
            AddView(connectionXtraTabPage, schedulerConnectionDetailsView as Control);
            AddView(detailsXtraTabPage, schedulerTaskDetailsView as Control);
        }

        public void SetCreatedAtLabel(DateTime? createdAt)
        {
            // The nullable value is converted to local time and shown in the current culture's
            // short date and time "g" format; null shows "-".
            createdAtLabelControl.Text = "Created at: " + (createdAt?.ToLocalTime().ToString("g") ?? "-");
        }

        public void SetDataSourceLabel(int databaseId, string databaseTitle, string documentationType, string documentationClass)
        {
            // For example, title T, type A, class B and id 7 give "Data source: T (A, B, id 7)".
            dataSourceLabelControl.Text = $"Data source: {databaseTitle} ({documentationType}, {documentationClass}, id {databaseId})";
        }

        public void SetExecutionId(long executionId)
        {
            // The long is turned into plain decimal digits by string concatenation.
            executionIdLabelControl.Text = "Execution: " + executionId;
        }

        public void SetExecutionProperties(IDictionary<string, string> executionProperties)
        {
            // Each entry becomes a "key: value" line in the dictionary's enumeration order; null
            // clears the label.
            propertiesLabelControl.Text = executionProperties == null
                ? string.Empty
                : string.Join(Environment.NewLine, executionProperties.Select(x => $"{x.Key}: {x.Value}"));
        }

        public void SetTaskIdLabel(string taskId)
        {
            this.taskId = taskId;
            taskIdHyperlinkLabelControl.Text = "Task: " + taskId;
        }

        public void SetTaskType(JobType taskType)
        {
            // Concatenation uses the enum's ToString, so the member name is shown.
            taskTypeLabelControl.Text = "Type: " + taskType;
        }

        public void SetDetailsTabVisibility(bool visible)
        {
            // PageVisible hides the tab and its header, but the page and its hosted view stay in
            // the tab collection, ready to be shown again.
            detailsXtraTabPage.PageVisible = visible;
        }

        private static LabelControl CreateLabel(string name)
        {
            return new LabelControl { Name = name, Dock = DockStyle.Top };
        }

        private static void AddView(XtraTabPage page, Control view)
        {
            // Clearing first means a repeated call replaces the page's content instead of stacking
            // a second view; a null view leaves the page empty.
            page.Controls.Clear();
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                page.Controls.Add(view);
            }
        }
    }
}
