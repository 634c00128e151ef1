/*
 * Typedefs response split by kind, with each list read from its own JSON key; a key missing from
 * the reply leaves its list null. Relationship definitions stay raw JObjects, and business
 * metadata definitions reuse StructureDefinition. ModelsHelper reads EntityDefinitions to find
 * each entity's service type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class TypeModel
    {
        [JsonProperty(PropertyName = "enumDefs")]
        public List<EnumDefinition> EnumDefinitions { get; set; }

        [JsonProperty(PropertyName = "structDefs")]
        public List<StructureDefinition> StructureDefinitions { get; set; }

        [JsonProperty(PropertyName = "classificationDefs")]
        public List<ClassificationDefinition> ClassificationDefinitions { get; set; }

        [JsonProperty(PropertyName = "entityDefs")]
        public List<EntityDefinition> EntityDefinitions { get; set; }

        [JsonProperty(PropertyName = "relationshipDefs")]
        public List<JObject> RelationshipDefinitions { get; set; }

        [JsonProperty(PropertyName = "businessMetadataDefs")]
        public List<StructureDefinition> BussinesMetadataDefinitions { get; set; }
    }
}
