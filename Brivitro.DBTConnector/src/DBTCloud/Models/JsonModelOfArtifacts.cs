/*
 * Artifacts response, where data is a plain list of artifact file names.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Brivitro.DBTConnector.DBTCloud.Models;

public class JsonModelOfArtifacts
{
    [JsonProperty("data")]
    public List<string> Data { get; set; }
}
