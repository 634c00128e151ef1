using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// One source object read by a pipeline.
    /// </summary>
    public class RawHevoPipelineInputObject
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
