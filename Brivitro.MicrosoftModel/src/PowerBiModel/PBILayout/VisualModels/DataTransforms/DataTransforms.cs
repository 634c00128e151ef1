/*
 * Typed shape of a visual's dataTransforms JSON as read by Json.NET. It covers projection ordering
 * and active items per role, query metadata with selects and filters, and visual elements with
 * their data roles. It also covers the selected fields with their display names, roles, types and
 * expressions. Nested expressions are spelled out once per position in the tree, so Expression1 to
 * Expression6, Column1 to Column3 and Sourceref1 to Sourceref3 match in JSON shape but are
 * distinct, non-interchangeable types. Every collection here is an array, and a key missing from
 * the JSON leaves its array null rather than empty.
 */
using Newtonsoft.Json;
using System;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.DataTransforms
{
    public class DataTransforms
    {
        [JsonProperty("projectionOrdering")]
        public Projectionordering ProjectionOrdering { get; set; }

        [JsonProperty("projectionActiveItems")]
        public Projectionactiveitems ProjectionActiveItems { get; set; }

        [JsonProperty("queryMetadata")]
        public Querymetadata QueryMetadata { get; set; }

        [JsonProperty("visualElements")]
        public Visualelement[] VisualElements { get; set; }

        [JsonProperty("selects")]
        public Select1[] Selects { get; set; }
    }

    /// <summary>
    /// Each role key holds an array of integers. A role absent from the JSON leaves its array null,
    /// and keys other than Category, Y and Rows are not read.
    /// </summary>
    public class Projectionordering
    {
        [JsonProperty("Category")]
        public long[] Category { get; set; }

        [JsonProperty("Y")]
        public long[] Y { get; set; }

        [JsonProperty("Rows")]
        public long[] Rows { get; set; }
    }

    /// <summary>
    /// Only the Category role's active items are read.
    /// </summary>
    public class Projectionactiveitems
    {
        [JsonProperty("Category")]
        public Category[] Category { get; set; }
    }

    public class Category
    {
        [JsonProperty("queryRef")]
        public string QueryRef { get; set; }

        [JsonProperty("suppressConcat")]
        public bool SuppressConcat { get; set; }
    }

    public class Querymetadata
    {
        [JsonProperty("Select")]
        public Select[] Select { get; set; }

        [JsonProperty("Filters")]
        public Filter[] Filters { get; set; }
    }

    public class Select
    {
        [JsonProperty("Restatement")]
        public string Restatement { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Type")]
        public long Type { get; set; }

        [JsonProperty("Format")]
        public string Format { get; set; }
    }

    public class Filter
    {
        [JsonProperty("type")]
        public long Type { get; set; }

        [JsonProperty("expression")]
        public Expression Expression { get; set; }
    }

    /// <summary>
    /// A filter expression is read as a column reference and an aggregation side by side. Whichever
    /// key is absent stays null, so callers must check both.
    /// </summary>
    public class Expression
    {
        [JsonProperty("Column")]
        public Column Column { get; set; }

        [JsonProperty("Aggregation")]
        public Aggregation Aggregation { get; set; }
    }

    public class Column
    {
        [JsonProperty("Expression")]
        public Expression1 Expression { get; set; }

        [JsonProperty("Property")]
        public string Property { get; set; }
    }

    public class Expression1
    {
        [JsonProperty("SourceRef")]
        public Sourceref SourceRef { get; set; }
    }

    public class Sourceref
    {
        [JsonProperty("Entity")]
        public string Entity { get; set; }
    }

    public class Aggregation
    {
        [JsonProperty("Expression")]
        public Expression2 Expression { get; set; }

        [JsonProperty("Function")]
        public long Function { get; set; }
    }

    public class Expression2
    {
        [JsonProperty("Column")]
        public Column1 Column { get; set; }
    }

    public class Column1
    {
        [JsonProperty("Expression")]
        public Expression3 Expression { get; set; }

        [JsonProperty("Property")]
        public string Property { get; set; }
    }

    public class Expression3
    {
        [JsonProperty("SourceRef")]
        public Sourceref1 SourceRef { get; set; }
    }

    public class Sourceref1
    {
        [JsonProperty("Entity")]
        public string Entity { get; set; }
    }

    public class Visualelement
    {
        [JsonProperty("DataRoles")]
        public Datarole[] DataRoles { get; set; }
    }

    /// <summary>
    /// Projection is an integer held as a long, and IsActive reads as false when its key is
    /// missing.
    /// </summary>
    public class Datarole
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Projection")]
        public long Projection { get; set; }

        [JsonProperty("isActive")]
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// One selected field with its role flags, its type descriptor and its expression. Like the
    /// filter expression, that expression may be a column or an aggregation of a column.
    /// </summary>
    public class Select1
    {
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("queryName")]
        public string QueryName { get; set; }

        [JsonProperty("roles")]
        public Roles Roles { get; set; }

        /// <summary>
        /// Type here binds to the class declared in this namespace rather than System.Type, because
        /// names in the enclosing namespace take precedence over the using System import. A file
        /// that imports both System and this namespace must qualify Type to avoid an ambiguity
        /// error.
        /// </summary>
        [JsonProperty("type")]
        public Type Type { get; set; }

        [JsonProperty("expr")]
        public Expr Expr { get; set; }

        [JsonProperty("format")]
        public string Format { get; set; }
    }

    /// <summary>
    /// Roles is a fixed set of booleans, so a role key absent from the JSON reads as false and any
    /// other role key is ignored.
    /// </summary>
    public class Roles
    {
        [JsonProperty("Category")]
        public bool Category { get; set; }

        [JsonProperty("Y")]
        public bool Y { get; set; }

        [JsonProperty("Rows")]
        public bool Rows { get; set; }
    }

    public class Type
    {
        /// <summary>
        /// Declared as object so that any JSON value, including null, is accepted. Json.NET then
        /// stores a primitive or a JToken here instead of a typed model.
        /// </summary>
        [JsonProperty("category")]
        public object Category { get; set; }

        [JsonProperty("underlyingType")]
        public long UnderlyingType { get; set; }
    }

    public class Expr
    {
        [JsonProperty("Column")]
        public Column2 Column { get; set; }

        [JsonProperty("Aggregation")]
        public Aggregation1 Aggregation { get; set; }
    }

    public class Column2
    {
        [JsonProperty("Expression")]
        public Expression4 Expression { get; set; }

        [JsonProperty("Property")]
        public string Property { get; set; }
    }

    public class Expression4
    {
        [JsonProperty("SourceRef")]
        public Sourceref2 SourceRef { get; set; }
    }

    public class Sourceref2
    {
        [JsonProperty("Entity")]
        public string Entity { get; set; }
    }

    public class Aggregation1
    {
        [JsonProperty("Expression")]
        public Expression5 Expression { get; set; }

        [JsonProperty("Function")]
        public long Function { get; set; }
    }

    public class Expression5
    {
        [JsonProperty("Column")]
        public Column3 Column { get; set; }
    }

    public class Column3
    {
        [JsonProperty("Expression")]
        public Expression6 Expression { get; set; }

        [JsonProperty("Property")]
        public string Property { get; set; }
    }

    public class Expression6
    {
        [JsonProperty("SourceRef")]
        public Sourceref3 SourceRef { get; set; }
    }

    public class Sourceref3
    {
        [JsonProperty("Entity")]
        public string Entity { get; set; }
    }
}
