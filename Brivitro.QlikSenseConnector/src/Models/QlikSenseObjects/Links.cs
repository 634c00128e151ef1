/*
 * Maps paging links: self for the current page, next for the following one.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class Links
{
    [JsonProperty("self")]
    public Link Self { get; set; }
    [JsonProperty("next")]
    public Link Next { get; set; }
}
