// Stand-in for the Azure.Analytics.Purview.DataMap package: the type definition operations of a data
// map. The Purview service cannot be reached from here, so every request fails as an unreachable
// service does.
using System.Threading;

namespace Azure.Analytics.Purview.DataMap
{
    public class TypeDefinition
    {
        internal TypeDefinition(DataMapClient client)
        {
            Client = client;
        }

        internal DataMapClient Client { get; }

        public virtual Response<AtlasTypesDef> GetTypeDefinition(CancellationToken cancellationToken = default)
        {
            throw Client.Unreachable();
        }

        public virtual Response<AtlasEntityDef> GetEntityDefinition(string name, CancellationToken cancellationToken = default)
        {
            throw Client.Unreachable();
        }

        public virtual Response<AtlasClassificationDef> GetClassificationDefinition(string name, CancellationToken cancellationToken = default)
        {
            throw Client.Unreachable();
        }
    }
}
