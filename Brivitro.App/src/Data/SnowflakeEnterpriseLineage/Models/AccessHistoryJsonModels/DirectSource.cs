/*
 * Names one source column that fed a modified column, keyed by the upper-case JSON names the
 * lineage query builds.
 */
using Newtonsoft.Json;

namespace Brivitro.App.Data.SnowflakeEnterpriseLineage.Models.AccessHistoryJsonModels;

public class DirectSource
{
    [JsonProperty("OBJECT_DOMAIN")]
    public string ObjectDomain { get; set; }

    [JsonProperty("OBJECT_NAME")]
    public string ObjectName { get; set; }

    [JsonProperty("COLUMN_NAME")]
    public string ColumnName { get; set; }
}
