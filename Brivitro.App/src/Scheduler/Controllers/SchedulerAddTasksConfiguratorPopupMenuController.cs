/*
 * Shows a grid context menu whose only entry is a Test Connection submenu with On Agent and
 * Locally buttons, each raising its own argument-less event for the owner to handle. The submenu
 * is built once in the constructor, which also subscribes to the grid. Each time the menu opens it
 * is emptied, and the submenu is re-added only when rows are selected.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Tools.UI;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Tools;

namespace Brivitro.App.Scheduler.Controllers
{
	public class SchedulerAddTasksConfiguratorPopupMenuController
	{
		private readonly PopupMenu popupMenu;
		private readonly BarManager barManager;
		private readonly GridView gridView;
		private readonly BarSubItem testConnectionSubItem;

		public event AsyncEventHandler TestConnectionLocallyEvent;
		public event AsyncEventHandler TestConnectionOnAgentEvent;

		public SchedulerAddTasksConfiguratorPopupMenuController(PopupMenu popupMenu, BarManager barManager, GridView gridView)
		{
			this.popupMenu = popupMenu;
			this.barManager = barManager;
			this.gridView = gridView;
			this.testConnectionSubItem = PopupMenus.AddSubItem(this.popupMenu, "Test Connection", Resources.Resources.connect_16);
			var onAgentButton = new BarButtonItem(this.barManager, "On Agent");
			
			onAgentButton.ItemClick += (_, _) => TestConnectionOnAgentEvent?.Invoke();
			
			var locallyButton = new BarButtonItem(this.barManager, "Locally");
			
			locallyButton.ItemClick += (_, _) => TestConnectionLocallyEvent?.Invoke();

			this.testConnectionSubItem.AddItem(onAgentButton);
			this.testConnectionSubItem.AddItem(locallyButton);

			// SetupEvents is already called here, so calling it again from outside attaches the
			// grid handler a second time and the menu logic runs twice per right-click.
			this.SetupEvents();
		}

		public void SetupEvents()
		{
			this.gridView.PopupMenuShowing += GridView_PopupMenuShowing;
		}

		private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			try
			{
				App.Classes.CommonFunctionsPanels.ManageOptionsInHeaderPopup(e, true);
				// Clearing first keeps links from earlier openings from piling up; with no
				// selected rows the menu is passed on with no links.
				this.popupMenu.ClearLinks();

				if (this.gridView.GetSelectedRows().Length > 0)
					PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.testConnectionSubItem);

				Grids.ShowPopupMenu(this.popupMenu, e, true);
			}
			catch
			{ }
		}
	}
}
