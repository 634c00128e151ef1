// Stand-in for the Azure.ResourceManager.Synapse package: the Synapse workspaces of a resource group.
// Listing them asks Azure Resource Manager, which cannot be reached from here.
using System.Threading;
using Azure.Core;

namespace Azure.ResourceManager.Synapse
{
    public class SynapseWorkspaceCollection
    {
        public SynapseWorkspaceCollection(ResourceIdentifier resourceGroupId)
        {
            ResourceGroupId = resourceGroupId;
        }

        public ResourceIdentifier ResourceGroupId { get; }

        public virtual Pageable<SynapseWorkspaceResource> GetAll(CancellationToken cancellationToken = default)
        {
            throw new RequestFailedException($"Azure Resource Manager cannot be reached to list the Synapse workspaces of {ResourceGroupId}.");
        }
    }
}
