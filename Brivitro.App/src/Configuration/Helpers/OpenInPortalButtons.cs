/*
 * Sets up the open-in-portal popup menu item from the shared portal state, and separates the
 * portal items from the rest of the menu. BeginGroupAfterOpenInPortal finds the open-in-portal
 * item by caption, and the AI description item if it exists. It then starts a new group on the
 * item after whichever of the two comes later.
 */
using DevExpress.XtraBars;
using Brivitro.Resources;
using System.Linq;

namespace Brivitro.App.Configuration.Helpers
{
	public static class OpenInPortalButtons
    {
        public static void SetOpenInPortalButton(BarButtonItem openInPortalBarButtonItem, PopupMenu popupMenu)
        {
			openInPortalBarButtonItem.Enabled = OpenInPortalProperties.OpenInPortalEnabled;
			openInPortalBarButtonItem.Hint = OpenInPortalProperties.OpenInPortalHoverHint;

			openInPortalBarButtonItem.Caption = "Open in Brivitro Portal (your instance)";
			openInPortalBarButtonItem.Glyph = Resources.Resources.open_in_web_16;
			openInPortalBarButtonItem.LargeGlyph = Resources.Resources.open_in_web_32;

			popupMenu.ItemLinks.Add(openInPortalBarButtonItem);
		}

		public static void BeginGroupAfterOpenInPortal(this PopupMenu popupMenu)
		{
			if (popupMenu.ItemLinks.Count < 2)
				return;

			var firstOpenInPortalItem = popupMenu.ItemLinks.FirstOrDefault(itemLink => itemLink.Caption == "Open in Brivitro Portal (your instance)");
			var firstAiDescrtiptionInPortalItem = popupMenu.ItemLinks.FirstOrDefault(x => x.Caption == "Generate AI description in Brivitro Portal");
			if (firstOpenInPortalItem == null)
				return;

			var openPortalMenuItemIndex = popupMenu.ItemLinks.IndexOf(firstOpenInPortalItem);
			// Zero stands for a missing AI item, so Max then picks the open-in-portal index.
			int aiDescriptionInPortalMenuItemIndex = 0;

			if (firstAiDescrtiptionInPortalItem != null)
			{
				aiDescriptionInPortalMenuItemIndex = popupMenu.ItemLinks.IndexOf(firstAiDescrtiptionInPortalItem);
			}

			// Find the maximum index of the found items
			int maxIndex = System.Math.Max(openPortalMenuItemIndex, aiDescriptionInPortalMenuItemIndex);

			// No group starts when the later portal item is the last link. For example, with three
			// links and the portal item at index 2, the method returns here.
			if (maxIndex + 1 >= popupMenu.ItemLinks.Count)
				return;

			// Add the BeginGroup item at the following position
			popupMenu.ItemLinks[++maxIndex].BeginGroup = true;
		}
	}
}
