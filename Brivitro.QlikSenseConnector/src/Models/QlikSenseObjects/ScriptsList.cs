/*
 * Maps a JSON response whose scripts array holds script entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class ScriptsList
{
    [JsonProperty("scripts")]
    public List<ScriptBasicData> Scripts { get; set; }
}
