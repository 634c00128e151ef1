/*
 * Holds a catalog's type information: entity types plus classification, business metadata, enum
 * and glossary definitions reused from the deserialization models. The constructor starts all five
 * lists empty, so a new instance holds no null list until a setter assigns one.
 */
using System.Collections.Generic;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;

namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels
{
    public class LogicalModel
    {
        public List<EntityTypeModel> EntityTypeModel { get; set; }
        public List<ClassificationDefinition> Classifications { get; set; }
        public List<StructureDefinition> BusinessMetadata { get; set; }
        public List<EnumDefinition> Enums { get; set; }
        public List<GlossaryDefinition> Glossary { get; set; }

        public LogicalModel()
        {
            this.EntityTypeModel = new List<EntityTypeModel>();
            Classifications = new List<ClassificationDefinition>();
            BusinessMetadata = new List<StructureDefinition>();
            Enums = new List<EnumDefinition>();
            Glossary = new List<GlossaryDefinition>();
        }
    }
}
