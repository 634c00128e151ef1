using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// The mapping of one event type to a destination table, with the field pairs.
    /// </summary>
    public class RawHevoMapping
    {
        [JsonProperty("source_schema")]
        public RawHevoSchema SourceSchema { get; set; }

        [JsonProperty("destination_schema")]
        public RawHevoSchema DestinationSchema { get; set; }

        [JsonProperty("field_mappings")]
        public List<RawHevoFieldMapping> FieldMappings { get; set; }
    }
}
