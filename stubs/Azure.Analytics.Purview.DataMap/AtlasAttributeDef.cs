// Stand-in for the Azure.Analytics.Purview.DataMap package: an attribute of a type definition.
namespace Azure.Analytics.Purview.DataMap
{
    public class AtlasAttributeDef
    {
        public string Name { get; set; }

        public string TypeName { get; set; }

        public string Description { get; set; }
    }
}
