/*
 * Enumeration type definition, with its allowed values read from elementDefs into
 * ElementDefinitions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class EnumDefinition
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ServiceType { get; set; }

        [JsonProperty(PropertyName = "elementDefs")]
        public List<EnumElementDefinition> ElementDefinitions { get; set; }
    }
}
