// Stand-in for the Microsoft.PowerBI.Api package: the one place that says the service cannot be reached.
using Microsoft.Rest;

namespace Microsoft.PowerBI.Api
{
    internal static class PowerBIService
    {
        internal static HttpOperationException NotReachable(PowerBIClient client)
        {
            return new HttpOperationException($"The Power BI service at {client.BaseUri} is not reachable: this build carries a stand-in for the Microsoft.PowerBI.Api client.");
        }
    }
}
