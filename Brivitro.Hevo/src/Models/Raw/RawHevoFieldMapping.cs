using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// One source field written into one destination field.
    /// </summary>
    public class RawHevoFieldMapping
    {
        [JsonProperty("source_field")]
        public string SourceField { get; set; }

        [JsonProperty("destination_field")]
        public string DestinationField { get; set; }
    }
}
