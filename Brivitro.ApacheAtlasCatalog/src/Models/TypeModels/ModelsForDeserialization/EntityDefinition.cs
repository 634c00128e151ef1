/*
 * Entity type definition that adds relationship attribute definitions to the classification
 * fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class EntityDefinition : ClassificationDefinition
    {
        [JsonProperty(PropertyName = "relationshipAttributeDefs")]
        public List<ObjectAttributeDefinition> RelationshipAttributeDefinitions { get; set; }
        /// <summary>
        /// Hides the inherited SuperTypes, so code reading through a ClassificationDefinition
        /// reference sees a different property from code reading through an EntityDefinition.
        /// </summary>
        [JsonProperty(PropertyName = "superTypes")]
        public List<string> SuperTypes { get; set; }
    }
}
