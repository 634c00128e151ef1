/*
 * Holds the client id, secret, tenant and cloud instance used for service principal sign-in, read
 * from JSON.
 */
using Microsoft.Identity.Client;
using Newtonsoft.Json;

namespace Brivitro.Import.ConnectionHelpers.AzureAuthentication
{
    public class ServicePrincipalAuthenticationSettings
    {
        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        [JsonProperty("clientSecret")]
        public string ClientSecret { get; set; }

        [JsonProperty("tenantId")]
        public string TenantId { get; set; }

        /// <summary>
        /// Read from the JSON key authority, not cloudInstance.
        /// </summary>
        [JsonProperty("authority")]
        public AzureCloudInstance? CloudInstance { get; set; } = AzureCloudInstance.AzurePublic;

        [JsonProperty("authorityAudience")]
        public bool AdvancedSettings { get; set; }

        /// <summary>
        /// Only the cloud instance is reset; the credentials and tenant are kept.
        /// </summary>
        public void ResetAdvancedSettingsToDefault()
        {
            CloudInstance = AzureCloudInstance.AzurePublic;
        }
    }
}
