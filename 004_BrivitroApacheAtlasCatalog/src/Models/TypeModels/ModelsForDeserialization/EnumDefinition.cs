using System.Collections.Generic;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class EnumDefinition
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ServiceType { get; set; }

        public List<EnumElementDefinition> ElementDefinitions { get; set; }
    }
}
