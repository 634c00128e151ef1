// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using Microsoft.Azure.Management.DataFactory.Models;

namespace Microsoft.Azure.Management.DataFactory
{
    internal class PipelineRunsOperations : IPipelineRunsOperations
    {
        public PipelineRunsOperations(DataFactoryManagementClient client)
        {
            Client = client;
        }

        public DataFactoryManagementClient Client { get; private set; }
    }
}
