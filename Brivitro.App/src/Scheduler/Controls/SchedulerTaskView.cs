/*
 * Two-tab container for a task. SetParameters places the caller's connection and details views
 * into the tabs, and SetDetailsTabVisibility shows or hides the details tab without removing its
 * view. Either method can be called repeatedly.
 */
using DevExpress.XtraTab;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// The selected task: its connection on one tab and its options on the details tab.
    /// </summary>
    public class SchedulerTaskView : UserControl, ISchedulerTaskView
    {
        private readonly XtraTabControl taskXtraTabControl;
        private readonly XtraTabPage connectionXtraTabPage;
        private readonly XtraTabPage detailsXtraTabPage;

        public SchedulerTaskView()
        {
            taskXtraTabControl = new XtraTabControl { Name = "taskXtraTabControl", Dock = DockStyle.Fill };
            connectionXtraTabPage = new XtraTabPage { Name = "connectionXtraTabPage", Text = "Connection" };
            detailsXtraTabPage = new XtraTabPage { Name = "detailsXtraTabPage", Text = "Details" };
            taskXtraTabControl.TabPages.Add(connectionXtraTabPage);
            taskXtraTabControl.TabPages.Add(detailsXtraTabPage);
            Controls.Add(taskXtraTabControl);
        }

        public void SetDetailsTabVisibility(bool visible)
        {
            // PageVisible hides the tab header and page while keeping both in the tab collection,
            // so showing it again needs no new SetParameters call.
            detailsXtraTabPage.PageVisible = visible;
        }

        public void SetParameters(ISchedulerConnectionDetailsView schedulerConnectionDetailsView, ISchedulerTaskDetailsView schedulerTaskDetailsView)
        {
            // The as cast gives null for a view that is not a Control, which leaves that tab
            // empty.
            AddView(connectionXtraTabPage, schedulerConnectionDetailsView as Control);
            AddView(detailsXtraTabPage, schedulerTaskDetailsView as Control);
        }

        private static void AddView(XtraTabPage page, Control view)
        {
            // Clearing first makes a repeated SetParameters call replace the hosted view instead
            // of adding a second one.
            page.Controls.Clear();
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                page.Controls.Add(view);
            }
        }
    }
}
