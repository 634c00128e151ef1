/*
 * A description attached to a dependency between two objects within one documentation. It has an
 * optional id and ordinal position, and a flag marking uses-dependency descriptions.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class DependencyDescriptions
{
    public int? Id { get; set; }
    public int DocumentationId { get; set; }
    public DependencyDescriptionsObjectInformation ReferencingObject { get; set; }
    public DependencyDescriptionsObjectInformation ReferencedObject { get; set; }
    public bool IsDescriptionForUsesDependency { get; set; }
    public string Description { get; set; }
    public int? OrdinalPosition { get; set; }
}
