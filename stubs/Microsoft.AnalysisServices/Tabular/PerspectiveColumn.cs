// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a column shown in a perspective. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class PerspectiveColumn : NamedMetadataObject
    {
        public Column Column { get; set; }
        public PerspectiveTable PerspectiveTable { get; set; }
        public override ObjectType ObjectType => ObjectType.PerspectiveColumn;
    }
}
