/*
 * Glossary as read from JSON. Every property maps to an explicit camel-case name, and its terms
 * are held as TermDefinition items, whose GUID may come from either of two keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class GlossaryDefinition
    {
        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; }
        [JsonProperty(PropertyName = "qualifiedName")]
        public string QualifiedName { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "shortDescription")]
        public string ShortDescription { get; set; }
        [JsonProperty(PropertyName = "longDescription")]
        public string LongDescription { get; set; }
        [JsonProperty(PropertyName = "terms")]
        public List<TermDefinition> Terms { get; set; }
    }
}
