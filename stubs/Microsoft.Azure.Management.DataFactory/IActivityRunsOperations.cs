// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The ActivityRuns operations of the Data Factory management API.</summary>
    public interface IActivityRunsOperations
    {
        DataFactoryManagementClient Client { get; }
    }
}
