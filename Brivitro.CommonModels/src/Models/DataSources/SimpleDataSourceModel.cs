/*
 * Describes a data source with init-only properties. The two nullable schema flags keep "not set"
 * apart from false.
 */
namespace Brivitro.CommonModels.Models.DataSources;

public class SimpleDataSourceModel
{
    public int Id { get; init; }
    public string Name { get; init; }
    public string Title { get; init; }
    public string Type { get; init; }
    public string Class { get; init; }
    public string DisplayName { get; init; }
    public string Host { get; init; }
    public bool? ShowSchema { get; init; }
    public bool? ShowSchemaOverride { get; init; }
}
