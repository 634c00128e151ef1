// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The Pipelines calls (extension methods in the package, as here).</summary>
    public static class PipelinesOperationsExtensions
    {
        /// <summary>Lists the factory's pipelines: Azure cannot be reached from here.</summary>
        public static IPage<PipelineResource> ListByFactory(this IPipelinesOperations operations, string resourceGroupName, string factoryName)
        {
            throw Unreachable.Error("Pipelines.ListByFactory");
        }

        /// <summary>Lists the next page: Azure cannot be reached from here.</summary>
        public static IPage<PipelineResource> ListByFactoryNext(this IPipelinesOperations operations, string nextPageLink)
        {
            throw Unreachable.Error("Pipelines.ListByFactoryNext");
        }
    }
}
