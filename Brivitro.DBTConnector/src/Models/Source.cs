/*
 * Copies a parsed dbt source into a public model with PascalCase names; each field is carried over
 * unchanged, including Identifier, which comes from the parser's Indentifier field.
 */
namespace Brivitro.DBTConnector.Models;

public class Source
{
    public string Database { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string PackageName { get; set; }
    public string SourceDescription { get; set; }
    public string Identifier { get; set; }
    public string RelationName { get; set; }
    public string DBTUniqueId { get; set; }

    public Source(ParserModels.Source source)
    {
        Database = source.Database;
        Schema = source.Schema;
        Name = source.Name;
        PackageName = source.Package_name;
        SourceDescription = source.Source_description;
        Identifier = source.Indentifier;
        RelationName = source.Relation_name;
        DBTUniqueId = source.Unique_id;
    }
}
