/*
 * Hosts the scheduler's task, execution and agent views in tabs under a ribbon whose buttons only
 * forward clicks to async presenter events. The presenter installs the three views with Setup,
 * switches tabs, and enables the task and execution buttons from the focused row. It also toggles
 * the warning labels shown above the tabs. Long work appears in a bottom progress panel:
 * ShowProgress keeps the presenter's token source so the panel's Cancel button can cancel it, and
 * HideProgress drops it. Loaded is raised from the form's Load event.
 */
using Brivitro.App.Common;
using Brivitro.App.Scheduler.Controls;
using Brivitro.CustomControls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Forms
{
    /// <summary>
    /// Scheduler window: tabs with the tasks, the executions and the agents, ribbon buttons for the
    /// task and execution actions, warning messages about the agents and a progress bar that can
    /// cancel a refresh.
    /// </summary>
    public class SchedulerDashboardView : BaseRibbonForm, ISchedulerDashboardView
    {
        private readonly RibbonControl ribbonControl;
        private readonly BarButtonItem addTasksBarButtonItem;
        private readonly BarButtonItem editTaskBarButtonItem;
        private readonly BarButtonItem triggerTaskBarButtonItem;
        private readonly BarButtonItem deleteTaskBarButtonItem;
        private readonly BarButtonItem newExecutionBarButtonItem;
        private readonly BarButtonItem deleteExecutionBarButtonItem;
        private readonly BarButtonItem refreshBarButtonItem;
        private readonly XtraTabControl dashboardXtraTabControl;
        private readonly XtraTabPage tasksXtraTabPage;
        private readonly XtraTabPage executionsXtraTabPage;
        private readonly XtraTabPage agentsXtraTabPage;
        private readonly LabelControl noAgentsLabelControl;
        private readonly LabelControl agentsOutOfDateLabelControl;
        private readonly LabelControl schedulerRemovedLabelControl;
        private readonly Panel progressPanel;
        private readonly LabelControl progressLabelControl;
        private readonly SimpleButton cancelProgressSimpleButton;
        /// <summary>
        /// Held only between ShowProgress and HideProgress; this view never creates or disposes a
        /// source.
        /// </summary>
        private CancellationTokenSource progressCancellationTokenSource;

        public SchedulerDashboardView()
        {
            ribbonControl = new RibbonControl { Name = "ribbonControl", Dock = DockStyle.Top };
            // The event is read at click time, so handlers subscribed after construction are still
            // reached, and a click with no subscriber does nothing.
            addTasksBarButtonItem = CreateButton("addTasksBarButtonItem", "Add tasks", async () => { if (AddTasks != null) { await AddTasks(); } });
            editTaskBarButtonItem = CreateButton("editTaskBarButtonItem", "Edit task", async () => { if (EditTask != null) { await EditTask(); } });
            triggerTaskBarButtonItem = CreateButton("triggerTaskBarButtonItem", "Run now", async () => { if (TriggerTask != null) { await TriggerTask(); } });
            deleteTaskBarButtonItem = CreateButton("deleteTaskBarButtonItem", "Delete task", async () => { if (DeleteTask != null) { await DeleteTask(); } });
            newExecutionBarButtonItem = CreateButton("newExecutionBarButtonItem", "Run again", async () => { if (NewExecutionFromExisting != null) { await NewExecutionFromExisting(); } });
            deleteExecutionBarButtonItem = CreateButton("deleteExecutionBarButtonItem", "Delete execution", async () => { if (DeleteExecution != null) { await DeleteExecution(); } });
            // Refresh is the only action that passes an argument, and this button always passes
            // true.
            refreshBarButtonItem = CreateButton("refreshBarButtonItem", "Refresh", async () => { if (RefreshData != null) { await RefreshData(true); } });
            RibbonPage page = new RibbonPage("Scheduler");
            RibbonPageGroup tasksGroup = new RibbonPageGroup("Tasks");
            RibbonPageGroup executionsGroup = new RibbonPageGroup("Executions");
            // An item must be in the ribbon's Items and linked into a group to appear; Refresh
            // sits in the Tasks group.
            foreach (BarButtonItem item in new[] { addTasksBarButtonItem, editTaskBarButtonItem, triggerTaskBarButtonItem, deleteTaskBarButtonItem, refreshBarButtonItem })
            {
                ribbonControl.Items.Add(item);
                tasksGroup.ItemLinks.Add(item);
            }

            foreach (BarButtonItem item in new[] { newExecutionBarButtonItem, deleteExecutionBarButtonItem })
            {
                ribbonControl.Items.Add(item);
                executionsGroup.ItemLinks.Add(item);
            }

            page.Groups.Add(tasksGroup);
            page.Groups.Add(executionsGroup);
            ribbonControl.Pages.Add(page);

            dashboardXtraTabControl = new XtraTabControl { Name = "dashboardXtraTabControl", Dock = DockStyle.Fill };
            tasksXtraTabPage = new XtraTabPage { Name = "tasksXtraTabPage", Text = "Tasks" };
            executionsXtraTabPage = new XtraTabPage { Name = "executionsXtraTabPage", Text = "Executions" };
            agentsXtraTabPage = new XtraTabPage { Name = "agentsXtraTabPage", Text = "Agents" };
            dashboardXtraTabControl.TabPages.Add(tasksXtraTabPage);
            dashboardXtraTabControl.TabPages.Add(executionsXtraTabPage);
            dashboardXtraTabControl.TabPages.Add(agentsXtraTabPage);

            // The three messages start hidden and appear only through the Show methods below.
            noAgentsLabelControl = CreateMessage("noAgentsLabelControl", "No scheduler agent is running, so no task will be executed.");
            agentsOutOfDateLabelControl = CreateMessage("agentsOutOfDateLabelControl", "Some scheduler agents run another version than this program.");
            schedulerRemovedLabelControl = CreateMessage("schedulerRemovedLabelControl", "The desktop scheduler will be removed in a future version.");

            progressLabelControl = new LabelControl { Name = "progressLabelControl", Dock = DockStyle.Fill };
            cancelProgressSimpleButton = new SimpleButton { Name = "cancelProgressSimpleButton", Text = "Cancel", Dock = DockStyle.Right };
            // After HideProgress the source is null, so a late click on Cancel does nothing.
            cancelProgressSimpleButton.Click += (sender, e) => progressCancellationTokenSource?.Cancel();
            progressPanel = new Panel { Name = "progressPanel", Dock = DockStyle.Bottom, Height = 30, Visible = false };
            progressPanel.Controls.Add(progressLabelControl);
            progressPanel.Controls.Add(cancelProgressSimpleButton);

            // Docking is laid out from the last added control. The ribbon therefore ends up
            // topmost, with the visible messages stacked below it and the progress panel at the
            // bottom. The tab control fills what remains, and hidden labels take no space.
            Controls.Add(dashboardXtraTabControl);
            Controls.Add(schedulerRemovedLabelControl);
            Controls.Add(agentsOutOfDateLabelControl);
            Controls.Add(noAgentsLabelControl);
            Controls.Add(progressPanel);
            Controls.Add(ribbonControl);
            ClientSize = new Size(1100, 700);
            Name = "SchedulerDashboardView";
            Text = "Scheduler";
            // Raised on Load rather than in the constructor, so a presenter that subscribes after
            // construction still receives it.
            Load += (sender, e) => Loaded?.Invoke();
        }

        public event AsyncEventHandler DeleteExecution;
        public event AsyncEventHandler NewExecutionFromExisting;
        public event AsyncEventHandler TriggerTask;
        public event AsyncEventHandler DeleteTask;
        public event RefreshDataHandler RefreshData;
        public event AsyncEventHandler AddTasks;
        public event Action Loaded;
        public event AsyncEventHandler EditTask;

        /// <summary>
        /// Brings forward the tab that holds the view.
        /// </summary>
        public void ActivateView(IBaseView baseView)
        {
            // Contains checks only a page's direct children, which is where AddView puts each
            // view. A view that is not a Control selects nothing.
            foreach (XtraTabPage tabPage in dashboardXtraTabControl.TabPages)
            {
                if (baseView is Control view && tabPage.Controls.Contains(view))
                {
                    dashboardXtraTabControl.SelectedTab = tabPage;
                }
            }
        }

        public void Setup(ISchedulerTasksView schedulerTasksView, ISchedulerExecutionsView schedulerExecutionsView, ISchedulerAgentsView schedulerAgentsView)
        {
            // Each view fills its tab; a view that is not a Control leaves the tab empty.
            AddView(tasksXtraTabPage, schedulerTasksView as Control);
            AddView(executionsXtraTabPage, schedulerExecutionsView as Control);
            AddView(agentsXtraTabPage, schedulerAgentsView as Control);
        }

        public void ShowProgress(string formTitle, CancellationTokenSource cancellationTokenSource)
        {
            // Any previous source is replaced without being cancelled.
            progressCancellationTokenSource = cancellationTokenSource;
            progressLabelControl.Text = formTitle;
            progressPanel.Visible = true;
        }

        public void HideProgress()
        {
            // Dropping the reference keeps the Cancel button from reaching an operation that has
            // finished.
            progressCancellationTokenSource = null;
            progressPanel.Visible = false;
        }

        public void ShowNoAgentsMessage() => noAgentsLabelControl.Visible = true;

        public void HideNoAgentsMessage() => noAgentsLabelControl.Visible = false;

        public void ShowAgentsOutOfDateMessage() => agentsOutOfDateLabelControl.Visible = true;

        public void HideAgentsOutOfDateMessage() => agentsOutOfDateLabelControl.Visible = false;

        /// <summary>
        /// Nothing in this class hides this message again once it is shown.
        /// </summary>
        public void ShowSchedulerWillBeRemovedInfo() => schedulerRemovedLabelControl.Visible = true;

        public void SetTasksRibbonButtons(bool isTaskFocused)
        {
            // The three task actions follow the focus together, while Add tasks and Refresh stay
            // enabled.
            editTaskBarButtonItem.Enabled = isTaskFocused;
            triggerTaskBarButtonItem.Enabled = isTaskFocused;
            deleteTaskBarButtonItem.Enabled = isTaskFocused;
        }

        public void SetExecutionsRibbonButtons(bool isTaskFocused)
        {
            // Both execution actions follow the same flag.
            newExecutionBarButtonItem.Enabled = isTaskFocused;
            deleteExecutionBarButtonItem.Enabled = isTaskFocused;
        }

        public void ChangeTabToExecutions()
        {
            dashboardXtraTabControl.SelectedTab = executionsXtraTabPage;
        }

        private static BarButtonItem CreateButton(string name, string caption, Func<System.Threading.Tasks.Task> action)
        {
            BarButtonItem item = new BarButtonItem { Name = name, Caption = caption };
            // Each click awaits the forwarded action from an async event handler.
            item.ItemClick += async (sender, e) => await action();
            return item;
        }

        private static LabelControl CreateMessage(string name, string text)
        {
            return new LabelControl { Name = name, Text = text, Dock = DockStyle.Top, Visible = false };
        }

        private static void AddView(XtraTabPage page, Control view)
        {
            // Clearing first means a repeated Setup replaces the page's view rather than stacking
            // a second one.
            page.Controls.Clear();
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                page.Controls.Add(view);
            }
        }
    }
}
