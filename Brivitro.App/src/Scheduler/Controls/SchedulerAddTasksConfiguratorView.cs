/*
 * Lists the chosen databases' connection settings in a read-only grid that allows multiple
 * selection. A double click, or a popup menu opened with the right mouse button, raises events for
 * the presenter. The test events receive a new CancellationTokenSource each time, and the source
 * of the previous test is cancelled first. Setup binds the row list, and RefreshRow maps a row
 * back to its grid handle so changes made by the handlers can be redrawn.
 */
using Brivitro.App.Scheduler.Models;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// Wizard step listing the chosen databases with their connections: a connection is edited by
    /// double-clicking its row, and the popup menu tests the focused or the selected connections
    /// here or on an agent.
    /// </summary>
    public class SchedulerAddTasksConfiguratorView : UserControl, ISchedulerAddTasksConfiguratorView
    {
        private readonly GridControl databasesGridControl;
        private readonly GridView databasesGridView;
        private readonly BarManager barManager;
        private readonly PopupMenu rowPopupMenu;
        private List<SchedulerAddTasksRow> rows = new List<SchedulerAddTasksRow>();
        /// <summary>
        /// Only one source is live at a time, and Raise replaces it before each test.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        public SchedulerAddTasksConfiguratorView()
        {
            databasesGridControl = new GridControl { Name = "databasesGridControl", Dock = DockStyle.Fill };
            databasesGridView = new GridView(databasesGridControl) { Name = "databasesGridView" };
            databasesGridView.OptionsBehavior.Editable = false;
            // Multiple selection lets the "selected connections" items act on several rows at
            // once.
            databasesGridView.OptionsSelection.MultiSelect = true;
            // With automatic columns off, only the four columns below appear, bound to row
            // properties of these names.
            databasesGridView.OptionsBehavior.AutoPopulateColumns = false;
            databasesGridView.Columns.AddVisible("Host", "Host");
            databasesGridView.Columns.AddVisible("User", "User");
            databasesGridView.Columns.AddVisible("PasswordSaved", "Password saved");
            databasesGridView.Columns.AddVisible("ConfigurationCompleted", "Configured");
            // Without a subscriber, a double click does nothing.
            databasesGridView.DoubleClick += (sender, e) => EditFocusedRowConnection?.Invoke();

            // The popup menu and its items need this manager, which is tied to this control.
            barManager = new BarManager { Form = this };
            rowPopupMenu = new PopupMenu(barManager) { Name = "rowPopupMenu" };
            // The edit item raises its event synchronously and returns an already completed task,
            // so it fits the same signature as the tests.
            AddMenuItem("Edit connection", () => { EditFocusedRowConnection?.Invoke(); return Task.CompletedTask; });
            AddMenuItem("Test connection", () => Raise(TestFocusedRowConnectionLocally));
            AddMenuItem("Test connection on agent", () => Raise(TestFocusedRowConnectionOnAgent));
            AddMenuItem("Test selected connections", () => Raise(TestAllSelectedRowsConnectionLocally));
            AddMenuItem("Test selected connections on agent", () => Raise(TestAllSelectedRowsConnectionOnAgent));
            databasesGridControl.MouseUp += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The menu opens at the cursor's screen position wherever the right button is
                    // released over the grid.
                    rowPopupMenu.ShowPopup(databasesGridControl.PointToScreen(e.Location));
                }
            };

            Controls.Add(databasesGridControl);
        }

        /// <summary>
        /// This is null when the focused row is not a SchedulerAddTasksRow, for example when no row
        /// is focused.
        /// </summary>
        public SchedulerAddTasksRow FocusedRow => databasesGridView.GetFocusedRow() as SchedulerAddTasksRow;

        public event Action EditFocusedRowConnection;
        /// <summary>
        /// A handler receives the source that Raise created, so it can see when a later test
        /// cancels it.
        /// </summary>
        public event Func<CancellationTokenSource, Task> TestFocusedRowConnectionLocally;
        public event Func<CancellationTokenSource, Task> TestFocusedRowConnectionOnAgent;
        public event Func<CancellationTokenSource, Task> TestAllSelectedRowsConnectionLocally;
        public event Func<CancellationTokenSource, Task> TestAllSelectedRowsConnectionOnAgent;

        public void RefreshView()
        {
            databasesGridView.RefreshData();
        }

        public void RefreshRow(SchedulerAddTasksRow row)
        {
            // The index is the row's position in the bound list, which GetRowHandle turns into a
            // grid handle. A row not in the list is not refreshed.
            int index = rows.IndexOf(row);
            if (index >= 0)
            {
                databasesGridView.RefreshRow(databasesGridView.GetRowHandle(index));
            }
        }

        public void Setup(List<SchedulerAddTasksRow> dataSource)
        {
            // The list itself is bound, so property changes on its rows show after RefreshRow or
            // RefreshView.
            rows = dataSource ?? new List<SchedulerAddTasksRow>();
            databasesGridControl.DataSource = rows;
        }

        public IList<SchedulerAddTasksRow> GetSelectedRows()
        {
            // Selected handles that yield no SchedulerAddTasksRow are dropped.
            return databasesGridView.GetSelectedRows()
                .Select(x => databasesGridView.GetRow(x) as SchedulerAddTasksRow)
                .Where(x => x != null)
                .ToList();
        }

        private Task Raise(Func<CancellationTokenSource, Task> handler)
        {
            // Starting any test cancels the previous one. For example, a local test followed by an
            // agent test cancels the first source and gives the second a new one.
            cancellationTokenSource.Cancel();
            cancellationTokenSource = new CancellationTokenSource();
            // When there is no subscriber, the result is a completed task. With several
            // subscribers, the task returned is the last handler's.
            return handler?.Invoke(cancellationTokenSource) ?? Task.CompletedTask;
        }

        private void AddMenuItem(string caption, Func<Task> action)
        {
            BarButtonItem item = new BarButtonItem { Caption = caption };
            item.ItemClick += async (sender, e) => await action();
            // An item must be registered with the manager and linked into the menu to be shown.
            barManager.Items.Add(item);
            rowPopupMenu.ItemLinks.Add(item);
        }
    }
}
