/*
 * Maps the Tablix part of a report definition from XML and reshapes it into ReportItem children
 * for column building. The Tablix Children getter builds a new list on every read, in this order:
 * non-empty corner rows, a synthetic Row Headers item, a synthetic Column Headers item, non-empty
 * body rows, then group and sort items from the top-level column members and then from the
 * top-level row members. Reading Children also writes to the deserialized objects: it renames
 * corner and body rows, sets each body row's ParentExternalId and resets sort expressions'
 * GroupedDataTypes, so each read leaves them in the same state. The remaining classes are XML
 * shapes whose Children getters expose cell textboxes, gauge panels or nested members.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    public class Tablix : ReportItem
    {
        [XmlElement(ElementName = "TablixBody")]
        public TablixBody TablixBody { get; set; }

        /// <summary>
        /// The base property is XmlIgnore, so this override is where the DataSetName element binds;
        /// columns built from this tablix take it as their dataset name unless an ancestor column
        /// already has one.
        /// </summary>
        [XmlElement("DataSetName")]
        public override string DataSetName { get; set; }

        [XmlElement(ElementName = "TablixColumnHierarchy")]
        public TablixColumnHierarchy TablixColumnHierarchy { get; set; }

        [XmlElement(ElementName = "TablixRowHierarchy")]
        public TablixRowHierarchy TablixRowHierarchy { get; set; }

        [XmlElement(ElementName = "TablixCorner")]
        public TablixCorner TablixCorner { get; set; }

        /// <summary>
        /// Depth-first, pre-order collection of headers in a member tree: a member with header H1
        /// whose two children carry H2 and H3 gives H1, H2, H3. Null child members are skipped, and
        /// a member without a header contributes only its children's headers.
        /// </summary>
        public List<TablixHeader> ExtractTablixHeaders(TablixMember tablixMember)
        {
            List<TablixHeader> tablixHeaders = new();

            if (tablixMember.TablixHeader != null)
            {
                tablixHeaders.Add(tablixMember.TablixHeader);
            }

            if (tablixMember.TablixMembers != null)
            {
                foreach (TablixMember childMember in tablixMember.TablixMembers)
                {
                    if (childMember != null)
                    {
                        tablixHeaders.AddRange(ExtractTablixHeaders(childMember));
                    }
                }
            }

            return tablixHeaders;
        }

        /// <summary>
        /// Nothing is cached, so every read re-walks the whole tablix and repeats the writes to its
        /// rows and sort expressions.
        /// </summary>
        public override List<ReportItem> Children
        {
            get
            {
                List<ReportItem> result = new();

                if (this.TablixCorner?.TablixCornerRows != null)
                {
                    // Counted before the empty check, so names follow position: of three corner
                    // rows with the second empty, Corner Row1 and Corner Row3 are kept.
                    var cornerRows = 0;
                    foreach (var item in this.TablixCorner.TablixCornerRows)
                    {
                        item.Name = "Corner Row" + (++cornerRows);
                        var temp = item.Children;
                        if (item.Children.Any())
                        {
                            result.Add(item);
                        }
                    }
                }
                // Its own DataSetName is null, so the columns under it get a dataset name only
                // from an ancestor column.
                ReportItem rowHeaders = new ReportItem { Name = "Row Headers" };
                if (this.TablixRowHierarchy?.TablixMembers != null)
                {
                    foreach (TablixMember childMember in this.TablixRowHierarchy.TablixMembers)
                    {
                        List<TablixHeader> tablixHeaders = ExtractTablixHeaders(childMember);
                        foreach (TablixHeader tablixHeader in tablixHeaders)
                        {
                            // Header contents go straight into the Children list, so same-named
                            // items are neither merged by AddChild nor filtered by ColumnName
                            // here; SSRSReportColumn drops the empty-named ones later.
                            rowHeaders.Children.AddRange(tablixHeader.Children);
                        }
                    }

                    // Added only when some header has contents, so a tablix without row headers
                    // gets no Row Headers column.
                    if (rowHeaders.Children.Any())
                    {
                        result.Add(rowHeaders);
                    }
                }

                if (this.TablixColumnHierarchy?.TablixMembers != null)
                {
                    // Built the same way as Row Headers, from the column hierarchy instead.
                    ReportItem columnHeaders = new ReportItem { Name = "Column Headers" };
                    foreach (TablixMember childMember in this.TablixColumnHierarchy.TablixMembers)
                    {
                        List<TablixHeader> tablixHeaders = this.ExtractTablixHeaders(childMember);
                        foreach (TablixHeader tablixHeader in tablixHeaders)
                        {
                            columnHeaders.Children.AddRange(tablixHeader.Children);
                        }
                    }
                    if (columnHeaders.Children.Any())
                    {
                        result.Add(columnHeaders);
                    }
                }

                if (this.TablixBody != null)
                {
                    var tablixRows = 0;
                    // Rows are numbered before the empty check, so names match body order even
                    // when some rows are skipped.
                    foreach (TablixRow row in this.TablixBody.TablixRows)
                    {
                        row.Name = "Row" + (++tablixRows);
                        // TablixRow.ExternalId is built from this, e.g. a tablix named Tablix1
                        // gives its second row the id Tablix1.Row2; the id is only meaningful
                        // after this getter has run.
                        row.ParentExternalId = this.ExternalId;
                        if (row.Children.Any())
                        {
                            result.Add(row);
                        }
                    }
                }

                // Only the top-level members of each hierarchy are read; groups and sorts on
                // nested members produce no items.
                if (this.TablixColumnHierarchy?.TablixMembers != null)
                {
                    foreach (var item in this.TablixColumnHierarchy.TablixMembers)
                    {
                        if (item != null)
                        {
                            // A fresh list per member, so a sort expression can only absorb group
                            // data types from the same member.
                            List<SortExpression> sortExpressions = new List<SortExpression>();

                            foreach (SortExpression sortExpression in item.SortExpressions ?? new List<SortExpression>())
                            {
                                // Reset before use, so the append below starts from an empty
                                // string on every read.
                                sortExpression.GroupedDataTypes = string.Empty;
                                sortExpressions.Add(sortExpression);
                            }

                            if(item.Group != null && item.Group.GroupExpressions != null)
                            {
                                foreach (string groupExpression in item.Group.GroupExpressions)
                                {
                                    GroupExpressionReportItem groupExpressionReportItem = new GroupExpressionReportItem(groupExpression);
                                    // A sort on the same column absorbs the group's data type
                                    // instead of a separate item being added; from empty text the
                                    // result reads ", " followed by the group's Datatype.
                                    var sortExpression = sortExpressions.Where(x => x.ColumnName == groupExpressionReportItem.ColumnName).FirstOrDefault();
                                    if(sortExpression != null)
                                    {
                                        // The sort expression object is shared with the member; its
                                        // grouped types are reset when copied above, so repeated
                                        // reads give the same text.
                                        sortExpression.GroupedDataTypes = sortExpression.GroupedDataTypes + ", " + groupExpressionReportItem.Datatype;
                                    }
                                    else
                                    {
                                        // A group with no matching sort becomes its own child
                                        // item.
                                        result.Add(groupExpressionReportItem);
                                    }
                                }
                            }

                            // Sort expressions follow the member's unmatched groups in the result.
                            foreach (SortExpression sortExpression in sortExpressions)
                            {
                                result.Add(sortExpression);
                            }
                        }
                    }
                }

                // Same handling for the row hierarchy, so row-side groups and sorts come after the
                // column-side ones.
                if (this.TablixRowHierarchy?.TablixMembers != null)
                {
                    foreach (var item in this.TablixRowHierarchy.TablixMembers)
                    {
                        if (item != null)
                        {
                            List<SortExpression> sortExpressions = new List<SortExpression>();

                            foreach (SortExpression sortExpression in item.SortExpressions ?? new List<SortExpression>())
                            {
                                sortExpression.GroupedDataTypes = string.Empty;
                                sortExpressions.Add(sortExpression);
                            }

                            if (item.Group != null && item.Group.GroupExpressions != null)
                            {
                                foreach (string groupExpression in item.Group.GroupExpressions)
                                {
                                    GroupExpressionReportItem groupExpressionReportItem = new GroupExpressionReportItem(groupExpression);
                                    var sortExpression = sortExpressions.Where(x => x.ColumnName == groupExpressionReportItem.ColumnName).FirstOrDefault();
                                    if (sortExpression != null)
                                    {
                                        sortExpression.GroupedDataTypes = sortExpression.GroupedDataTypes + ", " + groupExpressionReportItem.Datatype;
                                    }
                                    else
                                    {
                                        result.Add(groupExpressionReportItem);
                                    }
                                }
                            }

                            foreach (SortExpression sortExpression in sortExpressions)
                            {
                                result.Add(sortExpression);
                            }
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Fixed, so a column built from a tablix has Datatype Table whatever the XML holds.
        /// </summary>
        public override string Datatype => "Table";
    }

    public class TablixCorner
    {
        [XmlArray(ElementName = "TablixCornerRows")]
        [XmlArrayItem(ElementName = "TablixCornerRow")]
        public List<TablixCornerRow> TablixCornerRows { get; set; }
    }

    /// <summary>
    /// Its Name is overwritten by Tablix.Children on every read.
    /// </summary>
    public class TablixCornerRow : ReportItem
    {
        [XmlElement(ElementName = "TablixCornerCell")]
        public List<TablixCornerCell> TablixCornerCell { get; set; }

        /// <summary>
        /// Collects, per cell with contents, the textboxes and then the gauge panels that have a
        /// non-empty ColumnName; with no cells the list is empty.
        /// </summary>
        public override List<ReportItem> Children
        {
            get
            {
                List<ReportItem> result = new();
                if (this.TablixCornerCell == null)
                {
                    return result;
                }

                foreach (TablixCornerCell cell in this.TablixCornerCell)
                {
                    if (cell.CellContents != null)
                    {
                        foreach (Textbox textbox in cell.CellContents.Textboxs)
                        {
                            if (!string.IsNullOrEmpty(textbox.ColumnName))
                            {
                                result.Add(textbox);
                            }
                        }

                        foreach (GaugePanel gaugePanel in cell.CellContents.GaugePanels)
                        {
                            if (!string.IsNullOrEmpty(gaugePanel.ColumnName))
                            {
                                result.Add(gaugePanel);
                            }
                        }
                    }
                }

                return result;

            }
        }                               
    }

    public class TablixCornerCell
    {                           
        [XmlElement(ElementName = "CellContents")]
        public CellContents CellContents { get; set; }               
    }

    public class TablixColumnHierarchy
    {
        [XmlArray(ElementName = "TablixMembers")]
        [XmlArrayItem(ElementName = "TablixMember")]
        public List<TablixMember> TablixMembers { get; set; }
    }

    public class TablixRowHierarchy
    {
        [XmlArray(ElementName = "TablixMembers")]
        [XmlArrayItem(ElementName = "TablixMember")]
        public List<TablixMember> TablixMembers { get; set; }
    }

    /// <summary>
    /// A member of a row or column hierarchy; members nest through TablixMembers, and their headers
    /// are what Tablix gathers into the Row Headers and Column Headers items.
    /// </summary>
    public class TablixMember : ReportItem
    {
        [XmlElement("Group")]
        public Group Group { get; set; }

        [XmlArray(ElementName = "SortExpressions")]
        [XmlArrayItem(ElementName = "SortExpression")]
        public List<SortExpression> SortExpressions { get; set; }

        [XmlElement(ElementName = "TablixHeader")]
        public TablixHeader TablixHeader { get; set; }

        [XmlArray(ElementName = "TablixMembers")]
        [XmlArrayItem(ElementName = "TablixMember")]
        public List<TablixMember> TablixMembers { get; set; }

        /// <summary>
        /// Exposes nested members as children; a member without nested members has none.
        /// </summary>
        public override List<ReportItem> Children
        {
            get
            {
                List<ReportItem> result = new();

                if (TablixMembers == null) 
                {
                    return result;
                }

                foreach(TablixMember tablixMember in TablixMembers)
                {
                    result.Add(tablixMember);
                }

                return result;
            }
        }
    }

    public class TablixHeader : ReportItem
    {
        [XmlElement("CellContents")]
        public CellContents CellContents { get; set; }

        /// <summary>
        /// Returns the header cell's textboxes and then its gauge panels without filtering by
        /// ColumnName; a missing CellContents or list contributes nothing.
        /// </summary>
        public override List<ReportItem> Children
        {
            get
            {
                List<ReportItem> result = new ();

                if (this.CellContents == null)
                {
                    return result;
                }

                if(this.CellContents.Textboxs != null)
                {
                    foreach (var item in this.CellContents.Textboxs)
                    {
                        result.Add(item);
                    }
                }

                if (this.CellContents.GaugePanels != null)
                {
                    foreach (var item in this.CellContents.GaugePanels)
                    {
                        result.Add(item);
                    }
                }
                 

                return result;
            }
        }
    }

    public class TablixBody
    {
        [XmlArray(ElementName = "TablixRows")]
        [XmlArrayItem(ElementName = "TablixRow")]
        public List<TablixRow> TablixRows { get; set; }
    }

    /// <summary>
    /// A body row; Tablix.Children sets its Name to RowN and its ParentExternalId before the row is
    /// used.
    /// </summary>
    public class TablixRow : ReportItem
    {
        [XmlElement(ElementName = "Height")]
        public string Height { get; set; }

        [XmlArray(ElementName = "TablixCells")]
        [XmlArrayItem(ElementName = "TablixCell")]
        public List<TablixCell> TablixCells { get; set; }

        public string ParentExternalId { get; set; }

        /// <summary>
        /// Combining parent id and row name keeps rows of different tablixes distinct even though
        /// each tablix names its rows Row1, Row2 and so on.
        /// </summary>
        public override string ExternalId => ParentExternalId + "." + Name;

        /// <summary>
        /// Same selection as a corner row: per cell, textboxes then gauge panels, only those with a
        /// non-empty ColumnName.
        /// </summary>
        public override List<ReportItem> Children
        {
            get
            {
                List<ReportItem> result = new();
                if (TablixCells == null)
                {
                    return result;
                }

                foreach (TablixCell cell in TablixCells)
                {
                    if (cell.CellContents != null)
                    {
                        foreach (Textbox textbox in cell.CellContents.Textboxs)
                        {
                            if (!string.IsNullOrEmpty(textbox.ColumnName))
                            {
                                result.Add(textbox);
                            }
                        }

                        foreach (GaugePanel gaugePanel in cell.CellContents.GaugePanels)
                        {
                            if (!string.IsNullOrEmpty(gaugePanel.ColumnName))
                            {
                                result.Add(gaugePanel);
                            }
                        }
                    }
                }

                return result;
            }
        }
    }

    public class TablixCell
    {
        [XmlElement(ElementName = "CellContents")]
        public CellContents CellContents { get; set; }
    }

    /// <summary>
    /// Both lists bind repeated elements directly under CellContents, with no wrapper element,
    /// keeping document order within each kind.
    /// </summary>
    public class CellContents
    {
        [XmlElement("Textbox")]
        public List<Textbox> Textboxs { get; set; }

        [XmlElement("GaugePanel")]
        public List<GaugePanel> GaugePanels { get; set; }
    }

    /// <summary>
    /// Nested items deserialize into concrete types by element name, including rectangles and
    /// tablixes, so its children can form a tree of any depth.
    /// </summary>
    public class Rectangle : ReportItem
    {
        [XmlArray(ElementName = "ReportItems")]
        [XmlArrayItem(ElementName = "Textbox", Type = typeof(Textbox))]
        [XmlArrayItem(ElementName = "Chart", Type = typeof(Chart))]
        [XmlArrayItem(ElementName = "GaugePanel", Type = typeof(GaugePanel))]
        [XmlArrayItem(ElementName = "Tablix", Type = typeof(Tablix))]
        [XmlArrayItem(ElementName = "Rectangle", Type = typeof(Rectangle))]
        public List<ReportItem> ReportItems { get; set; }

        /// <summary>
        /// Returns the deserialized list itself, so changes to it alter the rectangle's contents.
        /// </summary>
        public override List<ReportItem> Children => ReportItems;     

        /// <summary>
        /// Fixed type label, so every rectangle column has Datatype Rectangle.
        /// </summary>
        public override string Datatype => "Rectangle";

    }
}
