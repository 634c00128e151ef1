// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The DataFlows calls (extension methods in the package, as here).</summary>
    public static class DataFlowsOperationsExtensions
    {
        /// <summary>Lists the factory's dataflows: Azure cannot be reached from here.</summary>
        public static IPage<DataFlowResource> ListByFactory(this IDataFlowsOperations operations, string resourceGroupName, string factoryName)
        {
            throw Unreachable.Error("DataFlows.ListByFactory");
        }

        /// <summary>Lists the next page: Azure cannot be reached from here.</summary>
        public static IPage<DataFlowResource> ListByFactoryNext(this IDataFlowsOperations operations, string nextPageLink)
        {
            throw Unreachable.Error("DataFlows.ListByFactoryNext");
        }
    }
}
