/*
 * XmlSerializer model of an SSRS report definition. It is read into data sources, datasets and
 * report sections, whose bodies hold typed report items. Several item classes also compute what
 * the program reads from them. ColumnName comes from text runs, labels or expressions, Datatype is
 * a fixed or composed tag, and Title falls back to Name. Chart and GaugePanel flatten their nested
 * XML into a Children list of ReportItem objects. Chart and gauge descendants also derive from
 * ReportItem, so they can be handled through the same overridden members as top-level items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    [XmlRoot(ElementName = "Report")]
    public class ReportContents
    {
        /// <summary>
        /// Only this element and DataSourceId name the report designer namespace; the other
        /// elements use the serializer's default.
        /// </summary>
        [XmlElement(ElementName = "ReportID", Namespace = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner")]
        public string ReportId { get; set; }
        /// <summary>
        /// Has no XML attribute, so the serializer binds it to an element named ApiId if one
        /// appears. Otherwise it stays Guid.Empty unless code assigns it.
        /// </summary>
        public Guid ApiId { get; set; }
        [XmlArray(ElementName = "DataSources")]
        [XmlArrayItem(ElementName = "DataSource")]
        public List<DataSource> DataSources { get; set; } = new List<DataSource>();
        [XmlArray(ElementName = "DataSets")]
        [XmlArrayItem(ElementName = "DataSet")]
        public List<DataSet> DataSets { get; set; } = new List<DataSet>();
        [XmlArray(ElementName = "ReportSections")]
        [XmlArrayItem(ElementName = "ReportSection")]
        public List<ReportSection> ReportSections { get; set; } = new List<ReportSection>();
    }

    public class ConnectionProperties
    {
        [XmlElement(ElementName = "DataProvider")]
        public string DataProvider { get; set; }
        [XmlElement(ElementName = "ConnectString")]
        public string ConnectString { get; set; }
        [XmlElement(ElementName = "DataSourceID", Namespace = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner")]
        public string DataSourceId { get; set; }
    }

    public class SharedDataSet
    {
        [XmlElement(ElementName = "SharedDataSetReference")]
        public string SharedDataSetReference { get; set; }
    }

    public class Query
    {
        [XmlElement(ElementName = "DataSourceName")]
        public string DataSourceName { get; set; }
        [XmlElement(ElementName = "CommandText")]
        public string CommandText { get; set; }
        [XmlElement(ElementName = "CommandType")]
        public string CommandType { get; set; }
    }

    public class ReportSection
    {
        [XmlElement(ElementName = "Body")]
        public Body Body { get; set; }
    }

    public class Body
    {
        /// <summary>
        /// Each element name inside ReportItems is bound to its own subclass, so the list holds
        /// concrete Textbox, Chart, GaugePanel, Tablix or Rectangle objects. Elements with other
        /// names are not bound to any item.
        /// </summary>
        [XmlArray(ElementName = "ReportItems")]
        [XmlArrayItem(ElementName = "Textbox", Type = typeof(Textbox))]
        [XmlArrayItem(ElementName = "Chart", Type = typeof(Chart))]
        [XmlArrayItem(ElementName = "GaugePanel", Type = typeof(GaugePanel))]
        [XmlArrayItem(ElementName = "Tablix", Type = typeof(Tablix))]
        [XmlArrayItem(ElementName = "Rectangle", Type = typeof(Rectangle))]
        public List<ReportItem> ReportItems { get; set; }
    }

    /// <summary>
    /// Not read from XML. Chart.Children creates one per group expression string, with the
    /// expression as Name, an empty ExternalId and the Group tag.
    /// </summary>
    public class GroupExpressionReportItem : ReportItem
    {
        public override string ExternalId
        {
            get => string.Empty;
        }

        public override string Datatype
        {
            get => "Group";
        }

        public GroupExpressionReportItem(string name)
        {
            Name = name;
        }
    }

    public class Textbox : ReportItem
    {
        [XmlArray(ElementName = "Paragraphs")]
        [XmlArrayItem(ElementName = "Paragraph")]
        public List<Paragraph> Paragraphs { get; set; }

        public override string ColumnName
        {
            // Joins every text run value with a leading space, trims the front and collapses
            // whitespace. For example, runs "Total" and " Sales" give " Total  Sales", then "Total
            // Sales", then "Total Sales". Trailing whitespace becomes a single space but is not
            // removed.
            get
            {
                string columnName = string.Empty;
                foreach (var paragraph in Paragraphs)
                {
                    foreach(var textRun in paragraph?.TextRuns)
                    {
                        columnName += " ";
                        columnName += textRun?.Value;
                    }
                }

                columnName = columnName.TrimStart();
                // Collapses any run of spaces, tabs or newlines, including those inside run
                // values, into one space.
                columnName = System.Text.RegularExpressions.Regex.Replace(columnName, @"\s+"," ");
                return columnName;
            }
        }

        public override string Datatype
        {
            get => "Textbox";
        }
    }

    public class Paragraph
    {
        [XmlArray(ElementName = "TextRuns")]
        [XmlArrayItem(ElementName = "TextRun")]
        public List<TextRun> TextRuns { get; set; }
    }

    public class TextRun
    {
        [XmlElement(ElementName = "Label")]
        public string Label { get; set; }
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }
    }

    public class ChartTitle
    {
        [XmlElement(ElementName = "Caption")]
        public string Caption { get; set; }
    }

    public class Chart : ReportItem
    {
        [XmlElement(ElementName = "ChartCategoryHierarchy")]
        public ChartCategoryHierarchy ChartCategoryHierarchy { get; set; }

        [XmlElement(ElementName = "ChartSeriesHierarchy")]
        public ChartSeriesHierarchy ChartSeriesHierarchy { get; set; }

        [XmlElement(ElementName = "ChartData")]
        public ChartData ChartData { get; set; }

        [XmlArray(ElementName = "ChartTitles")]
        [XmlArrayItem(ElementName = "ChartTitle")]
        public List<ChartTitle> ChartTitles { get; set; }

        [XmlElement(ElementName = "DataSetName")]
        public override string DataSetName { get; set; }

        public override string Datatype
        {
            get => "Chart";
        }

        public override string Title
        {
            // Uses the first chart title's caption when it is present and non-empty, otherwise the
            // item's Name. Only the first title is checked, so a blank first caption falls back to
            // Name even if later titles have text.
            get
            {
                if (ChartTitles != null)
                {
                    var firstChartTitle = ChartTitles.FirstOrDefault();
                    if (firstChartTitle is not null && !String.IsNullOrEmpty(firstChartTitle.Caption))
                    {
                        return firstChartTitle.Caption;
                    }
                }
                return Name;
            }
        }

        /// <summary>
        /// Each read rebuilds the list and also rebuilds the members' grouped data types, so
        /// repeated reads give the same strings.
        /// </summary>
        public override List<ReportItem> Children
        {
            // Order of the result: for each category member, its unmatched sort expressions, then
            // its unmatched group expressions, then the member itself. Series members follow in
            // the same pattern, and the data point values come last.
            get
            {
                var children = new List<ReportItem>();
                if (ChartCategoryHierarchy is not null)
                {
                    foreach (var chartMember in ChartCategoryHierarchy.ChartMembers)
                    {
                        // Reset first because GroupedDatatypes accumulates with +=; without the
                        // reset each read would append the same tags again.
                        chartMember.GroupedDatatypes = string.Empty;
                        foreach (var sortExpression in chartMember.SortExpressions)
                        {
                            // A sort expression on the member's own column is folded into the
                            // member's tag instead of becoming a child. Example: a member labelled
                            // "=Fields!Region.Value" with one sort expression of the same Value
                            // gets GroupedDatatypes ", Sort" and Datatype "Label, Sort".
                            if (chartMember.ColumnName == sortExpression.ColumnName)
                            {
                                chartMember.GroupedDatatypes += ", " + sortExpression.Datatype;
                            }
                            else
                            {
                                children.Add(sortExpression);
                            }
                        }
                        if(chartMember.Group is not null)
                        {
                            foreach(var groupExpression in chartMember.Group.GroupExpressions)
                            {
                                // A throwaway item is built only so its ColumnName can be compared
                                // with the member's. Matches add ", Group" to the member's tag.
                                var groupExpressionReportItem = new GroupExpressionReportItem(groupExpression);
                                if (chartMember.ColumnName == groupExpressionReportItem.ColumnName)
                                {
                                    chartMember.GroupedDatatypes += ", " + groupExpressionReportItem.Datatype;
                                }
                                else
                                {
                                    children.Add(new GroupExpressionReportItem(groupExpression));
                                }
                            }
                        }
                        // The member is always added after its expressions, matched or not.
                        children.Add(chartMember);
                    }
                }
                if (ChartSeriesHierarchy is not null)
                {
                    // Series members follow the same folding rules as category members, with their
                    // tags reset the same way.
                    foreach (var chartMember in ChartSeriesHierarchy.ChartMembers)
                    {
                        chartMember.GroupedDatatypes = string.Empty;
                        foreach (var sortExpression in chartMember.SortExpressions)
                        {
                            if (chartMember.ColumnName == sortExpression.ColumnName)
                            {
                                chartMember.GroupedDatatypes += ", " + sortExpression.Datatype;
                            }
                            else
                            {
                                children.Add(sortExpression);
                            }
                        }
                        if (chartMember.Group is not null)
                        {
                            foreach (var groupExpression in chartMember.Group.GroupExpressions)
                            {
                                var groupExpressionReportItem = new GroupExpressionReportItem(groupExpression);
                                if (chartMember.ColumnName == groupExpressionReportItem.ColumnName)
                                {
                                    chartMember.GroupedDatatypes += ", " + groupExpressionReportItem.Datatype;
                                }
                                else
                                {
                                    children.Add(new GroupExpressionReportItem(groupExpression));
                                }
                            }
                        }
                        children.Add(chartMember);
                    }
                }
                // Each link is checked because any of these elements may be absent from the chart
                // XML. Only the single bound ChartSeries is walked.
                if (ChartData is not null && ChartData.ChartSeriesCollection is not null && ChartData.ChartSeriesCollection.ChartSeries is not null)
                {
                    foreach (var chartDataPoint in ChartData.ChartSeriesCollection.ChartSeries.ChartDataPoints)
                    {
                        children.Add(chartDataPoint.ChartDataPointValues);
                    }
                }
                return children;
            }
        }
    }

    public class ChartCategoryHierarchy
    {
        [XmlArray(ElementName = "ChartMembers")]
        [XmlArrayItem(ElementName = "ChartMember")]
        public List<ChartMember> ChartMembers { get; set; }

        public ChartCategoryHierarchy()
        {
            ChartMembers = new List<ChartMember>();
        }
    }

    /// <summary>
    /// A chart axis member whose column is its Label. Its Datatype tag is "Label" followed by any
    /// matching sort or group tags that Chart.Children collected.
    /// </summary>
    public class ChartMember : ReportItem
    {
        [XmlElement(ElementName = "Group")]
        public Group Group { get; set; }

        [XmlArray(ElementName = "SortExpressions")]
        [XmlArrayItem(ElementName = "SortExpression")]
        public List<SortExpression> SortExpressions{ get; set; }

        [XmlElement(ElementName = "Label")]
        public string Label { get; set; }

        /// <summary>
        /// Written only by Chart.Children. It stays empty, and Datatype stays "Label", until
        /// Children has been read.
        /// </summary>
        public string GroupedDatatypes { get; set; } = string.Empty;

        /// <summary>
        /// Starts with an empty list so that Chart.Children can loop over it when the XML has no
        /// SortExpressions element.
        /// </summary>
        public ChartMember()
        {
            SortExpressions = new List<SortExpression>();
        }

        public override string ColumnName
        {
            get => Label;
        }

        public override string ExternalId
        {
            get => string.Empty;
        }

        public override string Datatype
        {
            get => "Label" + GroupedDatatypes;
        }
    }

    /// <summary>
    /// Holds a chart member's grouping. Each expression is a raw string, which Chart.Children wraps
    /// in a GroupExpressionReportItem.
    /// </summary>
    public class Group
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlArray(ElementName = "GroupExpressions")]
        [XmlArrayItem(ElementName = "GroupExpression")]
        public List<string> GroupExpressions { get; set; }

        public Group()
        {
            GroupExpressions = new List<string>();
        }
    }

    /// <summary>
    /// Its column is the sort expression's Value.
    /// </summary>
    public class SortExpression : ReportItem
    {
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }

        public override string ColumnName
        {
            get => Value;
        }

        public override string ExternalId
        {
            get => string.Empty;
        }

        public override string Datatype
        {
            // GroupedDataTypes starts empty, so the tag reads "Sort" unless code sets that
            // property.
            get => "Sort" + GroupedDataTypes;
        }

        public string GroupedDataTypes { get; set; } = string.Empty;
    }

    public class ChartSeriesHierarchy
    {
        [XmlArray(ElementName = "ChartMembers")]
        [XmlArrayItem(ElementName = "ChartMember")]
        public List<ChartMember> ChartMembers { get; set; }

        public ChartSeriesHierarchy()
        {
            ChartMembers = new List<ChartMember>();
        }
    }

    public class ChartData
    {
        [XmlElement(ElementName = "ChartSeriesCollection")]
        public ChartSeriesCollection ChartSeriesCollection { get; set; }
    }

    public class ChartSeriesCollection
    {
        [XmlElement(ElementName = "ChartSeries")]
        public ChartSeries ChartSeries { get; set; }
    }

    public class ChartSeries
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        [XmlArray(ElementName = "ChartDataPoints")]
        [XmlArrayItem(ElementName = "ChartDataPoint")]
        public List<ChartDataPoint> ChartDataPoints { get; set; }

        public ChartSeries()
        {
            ChartDataPoints = new List<ChartDataPoint>();
        }
    }

    public class ChartDataPoint
    {
        [XmlElement(ElementName = "ChartDataPointValues")]
        public ChartDataPointValues ChartDataPointValues { get; set; }
    }

    /// <summary>
    /// Wraps one data point's Y expression, which serves as its column for the Chart's children.
    /// </summary>
    public class ChartDataPointValues : ReportItem
    {
        [XmlElement(ElementName = "Y")]
        public string Y { get; set; }

        public override string ColumnName
        {
            get => Y;
        }

        public override string ExternalId
        {
            get => string.Empty;
        }

        public override string Datatype
        {
            get => "Y";
        }
    }

    public class GaugeLabel
    {
        [XmlElement(ElementName = "Text")]
        public string Text { get; set; }
    }

    public class GaugePanel : ReportItem
    {
        [XmlElement(ElementName = "DataSetName")]
        public override string DataSetName { get; set; }
        [XmlArray(ElementName = "RadialGauges")]
        [XmlArrayItem(ElementName = "RadialGauge")]
        public List<RadialGauge> RadialGauges { get; set; }
        [XmlArray(ElementName = "LinearGauges")]
        [XmlArrayItem(ElementName = "LinearGauge")]
        public List<LinearGauge> LinearGauges { get; set; }
        [XmlArray(ElementName = "StateIndicators")]
        [XmlArrayItem(ElementName = "StateIndicator")]
        public List<StateIndicator> StateIndicators { get; set; }

        [XmlArray(ElementName = "GaugeLabels")]
        [XmlArrayItem(ElementName = "GaugeLabel")]
        public List <GaugeLabel> GaugeLabels { get; set; }

        /// <summary>
        /// Same fallback as Chart.Title: the first gauge label's Text if it is non-empty, otherwise
        /// Name. GaugeLabels is not created in the constructor, so the null check covers gauges
        /// without labels.
        /// </summary>
        public override string Title
        {
            get
            {
                if (GaugeLabels != null)
                {
                    var firstGaugeLabel = GaugeLabels.FirstOrDefault();
                    if (firstGaugeLabel is not null && !String.IsNullOrEmpty(firstGaugeLabel.Text))
                    {
                        return firstGaugeLabel.Text;
                    }
                }
                return Name;
            }
        }

        /// <summary>
        /// Starts with empty lists so that Children can iterate when a gauge panel lacks radial,
        /// linear or state indicator sections.
        /// </summary>
        public GaugePanel()
        {
            RadialGauges = new List<RadialGauge>();
            LinearGauges = new List<LinearGauge>();
            StateIndicators = new List<StateIndicator>();
        }

        public override List<ReportItem> Children
        {
            // Collects the input value from each radial pointer, then each linear pointer, then
            // each state indicator, in that order. Pointers and indicators without an input value
            // are skipped, so the list can be empty.
            get
            {
                var children = new List<ReportItem>();
                foreach (var radialGauge in RadialGauges)
                {
                    foreach (var radialScale in radialGauge.RadialScale)
                    {
                        foreach (var radialPointer in radialScale.RadialPointer)
                        {
                            if (radialPointer.GaugeInputValue is not null)
                            {
                                children.Add(radialPointer.GaugeInputValue);
                            }
                        }
                    }
                }
 
                foreach (var linearGauge in LinearGauges)
                {
                    foreach (var gaugeScale in linearGauge.GaugeScales)
                    {
                        foreach (var gaugePointer in gaugeScale.GaugePointers)
                        {
                            // The null-conditional also skips a null pointer entry in the list.
                            if (gaugePointer?.GaugeInputValue is not null)
                            {
                                children.Add(gaugePointer.GaugeInputValue);
                            }
                        }
                    }
                }

                foreach (var stateIndicator in StateIndicators)
                {
                    if(stateIndicator.GaugeInputValue is not null)
                    {
                        children.Add(stateIndicator.GaugeInputValue);
                    }
                }

                return children;
            }
        }
        public override string Datatype
        {
            get => "Gauge";
        }
    }

    public class LinearGauge
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Scale elements are read from GaugeScales; each is bound as a LinearScale.
        /// </summary>
        [XmlArray(ElementName = "GaugeScales")]
        [XmlArrayItem(ElementName = "LinearScale")]
        public List<LinearScale> GaugeScales { get; set; }

        public LinearGauge()
        {
            GaugeScales = new List<LinearScale>();
        }
    }

    public class LinearScale
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        [XmlArray(ElementName = "GaugePointers")]
        [XmlArrayItem(ElementName = "LinearPointer")]
        public List<LinearPointer> GaugePointers { get; set; }

        public LinearScale()
        {
            GaugePointers = new List<LinearPointer>();
        }
    }

    public class RadialGauge
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Despite its singular name, this is the list of scales bound from the GaugeScales
        /// element.
        /// </summary>
        [XmlArray(ElementName = "GaugeScales")]
        [XmlArrayItem(ElementName = "RadialScale")]
        public List<RadialScale> RadialScale { get; set; }

        public RadialGauge()
        {
            RadialScale = new List<RadialScale>();
        }
    }

    public class RadialScale
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Despite its singular name, this is the list of pointers bound from GaugePointers.
        /// </summary>
        [XmlArray(ElementName = "GaugePointers")]
        [XmlArrayItem(ElementName = "RadialPointer")]
        public List<RadialPointer> RadialPointer { get; set; }

        public RadialScale()
        {
            RadialPointer = new List<RadialPointer>();
        }
    }

    /// <summary>
    /// The value expression that drives a gauge pointer or state indicator. GaugePanel.Children
    /// exposes it with this value as its column.
    /// </summary>
    public class GaugeInputValue : ReportItem
    {
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }

        public override string ColumnName
        {
            get => Value;
        }

        public override string ExternalId
        {
            get => string.Empty;
        }

        public override string Datatype
        {
            get => "Gauge Input Value";
        }
    }
}
