/*
 * Shows a context menu on the tasks grid with Add tasks, Edit task, Remove task, Trigger now and a
 * Test Connection submenu, each raising an event for the owner. All items are built once in the
 * constructor and relinked on every opening. The grid handler passes the menu to
 * Grids.ShowPopupMenu. BeforePopup then decides which items appear from whether a row was clicked
 * and how many rows are selected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars;
using Brivitro.App.Scheduler.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Tools.UI;
using Brivitro.App.Tools;

namespace Brivitro.App.Scheduler.Controllers
{
	public class SchedulerTasksPopupMenuController
	{
		/// <summary>
		/// AddTasksEvent carries a list of ids; the other events carry no arguments.
		/// </summary>
		public event AddTasksAsyncEventHandler AddTasksEvent;
		public event AsyncEventHandler RemoveFocusedTaskEvent;
		public event AsyncEventHandler EditFocusedTaskEvent;
		public event AsyncEventHandler TriggerFocusedTaskEvent;
		public event AsyncEventHandler TestConnectionLocallyEvent;
		public event AsyncEventHandler TestConnectionOnAgentEvent;

		private readonly BarItem addTaskItem;
		private readonly BarItem editTaskItem;
		private readonly BarItem removeTaskItem;
		private readonly BarItem triggerNowTaskItem;
		private readonly BarSubItem testConnectionSubItem;
		private readonly PopupMenu popupMenu;
		private readonly BarManager barManager;
		private readonly GridView gridView;

		public SchedulerTasksPopupMenuController(PopupMenu popupMenu, BarManager barManager, GridView gridView)
		{
			this.popupMenu = popupMenu;
			this.barManager = barManager;
			this.gridView = gridView;

			this.addTaskItem = new BarButtonItem(this.barManager, "Add tasks");
			this.addTaskItem.ImageOptions.Image = Resources.Resources.add_16;
			// Always passes an empty list, unlike the data-sources tree menu, which passes the
			// selected database ids.
			this.addTaskItem.ItemClick +=  (s, e) => this.AddTasksEvent?.Invoke(new List<int>());

			this.editTaskItem = new BarButtonItem(this.barManager, "Edit task");
			this.editTaskItem.ImageOptions.Image = Resources.Resources.edit_16;
			this.editTaskItem.ItemClick += (s, e) => this.EditFocusedTaskEvent?.Invoke();

			this.removeTaskItem = new BarButtonItem(this.barManager, "Remove task");
			this.removeTaskItem.ImageOptions.Image = Resources.Resources.delete_16;
			this.removeTaskItem.ItemClick += (s, e) => this.RemoveFocusedTaskEvent?.Invoke();

			this.triggerNowTaskItem = new BarButtonItem(this.barManager, "Trigger now")
			{
				Hint = "Create a new execution from this task and enqueue it for processing."
			};

			this.triggerNowTaskItem.ImageOptions.Image = Resources.Resources.play;
			this.triggerNowTaskItem.ItemClick += (s, e) => this.TriggerFocusedTaskEvent?.Invoke();

			// Whatever links AddSubItem puts on the menu are cleared in BeforePopup, so the
			// submenu shows only when it is inserted there for a clicked row with a selection.
			this.testConnectionSubItem = PopupMenus.AddSubItem(this.popupMenu, "Test Connection", Resources.Resources.connect_16);
			var onAgentButton = new BarButtonItem(this.barManager, "On Agent");
			onAgentButton.ItemClick += (_, _) => TestConnectionOnAgentEvent?.Invoke();
			var locallyButton = new BarButtonItem(this.barManager, "Locally");
			locallyButton.ItemClick += (_, _) => TestConnectionLocallyEvent?.Invoke();

			this.testConnectionSubItem.AddItem(onAgentButton);
			this.testConnectionSubItem.AddItem(locallyButton);
		}

		public void SetupEvents()
		{
			this.gridView.PopupMenuShowing += GridView_PopupMenuShowing;
			this.popupMenu.BeforePopup += PopupMenu_BeforePopup;
		}

		private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			try
			{
				App.Classes.CommonFunctionsPanels.ManageOptionsInHeaderPopup(e, true);
				// Passes false where the other grid menu controllers pass true.
				Grids.ShowPopupMenu(this.popupMenu, e, false);
			}
			catch
			{ }
		}

		private void PopupMenu_BeforePopup(object sender, CancelEventArgs e)
		{
			try
			{
				this.popupMenu.ClearLinks();
				// Add tasks is inserted before any checks, so it appears even on header or
				// empty-area clicks and with no selection.
				PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.addTaskItem);

				var selectedRowsCount = this.gridView.GetSelectedRows().Length;
				if (Grids.GetBeforePopupIsRowClicked(sender) && selectedRowsCount > 0)
				{
					// In both branches the group start is placed right after the item following
					// Add tasks is inserted, so the break falls after Add tasks either way.
					// Example: one selected row gives Add tasks, Edit task, Remove task, Trigger
					// now, Test Connection, while three rows drop Edit task.
					if (selectedRowsCount == 1)
					{
						PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.editTaskItem);
						PopupMenus.StartGroupBeforeLastItem(this.popupMenu);
						PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.removeTaskItem);
					}
					else
					{
						PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.removeTaskItem);
						PopupMenus.StartGroupBeforeLastItem(this.popupMenu);
					}

					// Trigger now and Test Connection appear for any number of selected rows,
					// while Edit task needs exactly one.
					PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.triggerNowTaskItem);
					PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.testConnectionSubItem);
				}
			}
			catch
			{ }
		}
	}
}
