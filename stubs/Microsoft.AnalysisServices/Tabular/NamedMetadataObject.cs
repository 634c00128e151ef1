// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): the base of every named model object. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public abstract class NamedMetadataObject
    {
        public string Name { get; set; }

        public virtual ObjectType ObjectType => ObjectType.Model;
    }
}
