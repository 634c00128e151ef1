// Stand-in for the Azure.ResourceManager.Synapse package: the properties of a Synapse workspace.
using System.Collections.Generic;

namespace Azure.ResourceManager.Synapse
{
    public class SynapseWorkspaceData
    {
        public string Name { get; set; }

        /// <summary>The workspace's endpoints by kind ("dev", "sql", "web" ...).</summary>
        public IDictionary<string, string> ConnectivityEndpoints { get; } = new Dictionary<string, string>();
    }
}
