// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a partition of a table. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class Partition : NamedMetadataObject
    {
        public string Description { get; set; }
        public PartitionSource Source { get; set; }
        public Table Table { get; set; }
        public override ObjectType ObjectType => ObjectType.Partition;
    }
}
