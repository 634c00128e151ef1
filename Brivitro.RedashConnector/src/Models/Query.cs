/*
 * Defines JSON shapes for a single Redash query and its visualizations. Visualization keeps its
 * options as a raw JObject. The Vis subclasses each declare the option keys that hold column
 * references for one kind of visualization, so such an options object can be turned into one of
 * them with ToObject. Funnel nests its columns in Col objects, while the other kinds use plain
 * names or lists of names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.RedashConnector.Models
{
    public class Query
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("latest_query_data_id")]
        public int? LatestQueryDataId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("query")]
        public string Script { get; set; }
        [JsonProperty("data_source_id")]
        public string DataSourceId { get; set; }
        [JsonProperty("visualizations")]
        public List<Visualization> Visualization { get; set; }
        /// <summary>
        /// Public field with no JsonProperty attribute. RedashClient builds each visualization URL
        /// from it as "{url}#{visualizationId}", and it also becomes the query's Url and EmbedUrl
        /// base.
        /// </summary>
        public string url;
    }

    public class Visualization
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        /// <summary>
        /// Raw options object; which keys it holds depends on Type, so it is not bound to one class
        /// here.
        /// </summary>
        [JsonProperty("options")]
        public Newtonsoft.Json.Linq.JObject Vis { get; set; }
    }

    /// <summary>
    /// Empty base with only a parameterless constructor; the properties live on the subclasses
    /// below.
    /// </summary>
    public class Vis
    {
        public Vis()
        { }
    }

    public class Chart : Vis
    {
        /// <summary>
        /// globalSeriesType is stored as Subtype; columnMapping stays a raw JObject.
        /// </summary>
        [JsonProperty("globalSeriesType")]
        public string Subtype { get; set; }
        [JsonProperty("columnMapping")]
        public Newtonsoft.Json.Linq.JObject Mapping { get; set; }
    }

    public class Cohort : Vis
    {
        [JsonProperty("dateColumn")]
        public string DateColumn { get; set; }
        [JsonProperty("stageColumn")]
        public string StageColumn { get; set; }
        [JsonProperty("totalColumn")]
        public string TotalColumn { get; set; }
        [JsonProperty("valueColumn")]
        public string ValueColumn { get; set; }
    }

    public class Counter : Vis
    {
        [JsonProperty("counterColName")]
        public string CounterColumn { get; set; }
        [JsonProperty("targetColName")]
        public string Target { get; set; }
    }

    public class Funnel : Vis
    {
        /// <summary>
        /// Funnel column references are Col objects carrying colName and displayAs, not plain
        /// strings.
        /// </summary>
        [JsonProperty("stepCol")]
        public Col StepCol { get; set; }
        [JsonProperty("valueCol")]
        public Col ValueCol { get; set; }
        [JsonProperty("sortKeyCol")]
        public Col SortKeyCol { get; set; }
    }

    public class Col
    {
        [JsonProperty("colName")]
        public string Name { get; set; }
        [JsonProperty("displayAs")]
        public string Display { get; set; }
    }

    public class Choropleth : Vis
    {
        [JsonProperty("mapType")]
        public string MapType { get; set; }
        [JsonProperty("countryCodeColumn")]
        public string Country { get; set; }
        [JsonProperty("valueColumn")]
        public string Value { get; set; }
    }

    public class Map : Vis
    {
        [JsonProperty("latColName")]
        public string Latitude { get; set; }
        /// <summary>
        /// Bound to lonColName; the property name is used as spelled.
        /// </summary>
        [JsonProperty("lonColName")]
        public string Longtitude { get; set; }
        [JsonProperty("classify")]
        public string Classify { get; set; }
    }

    public class Pivot : Vis
    {
        /// <summary>
        /// Pivot rows, cols and vals are lists of column names; AggregatorName is a single string.
        /// </summary>
        [JsonProperty("rows")]
        public List<string> Rows { get; set; }
        [JsonProperty("cols")]
        public List<string> Cols { get; set; }
        [JsonProperty("vals")]
        public List<string> Vals { get; set; }
        [JsonProperty("aggregatorName")]
        public string AggregatorName { get; set; }
    }

    public class WordCloud : Vis
    {
        [JsonProperty("column")]
        public string Column { get; set; }
        [JsonProperty("frequenciesColumn")]
        public string Frequency { get; set; }
    }

    public class Table : Vis
    {
        /// <summary>
        /// Each entry carries a column name, type and visible flag.
        /// </summary>
        [JsonProperty("columns")]
        public List<TableColumns> Column { get; set; }
    }

    public class TableColumns
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("visible")]
        public bool Visible { get; set; }
    }
}
