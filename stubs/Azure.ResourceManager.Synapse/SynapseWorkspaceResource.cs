// Stand-in for the Azure.ResourceManager.Synapse package: a Synapse workspace of a resource group.
namespace Azure.ResourceManager.Synapse
{
    public class SynapseWorkspaceResource
    {
        public SynapseWorkspaceResource(SynapseWorkspaceData data)
        {
            Data = data;
        }

        public virtual SynapseWorkspaceData Data { get; }
    }
}
