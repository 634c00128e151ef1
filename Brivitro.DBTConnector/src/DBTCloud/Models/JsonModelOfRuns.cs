/*
 * Runs response model; FinishedAt stays a string, and GetLastRun treats null or empty as not yet
 * finished.
 */
using System.Collections.Generic;
using System.Numerics;

using Newtonsoft.Json;

namespace Brivitro.DBTConnector.DBTCloud.Models;

public class JsonModelOfRuns
{
    [JsonProperty("data")]
    public List<DataRuns> Data { get; set; }
}

public class DataRuns
{
    [JsonProperty("id")]
    public BigInteger Id { get; set; }

    [JsonProperty("finished_at")]
    public string FinishedAt { get; set; }
}
