// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    /// <summary>The GlobalParameters calls (extension methods in the package, as here).</summary>
    public static class GlobalParametersOperationsExtensions
    {
        /// <summary>Lists the factory's globalparameters: Azure cannot be reached from here.</summary>
        public static IPage<GlobalParameterResource> ListByFactory(this IGlobalParametersOperations operations, string resourceGroupName, string factoryName)
        {
            throw Unreachable.Error("GlobalParameters.ListByFactory");
        }

        /// <summary>Lists the next page: Azure cannot be reached from here.</summary>
        public static IPage<GlobalParameterResource> ListByFactoryNext(this IGlobalParametersOperations operations, string nextPageLink)
        {
            throw Unreachable.Error("GlobalParameters.ListByFactoryNext");
        }
    }
}
