// Stand-in for the AWSSDK.Athena package: the base of the errors the Athena service returns.
using System;
using Amazon.Runtime;

namespace Amazon.Athena
{
    public class AmazonAthenaException : AmazonServiceException
    {
        public AmazonAthenaException(string message) : base(message)
        {
        }

        public AmazonAthenaException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
