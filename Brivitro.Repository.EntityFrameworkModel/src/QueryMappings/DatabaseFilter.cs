/*
 * Identifies a database by id, type, subtype and name, with an integer count attached.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class DatabaseFilter
{
    public int Id { get; set; }
    public string Type { get; set; }
    public string Subtype { get; set; }
    public string Name { get; set; }
    public int Count { get; set; }
}
