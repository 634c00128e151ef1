/*
 * Definition of one attribute of a type: its type name, optionality, cardinality, value count
 * bounds, uniqueness and index flags, plus an options block.
 */
namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class ObjectAttributeDefinition
    {
        public string Name { get; set; }
        public string TypeName { get; set; }
        public bool IsOptional { get; set; }
        public string Cardinality { get; set; }
        public int ValuesMinCount { get; set; }
        public int ValuesMaxCount { get; set; }
        public bool IsUnique { get; set; }
        public bool IsIndexable { get; set; }
        public bool IncludeInNotification { get; set; }
        public BusinessMetadataOptions Options { get; set; }
    }
}
