/*
 * Wraps the "data" array of an app-list reply as a list of AppItem entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppsList
{
    [JsonProperty("data")]
    public List<AppItem> Data { get; set; }
}
