// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a relationship between two tables. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public abstract class Relationship : NamedMetadataObject
    {
        public bool IsActive { get; set; } = true;
        public Table FromTable { get; set; }
        public Table ToTable { get; set; }
        public override ObjectType ObjectType => ObjectType.Relationship;
    }
}
