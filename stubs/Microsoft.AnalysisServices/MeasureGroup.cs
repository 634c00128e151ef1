// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a measure group of a cube.
namespace Microsoft.AnalysisServices
{
    public class MeasureGroup : ProcessableMajorObject
    {
        public Cube Parent { get; set; }
        public MeasureGroupType Type { get; set; }
        public ModelComponentCollection<Measure> Measures { get; } = new ModelComponentCollection<Measure>();
    }
}
