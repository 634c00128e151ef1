/*
 * Command parameters for one database: id, name, title, descriptions, default schema and SQL
 * dialect, plus whatever ObjectWithLinkedDomainsAreas adds.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class Database : ObjectWithLinkedDomainsAreas
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
    public string DefaultSchema { get; set; }
    public string SqlDialect { get; set; }
}
