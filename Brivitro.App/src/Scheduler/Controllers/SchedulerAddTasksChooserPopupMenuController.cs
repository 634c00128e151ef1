/*
 * Builds a grid context menu with Select and Unselect submenus that hold one button per job type,
 * and applies the chosen type to every selected row. The constructor creates both submenus, Setup
 * fills them, and SetupEvents wires the grid and menu events. On right-click the grid handler
 * hands the menu to Grids.ShowPopupMenu, and BeforePopup cancels it unless a row was clicked and
 * rows are selected. A button's Tag carries its job type to the shared click handlers, which call
 * AddTask or RemoveTask on each selected SchedulerAddTasksRow and then refresh the grid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Tools.UI;
using Brivitro.Helpers.Extensions;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Tools;

namespace Brivitro.App.Scheduler.Controllers
{
	public class SchedulerAddTasksChooserPopupMenuController
	{
		private readonly PopupMenu popupMenu;
		private readonly BarManager barManager;
		private readonly GridView gridView;
		private readonly BarSubItem selectSubItem;
		private readonly BarSubItem unselectSubItem;

		public SchedulerAddTasksChooserPopupMenuController(PopupMenu popupMenu, BarManager barManager, GridView gridView)
		{
			this.popupMenu = popupMenu;
			this.barManager = barManager;
			this.gridView = gridView;
			this.selectSubItem = PopupMenus.AddSubItem(this.popupMenu, "Select", Resources.Resources.checkbox_select_all_16);
			this.unselectSubItem = PopupMenus.AddSubItem(this.popupMenu, "Unselect", Resources.Resources.checkbox_select_none_16);
		}

		public void SetupEvents()
		{
			this.gridView.PopupMenuShowing += GridView_PopupMenuShowing;
			this.popupMenu.BeforePopup += PopupMenu_BeforePopup;
		}

		public void Setup(System.Collections.Generic.IEnumerable<Brivitro.Scheduler.Enums.JobType> allowedDatabaseTaskTypes)
		{
			foreach (var type in allowedDatabaseTaskTypes)
			{
				// A type gets buttons only when the first column whose Tag equals it exists and
				// allows editing; comparing with == true makes a missing column or null options
				// count as not editable. Each call appends to the submenus without clearing them,
				// so calling Setup twice duplicates the buttons.
				if (!(this.gridView.Columns.Where(x => x.Tag?.Equals(type) ?? false).FirstOrDefault()?.OptionsColumn?.AllowEdit == true))
					continue;

				// The Tag is what the click handlers read back to learn which job type to add or
				// remove. Both buttons for a type share its description caption and icon.
				var selectButton = new DevExpress.XtraBars.BarButtonItem(this.barManager, type.GetDescription())
				{
					Tag = type
				};
				selectButton.ImageOptions.Image = IconsSupport.GetTaskTypeIcon(type);
				selectButton.ItemClick += SelectItem_ItemClick;
				this.selectSubItem.AddItem(selectButton);

				var unselectButton = new DevExpress.XtraBars.BarButtonItem(this.barManager, type.GetDescription())
				{
					Tag = type
				};
				unselectButton.ImageOptions.Image = IconsSupport.GetTaskTypeIcon(type);
				unselectButton.ItemClick += UnselectItem_ItemClick;
				this.unselectSubItem.AddItem(unselectButton);
			}
		}

		private void UnselectItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				// Items without a JobType tag are ignored.
				if (!(e.Item.Tag is Brivitro.Scheduler.Enums.JobType type))
					return;

				// GetSelectedRows returns row handles and GetRow turns each into its data object;
				// anything that isn't a SchedulerAddTasksRow, such as a group row, is skipped.
				foreach (var taskRowId in this.gridView.GetSelectedRows())
				{
					if (this.gridView.GetRow(taskRowId) is SchedulerAddTasksRow task)
						task.RemoveTask(type);
				}

				// Refreshes so the grid re-reads the rows changed above.
				this.gridView.RefreshData();
			}
			catch
			{ }
		}

		private void SelectItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				if (!(e.Item.Tag is Brivitro.Scheduler.Enums.JobType type))
					return;

				foreach (var taskRowId in this.gridView.GetSelectedRows())
				{
					// Same row walk as the Unselect handler, but adding the type instead of
					// removing it.
					if (this.gridView.GetRow(taskRowId) is SchedulerAddTasksRow task)
						task.AddTask(type);
				}

				this.gridView.RefreshData();
			}
			catch
			{ }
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
				var selectedRowsCount = this.gridView.GetSelectedRows().Length;
				// Cancelling keeps the menu hidden for header or empty-area clicks, and when
				// nothing is selected the handlers would have no rows to change.
				if (!Grids.GetBeforePopupIsRowClicked(sender) || selectedRowsCount <= 0)
					e.Cancel = true;
			}
			catch
			{ }
		}
	}
}
