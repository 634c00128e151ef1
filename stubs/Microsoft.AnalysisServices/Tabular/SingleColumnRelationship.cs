// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a relationship on one column of each table. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class SingleColumnRelationship : Relationship
    {
        public Column FromColumn { get; set; }
        public Column ToColumn { get; set; }
        public RelationshipEndCardinality FromCardinality { get; set; } = RelationshipEndCardinality.Many;
        public RelationshipEndCardinality ToCardinality { get; set; } = RelationshipEndCardinality.One;
    }
}
