/*
 * One allowed enum value with its description and Oridnal, the latter held as a string.
 */
namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class EnumElementDefinition
    {
        public string Value { get; set; }
        public string Description { get; set; }
        public string Oridnal { get; set; }
    }
}
