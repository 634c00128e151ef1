/*
 * Maps a JSON response whose data array holds dataset entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class DataSetList
{
    [JsonProperty("data")]
    public List<DataSetItem> Data { get; set; }
}
