// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;
using Microsoft.Rest.Azure;

namespace Microsoft.Azure.Management.DataFactory
{
    internal class GlobalParametersOperations : IGlobalParametersOperations
    {
        public GlobalParametersOperations(DataFactoryManagementClient client)
        {
            Client = client;
        }

        public DataFactoryManagementClient Client { get; private set; }
    }
}
