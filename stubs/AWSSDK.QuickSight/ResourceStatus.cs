// Stand-in for the AWSSDK.QuickSight package: the state of a resource.
using Amazon.Runtime;

namespace Amazon.QuickSight
{
    public class ResourceStatus : ConstantClass
    {
        public static readonly ResourceStatus CREATION_IN_PROGRESS = new ResourceStatus("CREATION_IN_PROGRESS");
        public static readonly ResourceStatus CREATION_SUCCESSFUL = new ResourceStatus("CREATION_SUCCESSFUL");
        public static readonly ResourceStatus CREATION_FAILED = new ResourceStatus("CREATION_FAILED");
        public static readonly ResourceStatus UPDATE_IN_PROGRESS = new ResourceStatus("UPDATE_IN_PROGRESS");
        public static readonly ResourceStatus UPDATE_SUCCESSFUL = new ResourceStatus("UPDATE_SUCCESSFUL");
        public static readonly ResourceStatus UPDATE_FAILED = new ResourceStatus("UPDATE_FAILED");
        public static readonly ResourceStatus DELETED = new ResourceStatus("DELETED");

        public ResourceStatus(string value) : base(value)
        {
        }

        public static ResourceStatus FindValue(string value) => FindValue<ResourceStatus>(value);

        public static implicit operator ResourceStatus(string value) => FindValue(value);
    }
}
