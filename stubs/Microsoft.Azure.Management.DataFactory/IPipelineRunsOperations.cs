// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The PipelineRuns operations of the Data Factory management API.</summary>
    public interface IPipelineRunsOperations
    {
        DataFactoryManagementClient Client { get; }
    }
}
