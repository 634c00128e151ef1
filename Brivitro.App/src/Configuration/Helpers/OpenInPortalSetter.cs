/*
 * Writes the shared open-in-portal state. Two setters store the URL row and the connection flag,
 * and two others derive the enabled flag and the hover hint from those values, so the deriving
 * methods must run after the stores.
 */
using Brivitro.App.Configuration;

namespace Brivitro.App.Configuration.Helpers
{
    public class OpenInPortalSetter : IOpenInPortalSetter
    {
        public OpenInPortalSetter()
        {
        }

        public void SetOpenInPortalHint()
        {
            // There are three cases. If connected without a URL row, the hint asks for an
            // administrator update. If not connected, it shows the collaborate text whatever the
            // row holds. If connected with a row, it shows the view text.
            if (OpenInPortalProperties.IsPortalConnected && OpenInPortalProperties.OpenInPortalConfigurationModel == null)
            {
                OpenInPortalProperties.OpenInPortalHoverHint = OpenInPortalProperties.UPDATE_PORTAL_TEXT;
            }
            else if (!OpenInPortalProperties.IsPortalConnected)
            {
                OpenInPortalProperties.OpenInPortalHoverHint = OpenInPortalProperties.collaborateOnPortalCatalogText;
            }
            else
            {
                OpenInPortalProperties.OpenInPortalHoverHint = OpenInPortalProperties.VIEW_CURRENT_OPTION_TEXT;
            }
        }

        public void SetOpenInPortalEnabledDisabled()
        {
            // The item is enabled only when connected and a URL row exists. The row's value itself
            // is not checked here.
            if (!OpenInPortalProperties.IsPortalConnected || OpenInPortalProperties.OpenInPortalConfigurationModel == null)
            {
                OpenInPortalProperties.OpenInPortalEnabled = false;
            }
            else
            {
                OpenInPortalProperties.OpenInPortalEnabled = true;
            }
        }

        public void SetIsPortalConnected(bool isPortalConnected)
        {
            OpenInPortalProperties.IsPortalConnected = isPortalConnected;
        }

        public void SetOpenInPortalConfigurationModel(Repository.EntityFrameworkModel.Models.Configuration configuration)
        {
            OpenInPortalProperties.OpenInPortalConfigurationModel = configuration;
        }
    }
}
