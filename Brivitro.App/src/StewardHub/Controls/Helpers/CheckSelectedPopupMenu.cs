/*
 * Adds a right-click menu to a grid with items to check or uncheck the selected rows, running the
 * given handlers, and shows it only for a GridView main view with at least one selected row.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Windows.Forms;

namespace Brivitro.App.StewardHub.Controls.Helpers
{
	public class CheckSelectedPopupMenu
	{
		private readonly DXMenuItem selectItem;
		private readonly DXMenuItem unselectItem;
		private readonly DXPopupMenu popupMenu;

		public CheckSelectedPopupMenu(GridControl gridControl, EventHandler actionSelect, EventHandler actionUnselect)
		{
			selectItem = new DXMenuItem("Check selected rows", actionSelect);
			unselectItem = new DXMenuItem("Uncheck selected rows", actionUnselect);

			popupMenu = new DXPopupMenu(gridControl);

			popupMenu.Items.Add(selectItem);
			popupMenu.Items.Add(unselectItem);

			// Subscribed to MouseClick, so the checks below run on each click rather than once.
			gridControl.MouseClick += ShowPopupMenuOnMouseDown;
		}

		private void ShowPopupMenuOnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				GridControl gridControl = sender as GridControl;

				if (gridControl != null)
				{
					GridView view = gridControl.MainView as GridView;

					if (view != null)
					{
						if (view.SelectedRowsCount > 0)
						{
							// e.Location is relative to the grid, matching the control passed
							// here.
							popupMenu.ShowPopup(gridControl, e.Location);
						}
					}
				}
			}
		}
	}
}
