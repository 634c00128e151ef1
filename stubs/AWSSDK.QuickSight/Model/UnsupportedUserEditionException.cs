// Stand-in for the AWSSDK.QuickSight package: an error the QuickSight service returns.
namespace Amazon.QuickSight.Model
{
    public class UnsupportedUserEditionException : AmazonQuickSightException
    {
        public UnsupportedUserEditionException(string message) : base(message)
        {
            ErrorCode = "UnsupportedUserEditionException";
        }
    }
}
