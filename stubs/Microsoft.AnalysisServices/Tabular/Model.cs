// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a tabular model. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class Model : NamedMetadataObject
    {
        public string Description { get; set; }
        public Microsoft.AnalysisServices.Database Database { get; set; }
        public TableCollection Tables { get; } = new TableCollection();
        public NamedMetadataObjectCollection<Perspective> Perspectives { get; } = new NamedMetadataObjectCollection<Perspective>();
        public NamedMetadataObjectCollection<DataSource> DataSources { get; } = new NamedMetadataObjectCollection<DataSource>();
        public NamedMetadataObjectCollection<Relationship> Relationships { get; } = new NamedMetadataObjectCollection<Relationship>();
        public NamedMetadataObjectCollection<NamedExpression> Expressions { get; } = new NamedMetadataObjectCollection<NamedExpression>();
        public override ObjectType ObjectType => ObjectType.Model;
    }
}
