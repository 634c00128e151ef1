// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a table of a model. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class Table : NamedMetadataObject
    {
        public string Description { get; set; }
        public bool IsHidden { get; set; }
        public string DataCategory { get; set; }
        public Model Model { get; set; }
        public NamedMetadataObjectCollection<Column> Columns { get; } = new NamedMetadataObjectCollection<Column>();
        public NamedMetadataObjectCollection<Measure> Measures { get; } = new NamedMetadataObjectCollection<Measure>();
        public NamedMetadataObjectCollection<Partition> Partitions { get; } = new NamedMetadataObjectCollection<Partition>();
        public override ObjectType ObjectType => ObjectType.Table;
    }
}
