/*
 * Typed shape of a visual's query JSON as read by Json.NET: a list of commands, each wrapping a
 * semantic query and a binding. The query holds its version, From sources, Select items, Where
 * conditions and OrderBy clauses, while the binding describes groupings and data reduction. Select
 * items carry several optional branches, one per expression kind, and unfilled branches stay null.
 * Members without JsonProperty rely on Json.NET's default name matching, which ignores case on
 * read. Select, Column, Aggregation, Expression and Literal also exist as classes in the
 * DataTransforms or Config namespaces, so a file importing more than one of these namespaces must
 * qualify them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.QueryCommands
{
    public class QueryCommands
    {
        [JsonProperty("Commands")]
        public List<CommandElement> Commands { get; set; }
    }

    public class CommandElement
    {
        [JsonProperty("SemanticQueryDataShapeCommand")]
        public SemanticQueryDataShapeCommand SemanticQueryDataShapeCommand { get; set; }
    }

    public class SemanticQueryDataShapeCommand
    {
        [JsonProperty("Query")]
        public Query Query { get; set; }

        [JsonProperty("Binding")]
        public Binding Binding { get; set; }

        /// <summary>
        /// ExecutionMetricsKind and the Version fields are plain longs, so a missing key reads as
        /// 0.
        /// </summary>
        [JsonProperty("ExecutionMetricsKind")]
        public long ExecutionMetricsKind { get; set; }
    }

    public class Binding
    {
        [JsonProperty("Primary")]
        public BindingPrimary Primary { get; set; }

        [JsonProperty("DataReduction")]
        public DataReduction DataReduction { get; set; }

        /// <summary>
        /// The predicate list holds bare integers and stays null, not empty, when its key is
        /// absent.
        /// </summary>
        [JsonProperty("SuppressedJoinPredicates")]
        public List<long> SuppressedJoinPredicates { get; set; }

        [JsonProperty("Version")]
        public long Version { get; set; }
    }

    public class DataReduction
    {
        [JsonProperty("DataVolume")]
        public long DataVolume { get; set; }

        [JsonProperty("Primary")]
        public DataReductionPrimary Primary { get; set; }
    }

    public class DataReductionPrimary
    {
        [JsonProperty("Window")]
        public Window Window { get; set; }
    }

    public class Window
    {
        [JsonProperty("Count")]
        public long Count { get; set; }
    }

    public class BindingPrimary
    {
        [JsonProperty("Groupings")]
        public List<Grouping> Groupings { get; set; }
    }

    public class Grouping
    {
        [JsonProperty("Projections")]
        public List<long> Projections { get; set; }
    }

    public class Query
    {
        [JsonProperty("Version")]
        public long Version { get; set; }

        /// <summary>
        /// The C# names Froms and Selects are plural but bind the singular JSON keys "From" and
        /// "Select".
        /// </summary>
        [JsonProperty("From")]
        public List<From> Froms { get; set; }

        [JsonProperty("Select")]
        public List<Select> Selects { get; set; }

        [JsonProperty("Where")]
        public List<Where> Where { get; set; }

        [JsonProperty("OrderBy")]
        public List<OrderBy> OrderBy { get; set; }
    }

    public class From
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Entity")]
        public string Entity { get; set; }

        [JsonProperty("Type")]
        public long Type { get; set; }
    }
    public class OrderBy
    {
        [JsonProperty("Direction")]
        public long Direction { get; set; }

        [JsonProperty("Expression")]
        public OrderByExpression Expression { get; set; }
    }
    public class OrderByExpression
    {
        [JsonProperty("Aggregation")]
        public Aggregation Aggregation { get; set; }
    }

    public class Aggregation
    {
        [JsonProperty("Expression")]
        public ExpressionElement Expression { get; set; }

        [JsonProperty("Function")]
        public long Function { get; set; }
    }
    /// <summary>
    /// Neither member carries JsonProperty, so they bind to the keys Expression and Level by
    /// default matching. The path down to the source runs Expression, Hierarchy, Expression,
    /// PropertyVariationSource, Expression and then SourceRef.
    /// </summary>
    public class HierarchyLevel
    {
        public Expression Expression { get; set; }
        public string Level { get; set; }
    }

    public class Expression
    {
        public Hierarchy Hierarchy { get; set; }
    }


    public class Hierarchy
    {
        
        public HierarchyExpression Expression { get; set; }
        /// <summary>
        /// A member cannot share the name of its enclosing class, so this one is renamed and mapped
        /// back to the JSON key "Hierarchy".
        /// </summary>
        [JsonProperty("Hierarchy")]
        public string HierarchyName { get; set; }
    }

    public class HierarchyExpression
    {
        public PropertyVariationSource PropertyVariationSource { get; set; }
    }

    public class PropertyVariationSource
    {
        public ColumnExpression Expression { get; set; }
        public string Name { get; set; }
        public string Property { get; set; }
    }

    /// <summary>
    /// Wraps a Column and serves both as an aggregation's operand and as the expressions tested by
    /// an In condition.
    /// </summary>
    public class ExpressionElement
    {
        [JsonProperty("Column")]
        public Column Column { get; set; }
    }
    public class Column
    {
        [JsonProperty("Expression")]
        public ColumnExpression Expression { get; set; }

        [JsonProperty("Property")]
        public string Property { get; set; }
    }

    public class ColumnExpression
    {
        [JsonProperty("SourceRef")]
        public SourceRef SourceRef { get; set; }
    }

    public class SourceRef
    {
        [JsonProperty("Source")]
        public string Source { get; set; }
    }

    /// <summary>
    /// An arithmetic select with an aggregation on the left and a scoped evaluation of an
    /// aggregation on the right, the operator being kept as an integer.
    /// </summary>
    public class Arithmetic
    {
        [JsonProperty("Left")]
        public Left Left { get; set; }

        [JsonProperty("Right")]
        public Right Right { get; set; }

        [JsonProperty("Operator")]
        public int Operator { get; set; }
    }

    public class Left
    {
        [JsonProperty("Aggregation")]
        public Aggregation Aggregation { get; set; }
    }

    public class Right
    {
        [JsonProperty("ScopedEval")]
        public Scopedeval ScopedEval { get; set; }
    }

    public class GroupRef
    {
        [JsonProperty("Expression")]
        public ColumnExpression Expression { get; set; }

        [JsonProperty("Property")]
        public string Property { get; set; }

        [JsonProperty("GroupedColumns")]
        public List<GroupedColumn> GroupedColumns { get; set; }
    }

    public class GroupedColumn
    {
        [JsonProperty("Column")]
        public Column Column { get; set; }

        [JsonProperty("Property")]
        public string Property { get; set; }
    }

    public class Scopedeval
    {
        [JsonProperty("Expression")]
        public ScopedEvalExpression Expression { get; set; }

        /// <summary>
        /// Scope has no JsonProperty and is typed object[], so Json.NET stores each element as a
        /// primitive or JToken, not as a typed model.
        /// </summary>
        public object[] Scope { get; set; }
    }
    public class ScopedEvalExpression
    {
        public Aggregation Aggregation { get; set; }
    }

    /// <summary>
    /// Each branch is marked NullValueHandling.Ignore, so writing a Select emits only the branches
    /// that are set, while Name is written even when null. Measure reuses Column because it has the
    /// same Expression and Property shape.
    /// </summary>
    public class Select
    {
        [JsonProperty("Column", NullValueHandling = NullValueHandling.Ignore)]
        public Column Column { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Aggregation", NullValueHandling = NullValueHandling.Ignore)]
        public Aggregation Aggregation { get; set; }

        [JsonProperty("Measure", NullValueHandling = NullValueHandling.Ignore)]
        public Column Measure { get; set; }
        
        [JsonProperty("HierarchyLevel", NullValueHandling = NullValueHandling.Ignore)]
        public HierarchyLevel HierarchyLevel { get; set; }

        [JsonProperty("Arithmetic", NullValueHandling = NullValueHandling.Ignore)]
        public Arithmetic Arithmetic { get; set; }

        [JsonProperty("GroupRef", NullValueHandling = NullValueHandling.Ignore)]
        public GroupRef GroupRef { get; set; }
    }

    public class Where
    {
        [JsonProperty("Condition")]
        public Condition Condition { get; set; }
    }

    public class Condition
    {
        /// <summary>
        /// Only In conditions are modelled, so a Where entry holding another condition kind reads
        /// as a Condition whose In is null.
        /// </summary>
        [JsonProperty("In")]
        public In In { get; set; }
    }

    /// <summary>
    /// Values is a list of lists, so the JSON must be an array of arrays of objects each holding a
    /// Literal. A flat array fails to deserialize.
    /// </summary>
    public class In
    {
        [JsonProperty("Expressions")]
        public List<ExpressionElement> Expressions { get; set; }

        [JsonProperty("Values")]
        public List<List<Value>> Values { get; set; }
    }

    public class Value
    {
        [JsonProperty("Literal")]
        public Literal Literal { get; set; }
    }

    /// <summary>
    /// This class has the same name and JSON shape as Config's Literal but is a separate type, and
    /// neither can be assigned to the other.
    /// </summary>
    public class Literal
    {
        [JsonProperty("Value")]
        public string Value { get; set; }
    }
}
