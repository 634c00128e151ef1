/*
 * Holds a data source's schema settings. The four nullable flags keep "not set" apart from false
 * and are fixed once the object is built.
 */
namespace Brivitro.CommonModels.Models.Features.DataSources;

public class SchemaDataSourceDTO
{
    public int Id { get; init; }
    public string Type { get; init; }
    public string Class { get; init; }
    public string DefaultSchema { get; init; }
    public bool? ShowSchema { get; init; }
    public bool? ShowSchemaOverride { get; init; }
    public bool? MultipleSchemas { get; init; }
    public bool? DifferentSchema { get; init; }
}
