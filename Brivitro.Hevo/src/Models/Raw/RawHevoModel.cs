using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// A model (a SQL query materialized into the destination) as returned by the "models" endpoints.
    /// </summary>
    public class RawHevoModel
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("source_query")]
        public string SourceQuery { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
