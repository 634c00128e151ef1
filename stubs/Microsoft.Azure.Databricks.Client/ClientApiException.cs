// Stand-in for the Microsoft.Azure.Databricks.Client 2.x package (only 1.x is served here): only the members the project uses.
using System;
using System.Net;

namespace Microsoft.Azure.Databricks.Client
{
    /// <summary>
    /// A request to the workspace failed; StatusCode tells how.
    /// </summary>
    public class ClientApiException : Exception
    {
        public ClientApiException(string message, HttpStatusCode statusCode) : base(message)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
