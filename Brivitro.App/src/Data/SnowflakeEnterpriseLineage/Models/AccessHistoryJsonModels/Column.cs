/*
 * Binds one modified column and the source columns that fed it, using the upper-case JSON keys of
 * OBJECTS_MODIFIED.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.App.Data.SnowflakeEnterpriseLineage.Models.AccessHistoryJsonModels;

public class Column
{
    [JsonProperty("COLUMN_NAME")]
    public string ColumnName { get; set; }

    [JsonProperty("DIRECT_SOURCES")]
    public List<DirectSource> DirectSources { get; set; }
}
