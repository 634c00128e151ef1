// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The PipelineRuns calls (extension methods in the package, as here).</summary>
    public static class PipelineRunsOperationsExtensions
    {
        /// <summary>Queries the factory's pipeline runs: Azure cannot be reached from here.</summary>
        public static PipelineRunsQueryResponse QueryByFactory(this IPipelineRunsOperations operations, string resourceGroupName, string factoryName, RunFilterParameters filterParameters)
        {
            throw Unreachable.Error("PipelineRuns.QueryByFactory");
        }
    }
}
