/*
 * Base definition shared by struct, business metadata, classification and entity definitions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class StructureDefinition
    {
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }

        public long CreateTime { get; set; }
        public long UpdateTime { get; set; }

        public string ServiceType { get; set; }

        /// <summary>
        /// Read from attributeDefs; it is virtual so a derived definition can override it.
        /// </summary>
        [JsonProperty(PropertyName = "attributeDefs")]
        public virtual List<ObjectAttributeDefinition> ElementDefinitions { get; set; }
    }
}
