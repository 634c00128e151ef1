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
        /// null item adds nothing. Returns the position the item was inserted at, or -1 when
        /// nothing was added.
        /// </summary>
        public static int InsertButtonIfNotNull(this PopupMenu popupMenu, BarItem item, int? position = null)
        {
            if (popupMenu == null || item == null)
            {
                return -1;
            }

            if (position.HasValue)
            {
                int index = Math.Max(0, Math.Min(position.Value, popupMenu.ItemLinks.Count));
                popupMenu.ItemLinks.Insert(index, item);
                return index;
            }

            popupMenu.ItemLinks.Add(item);
            return popupMenu.ItemLinks.Count - 1;
        }

        /// <summary>
        /// Adds a submenu with the caption and image at the end of the menu; items are added to
        /// the returned submenu.
        /// </summary>
        public static BarSubItem AddSubItem(this PopupMenu popupMenu, string caption, System.Drawing.Image image)
        {
            var subItem = new BarSubItem(popupMenu?.Manager, caption);
            subItem.ImageOptions.Image = image;
            popupMenu?.ItemLinks.Add(subItem);
            return subItem;
        }

        /// <summary>
        /// Draws a separator before the item at the given position.
        /// </summary>
        public static void StartGroupBefore(this PopupMenu popupMenu, int position)
        {
            if (popupMenu != null && position >= 0 && position < popupMenu.ItemLinks.Count)
            {
                popupMenu.ItemLinks[position].BeginGroup = true;
            }
        }

        /// <summary>
        /// Draws a separator before the menu's last item.
        /// </summary>
        public static void StartGroupBeforeLastItem(this PopupMenu popupMenu)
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
        public static void StartGroupBeforeLastItem(this PopupMenu popupMenu, ref bool isSeparatorSet)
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
