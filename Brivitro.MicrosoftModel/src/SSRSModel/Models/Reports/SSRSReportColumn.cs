/*
 * Converts a tree of ReportItem objects into a tree of report columns and records which dataset
 * fields each column's expression reads. The root constructor takes a top-level item; it and the
 * child constructor both loop over the item's children and call AddChild, which builds each child
 * through the second constructor, so the whole item tree is converted depth-first while the root
 * is constructed. Each child inherits path, level, parent id and the nearest known dataset name
 * from its parent. GetAllNodes then flattens the tree, and ReportColumnLineage pulls
 * Fields!name.Value references out of expression text.
 */
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    public class SSRSReportColumn
    {
        /// <summary>
        /// Counter behind NextChildrenPosition; it counts children of this column only, so
        /// numbering restarts at 1 under each parent.
        /// </summary>
        private int childrenPosition = 0;

        public string ExternalId { get; private set; }

        public string ParentExternalId { get; private set; }

        public string TableExternalId { get; private set; }

        public string Calculation { get; private set; }

        public string Name { get; private set; }

        public string Datatype { get; private set; }

        public string Description { get; private set; }

        public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }

        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype { get; private set; }

        public string Path { get; private set; }

        public int Level { get; private set; }

        public int Position { get; private set; }
        /// <summary>
        /// Filled only when the column's text references at least one dataset field; otherwise the
        /// list stays empty.
        /// </summary>
        public List<ReportColumnLineage> ReportColumnLineages { get; private set; } = new List<ReportColumnLineage>();

        public SSRSReportColumn ParentColumn { get; private set; }

        /// <summary>
        /// Dataset name handed down to children: once set on a column, every descendant uses it in
        /// place of its own DataSetName.
        /// </summary>
        public string InternalDatasetNameUsed { get; private set; }

        /// <summary>
        /// Path given to children: a root column named Tablix1 with empty Path gives its children
        /// "Tablix1", and a child named Row Headers gives its own children "Tablix1.Row Headers".
        /// </summary>
        private string ChildrenPath => string.IsNullOrEmpty(Path) ? Name : Path + "." + Name;

        private string ChildrenParentExternalid => ExternalId;

        public string Title { get; private set; }

        /// <summary>
        /// Each read increments the counter, so reading it anywhere but AddChild would leave a gap
        /// in child positions.
        /// </summary>
        private int NextChildrenPosition
        {
            get
            {
                childrenPosition++;
                return childrenPosition;
            }
        }

        /// <summary>
        /// Builds a top-level column at level 1 with no parent or path; reportItem.ColumnName must
        /// not be null, since Contains is called on it before any check.
        /// </summary>
        public SSRSReportColumn(string reportId, int position, ReportItem reportItem)
        {
            this.ExternalId = reportItem.ExternalId;
            this.ParentExternalId = string.Empty;
            this.TableExternalId = reportId;
            // Text holding "=" is an expression: it is kept as Calculation and the item's Name is
            // used instead; plain text serves as the name itself.
            if(reportItem.ColumnName.Contains('='))
            {
                this.Calculation = reportItem.ColumnName;
                this.Name = reportItem.Name;
            }
            else
            {
                this.Name = reportItem.ColumnName;
            }
            // With no name known, one is derived from the expression, e.g.
            // "=Sum(Fields!Amount.Value)" becomes "[Sum([Amount])]".
            if(string.IsNullOrEmpty(this.Name))
            {
                this.Name = ExtractColumnNamesWithoutRdlSpecific(reportItem.ColumnName);
            }
            this.Path = string.Empty;
            this.Level = 1;
            this.Position = position;
            this.ObjectType = SharedObjectTypeEnum.ObjectType.Column;
            this.ObjectSubtype = SharedObjectSubtypeEnum.ObjectSubtype.SPCOLUMN;
            this.Datatype = reportItem.Datatype;
            // Must exist before the loop below, because AddChild appends to this list.
            this.Children = new List<SSRSReportColumn>();
            this.InternalDatasetNameUsed = reportItem.DataSetName;
            this.Title = reportItem.Title;
            // The root lineage carries the item's own external id and no parent id, unlike the
            // lineages built in AddChild.
            var lineage = new ReportColumnLineage(reportId, reportItem.DataSetName, string.Empty, reportItem.ColumnName, reportItem.ExternalId);
            if(lineage.DatasetFieldNames.Any())
            {
                this.ReportColumnLineages.Add(lineage);
            }
            
            // Children with an empty column name are skipped, so neither they nor anything beneath
            // them gets a column.
            foreach (var column in reportItem.Children)
            {
                if (!string.IsNullOrEmpty(column.ColumnName))
                {
                    this.AddChild(column);
                }
            }
        }

        /// <summary>
        /// Builds a nested column from values supplied by its parent through AddChild; Level
        /// becomes the parent's level plus one, so children of a root sit at level 2.
        /// </summary>
        public SSRSReportColumn(string reportId, string parentExternalId, string path, int level, int position, string internalDatasetNameUsed, ReportItem reportItem)
        {
            this.ExternalId = reportItem.ExternalId;
            this.ParentExternalId = parentExternalId;
            this.TableExternalId = reportId;
            if (reportItem.ColumnName.Contains('='))
            {
                this.Calculation = reportItem.ColumnName;
                this.Name = reportItem.Name;
            }
            else
            {
                this.Name = reportItem.ColumnName;
            }
            if (string.IsNullOrEmpty(this.Name))
            {
                this.Name = ExtractColumnNamesWithoutRdlSpecific(reportItem.ColumnName);
            }
            this.Path = path;
            this.Level = level + 1;
            this.Position = position;
            this.ObjectType = SharedObjectTypeEnum.ObjectType.Column;
            this.ObjectSubtype = SharedObjectSubtypeEnum.ObjectSubtype.SPCOLUMN;
            this.Datatype = reportItem.Datatype;
            this.Children = new List<SSRSReportColumn>();
            // Taken as passed in rather than from reportItem, which keeps a dataset name inherited
            // from an ancestor.
            this.InternalDatasetNameUsed = internalDatasetNameUsed;
            this.Title = reportItem.Title;
            // Recursing through AddChild here makes the column tree as deep as the item tree,
            // minus skipped empty-named items.
            foreach (var column in reportItem.Children)
            {
                if(!string.IsNullOrEmpty(column.ColumnName))
                {
                    this.AddChild(column);
                }
                
            }
        }

        public List<SSRSReportColumn> Children { get; }

        /// <summary>
        /// By the time the child is appended, its own constructor has already converted all of its
        /// descendants.
        /// </summary>
        public void AddChild(ReportItem reportItem)
        {
            SSRSReportColumn reportColumn = new SSRSReportColumn(
                this.TableExternalId,
                this.ChildrenParentExternalid,
                this.ChildrenPath,
                this.Level,
                this.NextChildrenPosition,
                this.InternalDatasetNameUsed ?? reportItem.DataSetName,
                reportItem);

            // The child lineage records this column as parent and leaves the column id empty; it
            // is attached only when the child's text references a dataset field.
            var lineage = new ReportColumnLineage(
                this.TableExternalId,
                this.InternalDatasetNameUsed ?? reportItem.DataSetName,
                this.ChildrenParentExternalid,
                reportItem.ColumnName,
                string.Empty);
            if(lineage.DatasetFieldNames.Any())
            {
                reportColumn.ReportColumnLineages.Add(lineage);
            }

            this.Children.Add(reportColumn);
        }

        /// <summary>
        /// Pre-order flattening: for root R with children A (holding A1) and B, the result is R, A,
        /// A1, B.
        /// </summary>
        public List<SSRSReportColumn> GetAllNodes()
        {
            var columnNodes = new List<SSRSReportColumn>() { this };
            foreach (var child in this.Children)
            {
                columnNodes.AddRange(child.GetAllNodes());
            }
            return columnNodes;
        }

        /// <summary>
        /// Rewrites RDL references into bracketed names: the first pattern turns Fields, Globals or
        /// Parameters references into [name], the second wraps a "=name(...)" call.
        /// </summary>
        private static string ExtractColumnNamesWithoutRdlSpecific(string columnName)
        {
            if(columnName == null)
            {
                return string.Empty;
            }
            // "=Sum(Fields!Amount.Value)" becomes "=Sum([Amount])" here, because the optional "="
            // only matches directly before the reference.
            columnName = Regex.Replace(columnName, @"=?(Fields|Globals|Parameters)!?(\w+)\.Value", @"[$2]");
            // Then "=Sum([Amount])" becomes "[Sum([Amount])]"; text with no "=name(...)" part is
            // left unchanged.
            columnName = Regex.Replace(columnName, @"=(\w+)\((.+)\)", @"[$1($2)]");
            return columnName;
        }
    }

    /// <summary>
    /// Links one report column to the dataset fields its expression text reads, together with the
    /// report, dataset and parent ids.
    /// </summary>
    public class ReportColumnLineage
    {
        public string ReportExternalId { get; set; }
        public string InternalDatasetName { get; set; }
        public string ParentExternalId { get; set; }
        public string ReportColumnExternalId { get; set; }
        public string ReportColumnName { get; set; }
        public List<string> DatasetFieldNames { get; private set; } = new List<string>();

        public ReportColumnLineage(string reportExternalId, string internalDatasetName, string parentExternalId, string reportColumnName, string reportColumnExternalId)
        {
            this.ReportExternalId = reportExternalId;
            this.InternalDatasetName = internalDatasetName;
            this.ParentExternalId = parentExternalId;
            this.ReportColumnName = reportColumnName;
            // reportColumnName must not be null, since Regex.Matches rejects a null input.
            this.DatasetFieldNames = ExtractFieldNames(reportColumnName).ToList();
            this.ReportColumnExternalId = reportColumnExternalId;
        }      

        // Extract only Fields!name.Value instances

        public static IEnumerable<string> ExtractFieldNames(string input)
        {
            // Globals and Parameters are ignored and repeats are kept, so "=Fields!Qty.Value *
            // Fields!Qty.Value + Parameters!Rate.Value" yields Qty twice.
            string fieldPattern = @"Fields!(\w+)\.Value";
            MatchCollection fieldMatches = Regex.Matches(input, fieldPattern);

            var fieldNames = new List<string>();

            foreach (Match match in fieldMatches)
            {
                fieldNames.Add(match.Groups[1].Value);
            }


            return fieldNames;
        }
    }
}
