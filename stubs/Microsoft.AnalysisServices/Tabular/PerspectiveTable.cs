// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a table shown in a perspective. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class PerspectiveTable : NamedMetadataObject
    {
        public Table Table { get; set; }
        public Perspective Perspective { get; set; }
        public NamedMetadataObjectCollection<PerspectiveColumn> PerspectiveColumns { get; } = new NamedMetadataObjectCollection<PerspectiveColumn>();
        public NamedMetadataObjectCollection<PerspectiveMeasure> PerspectiveMeasures { get; } = new NamedMetadataObjectCollection<PerspectiveMeasure>();
        public override ObjectType ObjectType => ObjectType.PerspectiveTable;
    }
}
