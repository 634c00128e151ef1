// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a measure shown in a perspective. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class PerspectiveMeasure : NamedMetadataObject
    {
        public Measure Measure { get; set; }
        public PerspectiveTable PerspectiveTable { get; set; }
        public override ObjectType ObjectType => ObjectType.PerspectiveMeasure;
    }
}
