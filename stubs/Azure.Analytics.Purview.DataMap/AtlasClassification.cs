// Stand-in for the Azure.Analytics.Purview.DataMap package: a classification of an entity.
namespace Azure.Analytics.Purview.DataMap
{
    public class AtlasClassification
    {
        public string TypeName { get; set; }
    }
}
