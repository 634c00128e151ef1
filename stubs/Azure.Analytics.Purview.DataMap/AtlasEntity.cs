// Stand-in for the Azure.Analytics.Purview.DataMap package: an entity of the data map.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Purview.DataMap
{
    /// <summary>
    /// The SDK class also has members such as Status, Labels and CreatedBy, which this stub leaves
    /// out.
    /// </summary>
    public class AtlasEntity
    {
        public string Guid { get; set; }

        public string TypeName { get; set; }

        public IDictionary<string, BinaryData> Attributes { get; } = new Dictionary<string, BinaryData>();

        public IDictionary<string, BinaryData> BusinessAttributes { get; } = new Dictionary<string, BinaryData>();

        public IDictionary<string, BinaryData> RelationshipAttributes { get; } = new Dictionary<string, BinaryData>();

        public IList<AtlasClassification> Classifications { get; } = new List<AtlasClassification>();
    }
}
