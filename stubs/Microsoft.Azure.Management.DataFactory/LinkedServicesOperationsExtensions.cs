// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The LinkedServices calls (extension methods in the package, as here).</summary>
    public static class LinkedServicesOperationsExtensions
    {
        /// <summary>Lists the factory's linkedservices: Azure cannot be reached from here.</summary>
        public static IPage<LinkedServiceResource> ListByFactory(this ILinkedServicesOperations operations, string resourceGroupName, string factoryName)
        {
            throw Unreachable.Error("LinkedServices.ListByFactory");
        }

        /// <summary>Lists the next page: Azure cannot be reached from here.</summary>
        public static IPage<LinkedServiceResource> ListByFactoryNext(this ILinkedServicesOperations operations, string nextPageLink)
        {
            throw Unreachable.Error("LinkedServices.ListByFactoryNext");
        }
    }
}
