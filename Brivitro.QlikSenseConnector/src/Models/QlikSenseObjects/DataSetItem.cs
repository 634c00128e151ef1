/*
 * Maps one dataset entry from a JSON list response: name, description, resource attributes,
 * timestamps, creator and updater ids, tenant and id.
 */
using Newtonsoft.Json;
using System;

#nullable disable

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class DataSetItem
{
    [JsonProperty("name")]
    public string Name { get; set; }
    [JsonProperty("description")]
    public string Description { get; set; }
    [JsonProperty("resourceAttributes")]
    public DataSetResourceAttributes ResourceAttributes { get; set; }
    /// <summary>
    /// CreatedAt and UpdatedAt are not nullable, so a missing timestamp leaves the default DateTime
    /// value.
    /// </summary>
    [JsonProperty("createdAt")]
    public DateTime CreatedAt { get; set; }
    [JsonProperty("updatedAt")]
    public DateTime UpdatedAt { get; set; }
    [JsonProperty("creatorId")]
    public string CreatorId { get; set; }
    [JsonProperty("updaterId")]
    public string UpdaterId { get; set; }
    [JsonProperty("tenantId")]
    public string TenantId { get; set; }
    [JsonProperty("id")]
    public string Id { get; set; }
}
