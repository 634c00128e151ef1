// Stand-in for the Azure.Analytics.Purview.DataMap package: the definition of an entity type.
using System.Collections.Generic;

namespace Azure.Analytics.Purview.DataMap
{
    public class AtlasEntityDef
    {
        public string Guid { get; set; }

        public string Name { get; set; }

        public string ServiceType { get; set; }

        public IList<string> SuperTypes { get; } = new List<string>();

        public IList<AtlasAttributeDef> AttributeDefs { get; } = new List<AtlasAttributeDef>();
    }
}
