/*
 * Glossary term whose identifier may arrive as guid or as termGuid. Both keys bind to private
 * properties and are exposed through one read-only Guid.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class TermDefinition
    {

        [JsonProperty(PropertyName = "guid")]
        private string GuidInternal { get; set; }

        [JsonProperty(PropertyName = "termGuid")]
        private string TermGuidInternal { get; set; }

        public string Guid
        {
            // Prefers guid and falls back to termGuid only when guid is null; it gives null if
            // both are null.
            get => GuidInternal ?? TermGuidInternal;
        }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "qualifiedName")]
        public string QualifiedName { get; set; }
        [JsonProperty(PropertyName = "shortDescription")]
        public string ShortDescription { get; set; }
        [JsonProperty(PropertyName = "longDescription")]
        public string LongDescription { get; set; }

        /// <summary>
        /// Left out of JSON, so it stays null unless code sets it.
        /// </summary>
        [JsonIgnore]
        public List<string> AssignedEntities { get; set; }
    }
}
