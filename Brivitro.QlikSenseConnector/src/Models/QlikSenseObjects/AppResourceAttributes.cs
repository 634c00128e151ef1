/*
 * Maps the resource attributes nested in an app-list entry; its id is the app id that AppObject
 * uses.
 */
using Newtonsoft.Json;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
public class AppResourceAttributes
{
    [JsonProperty("id")]
    public string Id { get; set; }
    [JsonProperty("spaceId")]
    public string SpaceId { get; set; }
}
