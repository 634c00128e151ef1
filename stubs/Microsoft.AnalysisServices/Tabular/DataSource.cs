// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a data source of a model. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public abstract class DataSource : NamedMetadataObject
    {
        public string Description { get; set; }
        public override ObjectType ObjectType => ObjectType.DataSource;
    }
}
