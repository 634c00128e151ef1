// Stand-in for the Azure.Analytics.Purview.DataMap package: the definition of a classification type.
namespace Azure.Analytics.Purview.DataMap
{
    public class AtlasClassificationDef
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
