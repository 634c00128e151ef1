// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The GlobalParameters operations of the Data Factory management API.</summary>
    public interface IGlobalParametersOperations
    {
        DataFactoryManagementClient Client { get; }
    }
}
