/*
 * Contract for objects that carry a nullable MappingId.
 */
namespace Brivitro.Model.Data.Common.CustomFields
{
    public interface IGlossaryMappingId
    {
        int? MappingId { get; set; }
    }
}
