// Stand-in for the Azure.Analytics.Purview.DataMap package: an entity with the entities it refers to.
using System.Collections.Generic;

namespace Azure.Analytics.Purview.DataMap
{
    public class AtlasEntityWithExtInfo
    {
        public AtlasEntity Entity { get; set; }

        public IDictionary<string, AtlasEntity> ReferredEntities { get; } = new Dictionary<string, AtlasEntity>();
    }
}
