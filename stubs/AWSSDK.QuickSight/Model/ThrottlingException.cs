// Stand-in for the AWSSDK.QuickSight package: an error the QuickSight service returns.
namespace Amazon.QuickSight.Model
{
    public class ThrottlingException : AmazonQuickSightException
    {
        public ThrottlingException(string message) : base(message)
        {
            ErrorCode = "ThrottlingException";
        }
    }
}
