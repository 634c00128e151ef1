/*
 * Holds the options for interactive user sign-in, read from camel-case JSON keys. Defaults are the
 * Azure cloud authority, the public cloud, and an audience of work, school and personal accounts.
 */
using Brivitro.Import.Enums;
using Microsoft.Identity.Client;
using Newtonsoft.Json;

namespace Brivitro.Import.ConnectionHelpers.AzureAuthentication
{
    public class InteractiveAuthenticationSettings
    {
        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        [JsonProperty("tenantId")]
        public string TenantId { get; set; }

        [JsonProperty("authority")]
        public Authority? Authority { get; set; } = Import.Enums.Authority.AzureCloud;

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("cloudInstance")]
        public AzureCloudInstance? CloudInstance { get; set; } = AzureCloudInstance.AzurePublic;

        [JsonProperty("advancedSettings")]
        public bool AdvancedSettings { get; set; }

        [JsonProperty("authorityAudience")]
        public AadAuthorityAudience? AuthorityAudience { get; set; } = AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount;

        /// <summary>
        /// Clears the client and tenant ids and Url to empty strings and restores the other
        /// defaults; the AdvancedSettings flag itself is left as it is.
        /// </summary>
        public void ResetAdvancedSettingsToDefault()
        {
            ClientId = string.Empty;
            TenantId = string.Empty;
            Authority = Import.Enums.Authority.AzureCloud;
            Url = string.Empty;
            CloudInstance = AzureCloudInstance.AzurePublic;
            AuthorityAudience = AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount;
        }
    }
}
