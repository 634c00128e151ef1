// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a database dimension.
namespace Microsoft.AnalysisServices
{
    public class Dimension : ProcessableMajorObject
    {
        public Database Parent { get; set; }
        public ModelComponentCollection<DimensionAttribute> Attributes { get; } = new ModelComponentCollection<DimensionAttribute>();
        public DimensionAttribute KeyAttribute { get; set; }
        public DataSourceView DataSourceView { get; set; }
    }
}
