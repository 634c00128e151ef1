// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a database dimension as a cube uses it.
namespace Microsoft.AnalysisServices
{
    public class CubeDimension : NamedComponent
    {
        public Cube Parent { get; set; }
        public Database ParentDatabase => Parent?.Parent;
        public string DimensionID { get; set; }
        public Dimension Dimension { get; set; }
    }
}
