// Stand-in for the Azure.Analytics.Purview.DataMap package: the entity operations of a data map. The
// Purview service cannot be reached from here, so every request fails as an unreachable service does.
using System.Threading;

namespace Azure.Analytics.Purview.DataMap
{
    public class Entity
    {
        internal Entity(DataMapClient client)
        {
            Client = client;
        }

        internal DataMapClient Client { get; }

        public virtual Response<AtlasEntityWithExtInfo> GetEntity(string guid, bool? minExtInfo = null, bool? ignoreRelationships = null, CancellationToken cancellationToken = default)
        {
            throw Client.Unreachable();
        }
    }
}
