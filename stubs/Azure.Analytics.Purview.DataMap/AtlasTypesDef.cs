// Stand-in for the Azure.Analytics.Purview.DataMap package: the type definitions of a data map.
using System.Collections.Generic;

namespace Azure.Analytics.Purview.DataMap
{
    public class AtlasTypesDef
    {
        public IList<AtlasEntityDef> EntityDefs { get; } = new List<AtlasEntityDef>();

        public IList<AtlasClassificationDef> ClassificationDefs { get; } = new List<AtlasClassificationDef>();
    }
}
