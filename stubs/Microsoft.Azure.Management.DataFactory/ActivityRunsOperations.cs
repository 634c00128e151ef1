// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;

namespace Microsoft.Azure.Management.DataFactory
{
    internal class ActivityRunsOperations : IActivityRunsOperations
    {
        public ActivityRunsOperations(DataFactoryManagementClient client)
        {
            Client = client;
        }

        public DataFactoryManagementClient Client { get; private set; }
    }
}
