// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a measure of a measure group.
namespace Microsoft.AnalysisServices
{
    public class Measure : NamedComponent
    {
        public MeasureGroup Parent { get; set; }
        public Cube ParentCube => Parent?.Parent;
        public Database ParentDatabase => ParentCube?.Parent;
        public MeasureDataType DataType { get; set; }
        public DataItem Source { get; set; }
    }
}
