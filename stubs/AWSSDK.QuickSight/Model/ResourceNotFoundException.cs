// Stand-in for the AWSSDK.QuickSight package: an error the QuickSight service returns.
namespace Amazon.QuickSight.Model
{
    public class ResourceNotFoundException : AmazonQuickSightException
    {
        public ResourceNotFoundException(string message) : base(message)
        {
            ErrorCode = "ResourceNotFoundException";
        }
    }
}
