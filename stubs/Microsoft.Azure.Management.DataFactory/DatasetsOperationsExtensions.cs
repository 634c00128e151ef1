// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The Datasets calls (extension methods in the package, as here).</summary>
    public static class DatasetsOperationsExtensions
    {
        /// <summary>Lists the factory's datasets: Azure cannot be reached from here.</summary>
        public static IPage<DatasetResource> ListByFactory(this IDatasetsOperations operations, string resourceGroupName, string factoryName)
        {
            throw Unreachable.Error("Datasets.ListByFactory");
        }

        /// <summary>Lists the next page: Azure cannot be reached from here.</summary>
        public static IPage<DatasetResource> ListByFactoryNext(this IDatasetsOperations operations, string nextPageLink)
        {
            throw Unreachable.Error("Datasets.ListByFactoryNext");
        }
    }
}
