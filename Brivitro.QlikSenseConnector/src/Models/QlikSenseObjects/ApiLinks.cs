/*
 * Wraps a JSON object whose single "links" property holds the API links.
 */
using Newtonsoft.Json;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

internal class ApiLinks
{
    [JsonProperty("links")]
    public Links Links { get; set; }
}
