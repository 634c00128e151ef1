/*
 * Holds a type and subtype with a display name, an integer count and an optional icon id.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class SubtypeFilter
{
    public string Type { get; set; }
    public string Subtype { get; set; }
    public string SubtypeName { get; set; }
    public int Count { get; set; }
    public int? IconId { get; set; }
}
