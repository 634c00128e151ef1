// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The ActivityRuns calls (extension methods in the package, as here).</summary>
    public static class ActivityRunsOperationsExtensions
    {
        /// <summary>Queries the activity runs of a pipeline run: Azure cannot be reached from here.</summary>
        public static ActivityRunsQueryResponse QueryByPipelineRun(this IActivityRunsOperations operations, string resourceGroupName, string factoryName, string runId, RunFilterParameters filterParameters)
        {
            throw Unreachable.Error("ActivityRuns.QueryByPipelineRun");
        }
    }
}
