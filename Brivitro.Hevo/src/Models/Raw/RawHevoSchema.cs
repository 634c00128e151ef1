using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.Hevo.Models.Raw
{
    /// <summary>
    /// A table shape on one side of a mapping.
    /// </summary>
    public class RawHevoSchema
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("fields")]
        public List<RawHevoField> Fields { get; set; }
    }
}
