// Stand-in for the AWSSDK.QuickSight package: an error the QuickSight service returns.
namespace Amazon.QuickSight.Model
{
    public class InvalidParameterValueException : AmazonQuickSightException
    {
        public InvalidParameterValueException(string message) : base(message)
        {
            ErrorCode = "InvalidParameterValueException";
        }
    }
}
