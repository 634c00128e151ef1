// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a cube.
namespace Microsoft.AnalysisServices
{
    public class Cube : ProcessableMajorObject
    {
        public Cube()
        {
            AllMeasures = new MeasureEnumerator(this);
        }

        /// <summary>
        /// AMO sets a read-only Parent when the cube is added, but here code must set it.
        /// </summary>
        public Database Parent { get; set; }
        public DataSourceView DataSourceView { get; set; }
        public ModelComponentCollection<MeasureGroup> MeasureGroups { get; } = new ModelComponentCollection<MeasureGroup>();
        public ModelComponentCollection<MdxScript> MdxScripts { get; } = new ModelComponentCollection<MdxScript>();
        public ModelComponentCollection<Kpi> Kpis { get; } = new ModelComponentCollection<Kpi>();
        public ModelComponentCollection<CubeDimension> Dimensions { get; } = new ModelComponentCollection<CubeDimension>();
        public MeasureEnumerator AllMeasures { get; }
    }
}
