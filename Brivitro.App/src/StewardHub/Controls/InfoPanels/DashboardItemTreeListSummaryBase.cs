/*
 * Builds a dashboard tile around a TreeList that shows progress rows as a hierarchy, linking each
 * row to its parent by matching its UniqueParentId to another row's UniqueId. The constructor
 * creates five bound columns, two of which display as hyperlinks through repository items
 * registered on the tree, and it hides the suggestions column. Subclasses get every column and
 * editor as protected fields, so they can change captions, visibility or link handlers. They then
 * pass their rows to Setup, which binds them as the data source.
 */
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Interfaces;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
    /// <summary>
    /// A dashboard tile that lists progress per source in a tree: the source, its progress, how
    /// many objects remain, a link to work on them and, where a subclass shows it, a link to
    /// suggestions.
    /// </summary>
    public class DashboardItemTreeListSummaryBase : DashboardItemBase
    {
        protected readonly IStewardHubNavigationController stewardHubNavigationController;
        protected readonly TreeList treeList;
        protected readonly TreeListColumn folderTreeListColumn;
        protected readonly TreeListColumn progressTreeListColumn;
        protected readonly TreeListColumn notLinkedCountTreeListColumn;
        protected readonly TreeListColumn hyperlinkTreeListColumn;
        protected readonly TreeListColumn suggestionsTreeListColumn;
        /// <summary>
        /// Editors for the two link columns. They are registered in the tree's RepositoryItems and
        /// kept as fields so subclasses can attach click handlers to them.
        /// </summary>
        protected readonly RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit;
        protected readonly RepositoryItemHyperLinkEdit suggestionsRepositoryItemHyperLinkEdit;

        public override int DashboardItemHeight { get; } = 200;

        public DashboardItemTreeListSummaryBase(IStewardHubNavigationController stewardHubNavigationController)
        {
            this.stewardHubNavigationController = stewardHubNavigationController;
            repositoryItemHyperLinkEdit = new RepositoryItemHyperLinkEdit();
            suggestionsRepositoryItemHyperLinkEdit = new RepositoryItemHyperLinkEdit();
            treeList = new TreeList
            {
                Dock = DockStyle.Fill,
                Name = "treeList",
                KeyFieldName = nameof(IStewardHubDashboardProgressRow.UniqueId),
                ParentFieldName = nameof(IStewardHubDashboardProgressRow.UniqueParentId)
            };
            treeList.RepositoryItems.Add(repositoryItemHyperLinkEdit);
            treeList.RepositoryItems.Add(suggestionsRepositoryItemHyperLinkEdit);
            folderTreeListColumn = AddColumn("folderTreeListColumn", nameof(IStewardHubDashboardProgressRow.ObjectDisplayName), "Source", null);
            progressTreeListColumn = AddColumn("progressTreeListColumn", nameof(IStewardHubDashboardProgressRow.ProgressValue), "Progress", null);
            notLinkedCountTreeListColumn = AddColumn("notLinkedCountTreeListColumn", nameof(IStewardHubDashboardProgressRow.RemainingCount), "Remaining", null);
            // The two link columns have no header text.
            hyperlinkTreeListColumn = AddColumn("hyperlinkTreeListColumn", nameof(IStewardHubDashboardProgressRow.Hyperlink), string.Empty, repositoryItemHyperLinkEdit);
            suggestionsTreeListColumn = AddColumn("suggestionsTreeListColumn", nameof(IStewardHubDashboardProgressRow.SuggestionsHyperLink), string.Empty, suggestionsRepositoryItemHyperLinkEdit);
            // Only the primary key tile offers suggestions; it shows the column itself.
            suggestionsTreeListColumn.Visible = false;
            Controls.Add(treeList);
        }

        /// <summary>
        /// Adds a visible column bound to fieldName; a null columnEdit leaves the tree's default
        /// editor for that field.
        /// </summary>
        private TreeListColumn AddColumn(string name, string fieldName, string caption, RepositoryItem columnEdit)
        {
            var column = new TreeListColumn
            {
                Name = name,
                FieldName = fieldName,
                Caption = caption,
                ColumnEdit = columnEdit,
                Visible = true
            };
            treeList.Columns.Add(column);
            return column;
        }

        /// <summary>Shows the rows; subclasses set their captions and tooltips around it.</summary>
        public virtual void Setup(List<IStewardHubDashboardProgressRow> rows)
        {
            // Each call rebinds the tree to the list passed in, replacing any rows shown before.
            treeList.DataSource = rows;
        }
    }
}
