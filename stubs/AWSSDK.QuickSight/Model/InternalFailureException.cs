// Stand-in for the AWSSDK.QuickSight package: an error the QuickSight service returns.
namespace Amazon.QuickSight.Model
{
    public class InternalFailureException : AmazonQuickSightException
    {
        public InternalFailureException(string message) : base(message)
        {
            ErrorCode = "InternalFailureException";
        }
    }
}
