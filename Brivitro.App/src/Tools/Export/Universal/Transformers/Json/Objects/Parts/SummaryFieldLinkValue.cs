using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// A summary field value that links to another object of the export, by the object's id.
    /// </summary>
    class SummaryFieldLinkValue : IJsonSerializable
    {
        [JsonProperty("_type")]
        public const string TYPE = "link";

        [JsonProperty("id")]
        public string Id { get; }

        [JsonProperty("name")]
        public string Name { get; }

        public SummaryFieldLinkValue(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public JToken ToJson() => JToken.FromObject(this);
    }
}
