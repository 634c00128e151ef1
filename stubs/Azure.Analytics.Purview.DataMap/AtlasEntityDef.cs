// Stand-in for the Azure.Analytics.Purview.DataMap package: the definition of an entity type.
namespace Azure.Analytics.Purview.DataMap
{
    public class AtlasEntityDef
    {
        public string Guid { get; set; }

        public string Name { get; set; }

        public string ServiceType { get; set; }
    }
}
