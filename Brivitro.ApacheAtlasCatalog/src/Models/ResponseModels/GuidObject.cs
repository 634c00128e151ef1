/*
 * Minimal entity reference; its Guid property name also sets the key that ExtractGuidsFromJson
 * matches.
 */
namespace Brivitro.ApacheAtlasCatalog.Models.ResponseModels
{
    public class GuidObject
    {
        public string Guid { get; set; }
        public string TypeName { get; set; }
    }
}
