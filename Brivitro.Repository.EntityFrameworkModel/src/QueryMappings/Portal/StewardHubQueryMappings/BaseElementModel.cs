/*
 * Init-only description of one element, holding its id, names, subtype, data type, source, status,
 * and identity and nullability flags.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class BaseElementModel
{
    public int Id { get; init; }
    public string Name { get; init; }
    public string Title { get; init; }
    public string SubType { get; init; }
    public string DataType { get; init; }
    public string Source { get; init; }
    public string Status { get; init; }
    public bool IsIdentity { get; init; }
    public bool IsNullable { get; init; }
}
