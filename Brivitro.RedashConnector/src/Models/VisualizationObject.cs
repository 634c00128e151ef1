/*
 * Turns one visualization's JSON options into a flat list of column entries chosen by its type
 * string. The constructor copies the plain fields, then derives Subtype and Columns from the raw
 * JObject. For CHART, COUNTER, FUNNEL and PIVOT only named option fields become entries. For
 * WORD_CLOUD, COHORT, MAP and CHOROPLETH every public property of the typed model becomes one
 * entry, holding the property's value as Name and the property's name as DataType. Types with no
 * listed case use a TABLE's visible columns when present, and otherwise the columns of query
 * results whose stamped Id equals QueryId.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Brivitro.RedashConnector.Models
{
    public class VisualizationObject
    {
        /// <summary>
        /// Always starts empty; the constructor never fills it.
        /// </summary>
        public string url;

        public int QueryId { get; set; }
        public string QueryName { get; set; }
        public int Id { get; set; }
        public string Type { get; set; }
        public string Subtype { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<VisualizationObjectColumn> Columns { get; set; }


        public VisualizationObject(int QueryID, string QueryName, Visualization vis, List<QueryResult> QueryResults)
        {
            QueryId = QueryID;
            this.QueryName = QueryName;
            Id = vis.Id;
            Type = vis.Type;
            // Only CHART and CHOROPLETH yield a subtype, from different fields; every other type
            // gets an empty string.
            Subtype = Getsubtype(vis.Vis, Type);
            Name = vis.Name;
            Description = vis.Description;
            // QueryResults is read only in the default branch, so it can be empty for the listed
            // types.
            Columns = GetColumnList(vis.Vis, Type, QueryResults);
            url = string.Empty;
        }

        public string Getsubtype(JObject vis, string type)
        {
            // Type matching is exact and case-sensitive, so "chart" falls through to the empty
            // result.
            if (type == "CHART")
            {
                return vis.ToObject<Chart>().Subtype;
            }
            else if (type == "CHOROPLETH")
            {
                return vis.ToObject<Choropleth>().MapType;
            }
            return string.Empty;
        }

        public List<VisualizationObjectColumn> GetColumnList(JObject vis, string type, List<QueryResult> QueryResults)
        {
            var ColumnList = new List<VisualizationObjectColumn>();
            switch (type)
            {
                case "CHART":
                    Chart charts = vis.ToObject<Chart>();
                    foreach (var col in charts.Mapping)
                    {
                        // Each mapping entry's key becomes Name and its value's string form
                        // becomes DataType.
                        var column = new VisualizationObjectColumn(col.Key, col.Value.ToString());
                        ColumnList.Add(column);
                    }
                    break;
                case "WORD_CLOUD":
                    var wordCloud = vis.ToObject<WordCloud>();
                    var wordColumns = wordCloud.GetType().GetProperties();
                    for (int i = 0; i < wordColumns.Length; i++)
                    {
                        var tempColumns = wordColumns[i];
                        // The argument order is reversed from the CHART case: the property value
                        // is the Name and the property name is the role. Every property must hold
                        // a non-null value, since ToString is called on it.
                        ColumnList.Add(new VisualizationObjectColumn(tempColumns.GetValue(wordCloud, null).ToString(), tempColumns.Name));
                    }
                    break;
                case "COHORT":
                    var cohort = vis.ToObject<Cohort>();
                    var CohortColumns = cohort.GetType().GetProperties();
                    for (int i = 0; i < CohortColumns.Length; i++)
                    {
                        var tempColumns = CohortColumns[i];
                        ColumnList.Add(new VisualizationObjectColumn(tempColumns.GetValue(cohort, null).ToString(), tempColumns.Name));
                    }
                    break;
                case "COUNTER":
                    var CounterCol = vis.ToObject<Counter>().CounterColumn;
                    ColumnList.Add(new VisualizationObjectColumn(CounterCol, "Counter Column"));
                    var TargetCol = vis.ToObject<Counter>().Target;
                    // The target entry is optional and is skipped when missing or empty, so a
                    // COUNTER yields one or two entries.
                    if (!string.IsNullOrEmpty(TargetCol))
                    {
                        ColumnList.Add(new VisualizationObjectColumn(TargetCol, "Target Column"));
                    }
                    break;
                case "FUNNEL":
                    var StepCol = vis.ToObject<Funnel>().StepCol;
                    var ValueCol = vis.ToObject<Funnel>().ValueCol;
                    var SortKeyCol = vis.ToObject<Funnel>().SortKeyCol;
                    ColumnList.Add(new VisualizationObjectColumn(StepCol.Name, StepCol.Display));
                    ColumnList.Add(new VisualizationObjectColumn(ValueCol.Name, ValueCol.Display));
                    // The sort key's display text is replaced by a fixed label, unlike the step
                    // and value entries.
                    ColumnList.Add(new VisualizationObjectColumn(SortKeyCol.Name, "sortKeyCol"));
                    break;
                case "MAP":
                    var map = vis.ToObject<Map>();
                    var mapColumns = map.GetType().GetProperties();
                    for (int i = 0; i < mapColumns.Length; i++)
                    {
                        var tempColumns = mapColumns[i];
                        ColumnList.Add(new VisualizationObjectColumn(tempColumns.GetValue(map, null).ToString(), tempColumns.Name));
                    }
                    break;
                case "PIVOT":
                    var Rows = vis.ToObject<Pivot>().Rows;
                    var Cols = vis.ToObject<Pivot>().Cols;
                    var Vals = vis.ToObject<Pivot>().Vals;
                    // Entries are added in the order rows, columns, values, then the aggregator,
                    // so Rows [a], Cols [b], Vals [c] give four entries ending with the aggregator
                    // name.
                    foreach (var Row in Rows)
                    {
                        ColumnList.Add(new VisualizationObjectColumn(Row, "row"));
                    }
                    foreach (var Col in Cols)
                    {
                        ColumnList.Add(new VisualizationObjectColumn(Col, "column"));
                    }
                    foreach (var Val in Vals)
                    {
                        ColumnList.Add(new VisualizationObjectColumn(Val, "value"));
                    }
                    ColumnList.Add(new VisualizationObjectColumn(vis.ToObject<Pivot>().AggregatorName, "aggregator"));
                    break;
                case "CHOROPLETH":
                    var choropleth = vis.ToObject<Choropleth>();
                    var choroplethColumns = choropleth.GetType().GetProperties();
                    for (int i = 0; i < choroplethColumns.Length; i++)
                    {
                        var tempColumns = choroplethColumns[i];
                        ColumnList.Add(new VisualizationObjectColumn(tempColumns.GetValue(choropleth, null).ToString(), tempColumns.Name));
                    }
                    break;
                default:
                    // Only TABLE is parsed; any unlisted type gets a null table and goes to the
                    // query-result fallback.
                    Table table = type == "TABLE" ? vis.ToObject<Table>() : null;
                    var TableColumn = table?.Column;
                    if (TableColumn is not null)
                    {
                        foreach (var col in TableColumn)
                        {
                            // Hidden table columns are left out, so a table with every column
                            // hidden yields an empty list rather than the fallback.
                            if (col.Visible)
                            {
                                ColumnList.Add(new VisualizationObjectColumn(col.Name, col.Type));
                            }
                        }
                    }
                    else
                    {
                        foreach (var res in QueryResults)
                        {
                            // Matching depends on GetQueryResult having stamped the query id into
                            // Result.Id; results without a ResultId are skipped, and each matching
                            // result adds its columns again.
                            if (QueryId == res.Result.Id && res.Result.ResultId is not null)
                            {
                                foreach (var col in res.Result.Data.Columns)
                                {
                                    ColumnList.Add(new VisualizationObjectColumn(col.Name, col.Type));
                                }
                            }
                        }
                    }
                    break;
            }
            return ColumnList;
        }
    }

    /// <summary>
    /// A name paired with a second string that holds a data type, a display label or a role,
    /// depending on which branch built it.
    /// </summary>
    public class VisualizationObjectColumn
    {
        public string Name { get; set; }
        public string DataType { get; set; }

        public VisualizationObjectColumn(string name, string type)
        {
            Name = name;
            DataType = type;
        }
    }
}
