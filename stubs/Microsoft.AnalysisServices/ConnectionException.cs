// Stand-in for the Microsoft.AnalysisServices package: the server could not be reached.
using System;

namespace Microsoft.AnalysisServices
{
    public class ConnectionException : Exception
    {
        public ConnectionException(string message) : base(message)
        {
        }
    }
}
