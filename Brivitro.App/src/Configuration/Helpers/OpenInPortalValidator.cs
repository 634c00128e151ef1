/*
 * Checks the shared portal configuration value and sets the model to null unless the value is a
 * non-empty absolute http or https URL, so later readers get either a usable address or null.
 */
using System;

namespace Brivitro.App.Configuration.Helpers
{
    public class OpenInPortalValidator : IOpenInPortalValidator
    {
        public void ValidateOpenInPortalKey()
        {
            if (string.IsNullOrEmpty(OpenInPortalProperties.OpenInPortalConfigurationModel?.Value))
            {
                OpenInPortalProperties.OpenInPortalConfigurationModel = null;
                return;
            }

            //Check if url is valid
            if (!(Uri.TryCreate(OpenInPortalProperties.OpenInPortalConfigurationModel?.Value, UriKind.Absolute, out var uriResult)
            && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps)))
            {
                OpenInPortalProperties.OpenInPortalConfigurationModel = null;
            }
        }
    }
}
