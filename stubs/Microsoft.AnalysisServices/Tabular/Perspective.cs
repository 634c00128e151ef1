// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a perspective of a model. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class Perspective : NamedMetadataObject
    {
        public string Description { get; set; }
        public NamedMetadataObjectCollection<PerspectiveTable> PerspectiveTables { get; } = new NamedMetadataObjectCollection<PerspectiveTable>();
        public override ObjectType ObjectType => ObjectType.Perspective;
    }
}
