/*
 * Attaches a DevExpress popup with "Check All" and "Check None" items, bound to the given
 * handlers, to a drop-down button.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using System;

namespace Brivitro.App.StewardHub.Controls.Helpers
{
	public class CheckAllNonePopupMenu
	{
		private readonly DXMenuItem selectAllItem;
		private readonly DXMenuItem selectNoneItem;
		private readonly DXPopupMenu popupMenu;

		public CheckAllNonePopupMenu(DropDownButton dropDownButton, EventHandler actionSelectAll, EventHandler actionSelectNone)
		{
			selectAllItem = new DXMenuItem("Check All", actionSelectAll);
			selectNoneItem = new DXMenuItem("Check None", actionSelectNone);

			popupMenu = new DXPopupMenu(dropDownButton);

			popupMenu.Items.Add(selectAllItem);
			popupMenu.Items.Add(selectNoneItem);

			// The button now holds the menu, so it works even if this object is discarded.
			dropDownButton.DropDownControl = popupMenu;
		}
	}
}
