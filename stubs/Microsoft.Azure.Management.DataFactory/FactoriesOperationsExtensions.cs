// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The Factories calls (extension methods in the package, as here).</summary>
    public static class FactoriesOperationsExtensions
    {
        /// <summary>Lists the factories of a resource group: Azure cannot be reached from here.</summary>
        public static IPage<Factory> ListByResourceGroup(this IFactoriesOperations operations, string resourceGroupName)
        {
            throw Unreachable.Error("Factories.ListByResourceGroup");
        }

        /// <summary>Gets a factory: Azure cannot be reached from here.</summary>
        public static Task<Factory> GetAsync(this IFactoriesOperations operations, string resourceGroupName, string factoryName, string ifNoneMatch = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromException<Factory>(Unreachable.Error("Factories.Get"));
        }
    }
}
