/*
 * Holds one URL string in a settable Value property.
 */
using Azure.Analytics.Synapse.Artifacts.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class UrlObject
    {
        public string Value { get; set; }
    }
}
