using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// Source or destination of a pipeline; the config values keep their JSON form.
    /// </summary>
    public class RawHevoConnector
    {
        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("config")]
        public Dictionary<string, JToken> Config { get; set; }
    }
}
