using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// One event type of a pipeline; its name is the key of the event type's mapping.
    /// </summary>
    public class RawHevoEvents
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
