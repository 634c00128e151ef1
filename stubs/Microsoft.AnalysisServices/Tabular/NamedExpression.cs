// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a shared (M) expression of a model. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class NamedExpression : NamedMetadataObject
    {
        public string Description { get; set; }
        public string Expression { get; set; }
        public override ObjectType ObjectType => ObjectType.Expression;
    }
}
