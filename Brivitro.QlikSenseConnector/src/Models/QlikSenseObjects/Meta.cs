/*
 * Maps object metadata: title, description, the _objecttype field as Objecttype, and id.
 */
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class Meta
{
    [JsonProperty("title")]
    public string Title { get; set; }
    [JsonProperty("description")]
    public string Description { get; set; }
    [JsonProperty("_objecttype")]
    public string Objecttype { get; set; }
    [JsonProperty("id")]
    public string Id { get; set; }
}
