// Stand-in for the AWSSDK.QuickSight package: the base of the errors the QuickSight service returns.
using System;
using Amazon.Runtime;

namespace Amazon.QuickSight
{
    public class AmazonQuickSightException : AmazonServiceException
    {
        public AmazonQuickSightException(string message) : base(message)
        {
        }

        public AmazonQuickSightException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
