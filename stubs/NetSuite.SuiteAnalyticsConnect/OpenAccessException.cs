// Stand-in for the NetSuite.SuiteAnalyticsConnect package: the exception the client raises for server
// errors, with the engine's error code.
using System.Data.Common;

namespace NetSuite.SuiteAnalyticsConnect
{
    public sealed class OpenAccessException : DbException
    {
        private readonly int errorCode;

        public OpenAccessException(string message, int errorCode = 0) : base(message)
        {
            this.errorCode = errorCode;
        }

        public override int ErrorCode => errorCode;
    }
}
