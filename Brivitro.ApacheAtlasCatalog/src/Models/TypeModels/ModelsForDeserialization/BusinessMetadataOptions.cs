/*
 * Options block of an attribute definition, holding its applicable entity types as one unparsed
 * string.
 */
namespace Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization
{
    public class BusinessMetadataOptions
    {
        public string ApplicableEntityTypes { get; set; }
    }
}
