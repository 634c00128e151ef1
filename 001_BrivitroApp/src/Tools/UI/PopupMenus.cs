using DevExpress.XtraBars;
using System;

namespace Brivitro.App.Tools.UI
{
    /// <summary>
    /// Helpers for building popup menus item by item.
    /// </summary>
    public static class PopupMenus
    {
        /// <summary>
        /// Adds the item at the end, or at the given position (clamped to the menu's length); a
        /// null item adds nothing.
        /// </summary>
        public static void InsertButtonIfNotNull(PopupMenu popupMenu, BarItem item, int? position = null)
        {
            if (popupMenu == null || item == null)
            {
                return;
            }

            if (position.HasValue)
            {
                popupMenu.ItemLinks.Insert(Math.Max(0, Math.Min(position.Value, popupMenu.ItemLinks.Count)), item);
            }
            else
            {
                popupMenu.ItemLinks.Add(item);
            }
        }

        /// <summary>
        /// Draws a separator before the menu's last item.
        /// </summary>
        public static void StartGroupBeforeLastItem(PopupMenu popupMenu)
        {
            if (popupMenu?.ItemLinks.Count > 0)
            {
                popupMenu.ItemLinks[popupMenu.ItemLinks.Count - 1].BeginGroup = true;
            }
        }

        /// <summary>
        /// Draws the separator only the first time for one flag, so a run of items added one by
        /// one gets a single separator before the first of them.
        /// </summary>
        public static void StartGroupBeforeLastItem(PopupMenu popupMenu, ref bool isSeparatorSet)
        {
            if (isSeparatorSet)
            {
                return;
            }

            StartGroupBeforeLastItem(popupMenu);
            isSeparatorSet = popupMenu?.ItemLinks.Count > 0;
        }
    }
}
