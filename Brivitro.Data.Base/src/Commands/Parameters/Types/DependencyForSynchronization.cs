/*
 * Carries one dependency between a referencing and a referenced object, with its
 * caller-dependence, ambiguity and dependency type held as strings.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class DependencyForSynchronization
    {
        public DependencyDescriptionsObjectInformation ReferencingObject { get; set; }
        public DependencyDescriptionsObjectInformation ReferencedObject { get; set; }
        public string IsCallerDependent { get; set; }
        public string IsAmbiguous { get; set; }
        public string DependencyType { get; set; }
    }
}
