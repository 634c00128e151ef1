// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): the kinds of model objects. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public enum ObjectType
    {
        Null, Model, DataSource, Table, Column, AttributeHierarchy, Partition, Relationship, Measure, Hierarchy, Level,
        Annotation, KPI, Culture, ObjectTranslation, LinguisticMetadata, Perspective, PerspectiveTable, PerspectiveColumn,
        PerspectiveHierarchy, PerspectiveMeasure, Role, RoleMembership, TablePermission, Variation, Set, PerspectiveSet,
        ExtendedProperty, Expression, ColumnPermission, DetailRowsDefinition, RelatedColumnDetails, GroupByColumn,
        CalculationGroup, CalculationItem, AlternateOf, RefreshPolicy, FormatStringDefinition, QueryGroup
    }
}
