// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The error every service call gives: Azure Data Factory cannot be reached from here.</summary>
    internal static class Unreachable
    {
        public static CloudException Error(string operation)
        {
            return new CloudException("Azure Data Factory cannot be reached from here (" + operation + "): the service is not available in this build.");
        }
    }
}
