// Stand-in for the Azure.ResourceManager.Synapse package: the extension methods on the served resource types.
using Azure.ResourceManager.Resources;

namespace Azure.ResourceManager.Synapse
{
    public static class SynapseExtensions
    {
        public static SynapseWorkspaceCollection GetSynapseWorkspaces(this ResourceGroupResource resourceGroupResource)
        {
            return new SynapseWorkspaceCollection(resourceGroupResource.Id);
        }
    }
}
