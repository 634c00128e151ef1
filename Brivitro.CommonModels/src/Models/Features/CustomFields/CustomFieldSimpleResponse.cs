/*
 * Describes a custom field. All of its properties are init-only, so they are fixed once the object
 * is built.
 */
namespace Brivitro.CommonModels.Models.Features.CustomFields;

public class CustomFieldSimpleResponse
{
    public int Id { get; init; }
    public string Title { get; init; }
    public string Type { get; init; }
    public string Code { get; init; }
    public string Description { get; init; }
    public string FieldName { get; init; }
}
