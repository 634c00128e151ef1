using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// The transformation code of a pipeline.
    /// </summary>
    public class RawHevoTransformation
    {
        [JsonProperty("code")]
        public string Script { get; set; }
    }
}
