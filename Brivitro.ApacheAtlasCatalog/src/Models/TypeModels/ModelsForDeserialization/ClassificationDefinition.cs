/*
 * Structure definition extended with supertype and subtype lists and the entity types it applies
 * to; EntityDefinition derives from it.
 */
using System.Collections.Generic;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class ClassificationDefinition : StructureDefinition
    {
        public List<string> SuperTypes { get; set; }
        public List<string> EntityTypes { get; set; }

        public List<string> SubTypes { get; set; }
    }
}
