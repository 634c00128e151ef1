// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The Factories operations of the Data Factory management API.</summary>
    public interface IFactoriesOperations
    {
        DataFactoryManagementClient Client { get; }
    }
}
