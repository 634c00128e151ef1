/*
 * Binds one object a query wrote, with its modified columns; Columns stays null when the JSON
 * carries no COLUMNS key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Data.SnowflakeEnterpriseLineage.Models.AccessHistoryJsonModels;

public class ObjectModified
{
    [JsonProperty("OBJECT_DOMAIN")]
    public string ObjectDomain { get; set; }

    [JsonProperty("OBJECT_NAME")]
    public string ObjectName { get; set; }

    [JsonProperty("COLUMNS")]
    public List<Column> Columns { get; set; }
}
