/*
 * Maps one app entry of an app list, the items of AppsList.Data. The app id sits under
 * resourceAttributes, not at the top level. AppObject takes its URL from links.self.href.
 */
using Newtonsoft.Json;
using System;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppItem
{
    [JsonProperty("name")]
    public string Name { get; set; }
    [JsonProperty("resourceAttributes")]
    public AppResourceAttributes ResourceAttributes { get; set; }
    [JsonProperty("description")]
    public string Description { get; set; }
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
    [JsonProperty("links")]
    public Links Links { get; set; }
}
