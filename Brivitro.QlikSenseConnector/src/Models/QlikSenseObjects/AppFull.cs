/*
 * Maps the JSON for a single app with id, name, description, creation and modification dates, and
 * stream. AppObject builds from it and substitutes an "Unpublished" stream when stream is null.
 */
using Newtonsoft.Json;
using System;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppFull
{
    [JsonProperty("id")]
    public string Id { get; set; }
    [JsonProperty("name")]
    public string Name { get; set; }
    [JsonProperty("description")]
    public string Description { get; set; }
    [JsonProperty("createdDate")]
    public DateTime CreatedDate { get; set; }
    [JsonProperty("modifiedDate")]
    public DateTime ModifiedDate { get; set; }
    [JsonProperty("stream")]
    public Stream Stream { get; set; }
}
