/*
 * Names the Azure subscription, resource group and resource, read from and written to JSON under
 * camel-case keys.
 */
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.Import.ConnectionHelpers.AzureAuthentication
{
    public class AzureAuthenticationResource
    {
        [JsonProperty("subscription")]
        public string Subscription { get; set; }
        [JsonProperty("resourceGroup")]
        public string ResourceGroup { get; set; }
        [JsonProperty("resource")]
        public string Resource { get; set; }
    }
}
