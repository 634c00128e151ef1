/*
 * Describes a data source with settable properties. Unlike SimpleDataSourceModel, it carries
 * TypeDisplayName and no schema flags.
 */
namespace Brivitro.CommonModels.Models.Features.DataSources;

public class SimpleDataSourceDTO
{
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Type { get; set; }
    public string TypeDisplayName { get; set; }
    public string Class { get; set; }
    public string Host { get; set; }
}
