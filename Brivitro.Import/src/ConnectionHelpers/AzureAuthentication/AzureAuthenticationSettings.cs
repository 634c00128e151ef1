/*
 * Groups the Azure sign-in configuration: the target resource, which flow to use, and the settings
 * for the interactive and service principal flows. Both settings objects are created with
 * defaults, so neither is null unless set to null.
 */
using Brivitro.Shared.Enums;
using Microsoft.Identity.Client;
using Newtonsoft.Json;

namespace Brivitro.Import.ConnectionHelpers.AzureAuthentication
{
    public class AzureAuthenticationSettings
    {
        [JsonProperty("resource")]
        public AzureAuthenticationResource Resource { get; set; }
        [JsonProperty("authenticationType")]
        public AzureAuthenticationTypeEnum.AzureAuthenticationType AuthenticationType { get; set; }
        /// <summary>
        /// The interactive value is taken first, whatever the AuthenticationType. The service
        /// principal value is used only if the interactive settings or their CloudInstance are
        /// null, and AzurePublic if both are.
        /// </summary>
        public AzureCloudInstance CloudInstance => InteractiveAuthenticationSettings?.CloudInstance ?? ServicePrincipalAuthenticationSettings?.CloudInstance ?? AzureCloudInstance.AzurePublic;
        [JsonProperty("interactiveAuthenticationSettings")]
        public InteractiveAuthenticationSettings InteractiveAuthenticationSettings { get; set; } = new InteractiveAuthenticationSettings();
        [JsonProperty("servicePrincipalAuthenticationSettings")]
        public ServicePrincipalAuthenticationSettings ServicePrincipalAuthenticationSettings { get; set; } = new ServicePrincipalAuthenticationSettings();

        public AzureAuthenticationSettings()
        {

        }

        public AzureAuthenticationSettings(AzureAuthenticationTypeEnum.AzureAuthenticationType type)
        {
            AuthenticationType = type;
        }
    }
}
