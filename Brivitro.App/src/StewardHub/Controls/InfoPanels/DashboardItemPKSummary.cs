/*
 * Primary-key dashboard panel built on the shared tree list. SetupForPrimaryKeys relabels the
 * columns, sets widths and tooltips, binds the progress rows and shows the suggestions column. Two
 * hyperlink columns navigate: the main link opens the node for setting keys on tables and the
 * suggestions link opens key suggestions, each keyed by the focused row's object type and database
 * id. Only the Database and DataStore classes given to the constructor lead to a real node; any
 * other class sends None.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Enums;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.StewardHub.Models;
using Brivitro.Helpers.Extensions;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
    public class DashboardItemPKSummary : DashboardItemTreeListSummaryBase
    {
        #region Fields

        private readonly DatabaseClass domainClass;

        #endregion

        #region Constructors
        public DashboardItemPKSummary(IStewardHubNavigationController stewardHubNavigationController, DatabaseClass domainClass) : base(stewardHubNavigationController)
        {
            this.domainClass = domainClass;
            // There are two editors with two handlers: the main link column and the suggestions
            // column each navigate to a different node.
            repositoryItemHyperLinkEdit.OpenLink += RepositoryItemHyperLinkEdit_OpenLink;
            suggestionsRepositoryItemHyperLinkEdit.OpenLink += SuggestionsRepositoryItemHyperLinkEdit1_OpenLink;
        }
        #endregion

        public void SetupForPrimaryKeys(List<IStewardHubDashboardProgressRow> rows)
        {
            // All column setup and the data binding happen inside one BeginUpdate/EndUpdate pair,
            // so the tree list repaints once with the final layout.
            treeList.BeginUpdate();

            notLinkedCountTreeListColumn.Caption = "Missing primary keys";
            notLinkedCountTreeListColumn.MinWidth = 100;
            hyperlinkTreeListColumn.Caption = "Create manually";
            hyperlinkTreeListColumn.MinWidth = 53;
            // Width is set along with MinWidth, so the column starts at 53 rather than only being
            // kept from shrinking below that.
            hyperlinkTreeListColumn.Width = 53;
            folderTreeListColumn.ToolTip = "Database or reporting repository serving as the data origin.";
            progressTreeListColumn.ToolTip = "Percentage of tables with primary keys present.";
            notLinkedCountTreeListColumn.ToolTip = "Total count of tables without primary keys.";
            hyperlinkTreeListColumn.ToolTip = "Link to create primary keys for tables without them.";
            suggestionsTreeListColumn.ToolTip = "Link to show primary keys suggestions.";
            treeList.DataSource = rows;

            // The suggestions column is shown here, whereas the linked-objects panel's Setup hides
            // it.
            suggestionsTreeListColumn.Visible = true;
            suggestionsTreeListColumn.Caption = "Suggestions";
            treeList.EndUpdate();
        }

        private async void RepositoryItemHyperLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            try
            {
                // Database and DataStore both map to the same node. Any other class gives None,
                // which is still passed to the controller.
                var linkArea = domainClass switch
                {
                    DatabaseClass.Database => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.PKSetForTables,
                    DatabaseClass.DataStore => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.PKSetForTables,
                    _ => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.None
                };


                // A missing focus or a row of another type skips navigation; the click is still
                // marked handled.
                var focusedObjectRow = treeList.GetFocusedRow() as LinkedToDomainsProgressObjectRow;
                if (focusedObjectRow != null)
                {
                    int selectedDatabaseId = focusedObjectRow.DatabaseId;
                    // Repository and Database rows send an empty type string; any other row sends
                    // its TypeToString text alongside its database id.
                    string selectedObjectType = focusedObjectRow.ObjectType == Shared.Enums.SharedObjectTypeEnum.ObjectType.Repository
                            || focusedObjectRow.ObjectType == Shared.Enums.SharedObjectTypeEnum.ObjectType.Database ? string.Empty : focusedObjectRow.ObjectType.TypeToString();
                    // This is set before the await, because the editor reads the flag once the
                    // handler returns at its first await.
                    e.Handled = true;
                    await stewardHubNavigationController.OpenNodeParametrizedAsync(linkArea, (selectedObjectType, selectedDatabaseId));
                }

                e.Handled = true;
            }
            catch { }
        }

        private async void SuggestionsRepositoryItemHyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
        {
            try
            {
                // Same mapping as the main link, but to the suggestions node.
                var linkArea = domainClass switch
                {
                    DatabaseClass.Database => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.PKSuggestions,
                    DatabaseClass.DataStore => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.PKSuggestions,
                    _ => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.None
                };


                var focusedObjectRow = treeList.GetFocusedRow() as LinkedToDomainsProgressObjectRow;
                if (focusedObjectRow != null)
                {
                    int selectedDatabaseId = focusedObjectRow.DatabaseId;
                    string selectedObjectType = focusedObjectRow.ObjectType == Shared.Enums.SharedObjectTypeEnum.ObjectType.Repository
                            || focusedObjectRow.ObjectType == Shared.Enums.SharedObjectTypeEnum.ObjectType.Database ? string.Empty : focusedObjectRow.ObjectType.TypeToString();
                    e.Handled = true;
                    await stewardHubNavigationController.OpenNodeParametrizedAsync(linkArea, (selectedObjectType, selectedDatabaseId));
                }

                // Marks the click handled even when no usable row is focused, so the editor's own
                // link handling does not run.
                e.Handled = true;
            }
            catch { }
        }
    }
}
