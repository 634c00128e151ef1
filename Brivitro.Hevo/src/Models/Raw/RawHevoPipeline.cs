using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// A pipeline as returned by the "pipelines" endpoints.
    /// </summary>
    public class RawHevoPipeline
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("source")]
        public RawHevoConnector Source { get; set; }

        [JsonProperty("destination")]
        public RawHevoConnector Destination { get; set; }
    }
}
