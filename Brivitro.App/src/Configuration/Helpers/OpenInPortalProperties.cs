/*
 * Holds process-wide open-in-portal state and fixed texts in static members. The setter fills this
 * state, the button helper reads the enabled flag and the hint, and the portal opener reads the
 * URL row.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Configuration.Helpers
{
	public static class OpenInPortalProperties
    {
        public static bool OpenInPortalEnabled { get; set; }
        public static string OpenInPortalHoverHint { get; set; }
        public static bool IsPortalConnected { get; set; }
        /// <summary>
        /// Null means no portal URL row was found. The setter then disables the item, and the
        /// opener returns without opening anything.
        /// </summary>
        public static Repository.EntityFrameworkModel.Models.Configuration OpenInPortalConfigurationModel { get; set; } = null;

        public const string UPDATE_PORTAL_TEXT = "Please ask your administrator to update the Brivitro Portal setting.";
        public const string VIEW_CURRENT_OPTION_TEXT = "View the current object in the portal interface.";
        public const string SHARE_LINK_OPTION_TEXT = "Share link to the current object.";
        public const string LINK_UNAVAILABLE_TEXT = "This object is not represented in the Brivitro Portal";
        public const string OPEN_IN_PORTAL_CAPTION = "Open in Brivitro Portal (your instance)";
        public const string ENABLED = "ENABLED";
        public const string DISABLED = "DISABLED";
        public static readonly string collaborateOnPortalCatalogText = "Collaborate with your team on Brivitro Portal. <href=https://docs.example/web-catalog-overview>Learn more</href>";
    }
}
