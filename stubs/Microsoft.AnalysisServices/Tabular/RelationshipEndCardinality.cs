// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): the cardinality of a relationship end. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public enum RelationshipEndCardinality { None = 0, One = 1, Many = 2 }
}
