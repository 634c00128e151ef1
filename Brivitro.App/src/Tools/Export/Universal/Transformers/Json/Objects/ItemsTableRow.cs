using System.Collections.Generic;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects
{
    /// <summary>
    /// One row of a folder's table of objects, with the object's custom fields by name.
    /// </summary>
    public class ItemsTableRow
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("subtype")]
        public string Subtype { get; set; }

        [JsonProperty("is_user_defined")]
        public bool IsUserDefined { get; set; }

        [JsonProperty("custom_fields")]
        public Dictionary<string, CustomField> CustomFields { get; set; }
    }
}
