/*
 * Maps one JSON related-object entry onto typed properties with Newtonsoft.Json; each property
 * binds to the camelCase key named in its JsonProperty attribute.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Data.Purview.PurviewImportModels { 
    internal class RelationshipModel
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("typeName")]
        public string TypeName { get; set; }
        [JsonProperty("entityStatus")]
        public string EntityStatus { get; set; }
        [JsonProperty("displayText")]
        public string DisplayText { get; set; }
        [JsonProperty("relationshipType")]
        public string RelationshipType { get; set; }
        [JsonProperty("relationshipGuid")]
        public string RelationshipGuid { get; set; }
        [JsonProperty("relationshipStatus")]
        public string RelationshipStatus { get; set; }
        /// <summary>
        /// Kept as an untyped JObject, so nested attributes are read by key when used rather than
        /// bound to a fixed shape.
        /// </summary>
        [JsonProperty("relationshipAttributes")]
        public JObject RelationshipAttributes { get; set; }
    }
}
