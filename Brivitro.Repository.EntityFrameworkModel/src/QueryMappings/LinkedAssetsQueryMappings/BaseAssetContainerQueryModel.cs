/*
 * Describes a container by id, name, type and subtype, plus three nullable schema display flags.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

public class BaseAssetContainerQueryModel
{
    public int ContainerId { get; set; }
    public string Name { get; set; }
    public string ObjectType { get; set; }
    public string ObjectSubtype { get; set; }

    /// <summary>
    /// All three flags are three-state, and null differs from false.
    /// </summary>
    public bool? DifferentSchema { get; set; }
    public bool? ShowSchema { get; set; }
    public bool? ShowSchemaOverride { get; set; }
}
