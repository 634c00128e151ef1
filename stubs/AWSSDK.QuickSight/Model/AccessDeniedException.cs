// Stand-in for the AWSSDK.QuickSight package: an error the QuickSight service returns.
namespace Amazon.QuickSight.Model
{
    public class AccessDeniedException : AmazonQuickSightException
    {
        public AccessDeniedException(string message) : base(message)
        {
            ErrorCode = "AccessDeniedException";
        }
    }
}
