/*
 * Describes one dependency between a referencing object and a referenced object, each identified
 * by strings, with caller-dependence and ambiguity flags and type, status and source strings.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class Dependency
{
    public DependencyDescriptionsObjectInformation ReferencingObject { get; set; }
    public DependencyDescriptionsObjectInformation ReferencedObject { get; set; }
    public bool IsCallerDependant { get; set; }
    public bool IsAmbiguous { get; set; }
    public string DependencyType { get; set; }
    public string Status { get; set; }
    public string Source { get; set; }
}
