/*
 * Shows a context menu on the executions grid with Show execution details, New execution and
 * Delete execution entries, each raising an argument-less event for the owner. The three items are
 * created once in the constructor and relinked on every opening. The grid handler passes the menu
 * to Grids.ShowPopupMenu. BeforePopup then clears it, re-adds the items only when a row was
 * clicked and rows are selected, and switches the New and Delete captions between singular and
 * plural by selection count.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraBars;
using Brivitro.App.Scheduler.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Tools.UI;
using Brivitro.App.Tools;

namespace Brivitro.App.Scheduler.Controllers
{
	public class SchedulerExecutionsPopupMenuController
	{
		/// <summary>
		/// The singular captions and hint serve as the initial values and are restored whenever
		/// exactly one row is selected; the plural captions are written inline below.
		/// </summary>
		private const string DELETE_ONE_EXECUTION_CAPTION = "Delete execution";
		private const string NEW_ONE_EXECUTION_CAPTION = "New execution";
		private const string NEW_ONE_EXECUTION_HINT = "Create new execution with the same parameters.";
		private const string NEW_ONE_EXECUTIONS_HINT = "Create new executions with the same parameters.";

		public event AsyncEventHandler RemoveExecutionEvent;
		public event AsyncEventHandler NewExecutionFromExisting;
		/// <summary>
		/// A plain Action, unlike the two async events.
		/// </summary>
		public event Action ShowFocusedExecutionDetailsEvent;

		private readonly BarItem newExecutionFromExistingItem;
		private readonly BarItem removeExecutionItem;
		private readonly BarItem showExecutionDetailsItem;
		private readonly PopupMenu popupMenu;
		private readonly BarManager barManager;
		private readonly GridView gridView;

		public SchedulerExecutionsPopupMenuController(PopupMenu popupMenu, BarManager barManager, GridView gridView)
		{
			this.popupMenu = popupMenu;
			this.barManager = barManager;
			this.gridView = gridView;
			this.removeExecutionItem = new BarButtonItem(this.barManager, DELETE_ONE_EXECUTION_CAPTION);
			this.removeExecutionItem.ImageOptions.Image = Resources.Resources.delete_16;
			// Raised with no arguments; the captions set in BeforePopup are the only place the
			// menu reflects how many rows are selected.
			this.removeExecutionItem.ItemClick += (s, e) => this.RemoveExecutionEvent?.Invoke();

			this.newExecutionFromExistingItem = new BarButtonItem(this.barManager, NEW_ONE_EXECUTION_CAPTION)
			{
				Hint = NEW_ONE_EXECUTION_HINT
			};
			this.newExecutionFromExistingItem.ImageOptions.Image = Resources.Resources.requeue_execution_new_16;
			this.newExecutionFromExistingItem.ItemClick += (s, e) => this.NewExecutionFromExisting?.Invoke();

			this.showExecutionDetailsItem = new BarButtonItem(this.barManager, "Show execution details");
			this.showExecutionDetailsItem.ImageOptions.Image = Resources.Resources.search_16;
			this.showExecutionDetailsItem.ItemClick += (s, e) => this.ShowFocusedExecutionDetailsEvent?.Invoke();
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
				Grids.ShowPopupMenu(this.popupMenu, e, true);
			}
			catch
			{ }
		}

		private void PopupMenu_BeforePopup(object sender, CancelEventArgs e)
		{
			try
			{
				// Links are cleared before the checks, so on a header or empty-area click, or with
				// no selection, the menu is left with no links; Cancel is not set here.
				popupMenu.ClearLinks();
				var selectedRowsCount = this.gridView.GetSelectedRows().Length;

				if (!Grids.GetBeforePopupIsRowClicked(sender) || selectedRowsCount <= 0)
					return;

				// Insertion order is the display order: details, new, delete.
				PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.showExecutionDetailsItem);
				PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.newExecutionFromExistingItem);
				PopupMenus.InsertButtonIfNotNull(this.popupMenu, this.removeExecutionItem);

				// Example: one selected row gives New execution and Delete execution, while three
				// give New executions and Delete executions. The details caption is the same for
				// any count. The items are shared, so these captions persist until the next
				// opening.
				if (selectedRowsCount == 1)
				{
					this.newExecutionFromExistingItem.Caption = NEW_ONE_EXECUTION_CAPTION;
					this.newExecutionFromExistingItem.Hint = NEW_ONE_EXECUTION_HINT;
					this.removeExecutionItem.Caption = DELETE_ONE_EXECUTION_CAPTION;
				}
				else
				{
					this.newExecutionFromExistingItem.Caption = "New executions";
					this.newExecutionFromExistingItem.Hint = NEW_ONE_EXECUTIONS_HINT;
					this.removeExecutionItem.Caption = "Delete executions";
				}
			}
			catch
			{ }
		}
	}
}
