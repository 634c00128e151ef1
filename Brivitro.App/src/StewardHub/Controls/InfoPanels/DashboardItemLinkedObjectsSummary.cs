/*
 * Tree-list dashboard panel that shows progress rows and turns the hyperlink column into
 * navigation to the link-objects screen for its domain class. Setup binds the rows with the
 * suggestions column hidden, and SetupForUnlinkedToDomain relabels the columns for the unlinked
 * view. Clicking a row's link sends the focused row's object type and database id to the
 * navigation controller.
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
    public class DashboardItemLinkedObjectsSummary : DashboardItemTreeListSummaryBase
    {
        #region Fields

        /// <summary>
        /// Chooses which node the hyperlink opens. Only BusinessDomain and DataDomain map to a real
        /// node; any other class sends None.
        /// </summary>
        private readonly DatabaseClass domainClass;

        #endregion

        #region Constructors
        public DashboardItemLinkedObjectsSummary(IStewardHubNavigationController stewardHubNavigationController, DatabaseClass domainClass) : base(stewardHubNavigationController)
        {
            this.domainClass = domainClass;
            repositoryItemHyperLinkEdit.OpenLink += RepositoryItemHyperLinkEdit_OpenLink;
        }
        #endregion

        public void SetupForUnlinkedToDomain()
        {
            notLinkedCountTreeListColumn.Caption = "Remains unlinked";
            hyperlinkTreeListColumn.Caption = "Add links";
            hyperlinkTreeListColumn.MinWidth = 60;
            // Every domain class falls to the default branch, so the tooltips are the same
            // whatever the class.
            switch (domainClass)
            {
                default:
                    {
                        progressTreeListColumn.ToolTip = "Percentage of objects with at least one link to Domain or Area.";
                        notLinkedCountTreeListColumn.ToolTip = "Number of objects not linked to Domain or Area";
                        hyperlinkTreeListColumn.ToolTip = "Add links to objects";
                        break;
                    }
            }
        }

        public override void Setup(List<IStewardHubDashboardProgressRow> rows)
        {
            // Hiding the column and binding the rows happen between BeginUpdate and EndUpdate, so
            // the tree list redraws once.
            treeList.BeginUpdate();

            suggestionsTreeListColumn.Visible = false;

            treeList.DataSource = rows;

            treeList.EndUpdate();
        }

        private async void RepositoryItemHyperLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            try
            {
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode linkArea = domainClass switch
                {
                    DatabaseClass.BusinessDomain => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.BusinessDomainsLinkObjects,
                    DatabaseClass.DataDomain => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.DataDomainsLinkObjects,
                    _ => StewardHubNavigationNodeCodeEnum.NavigationNodeCode.None
                };


                // If nothing is focused, or the focused row is another row type, no navigation
                // happens but the click is still marked handled below.
                var focusedObjectRow = treeList.GetFocusedRow() as LinkedToDomainsProgressObjectRow;
                if (focusedObjectRow != null)
                {
                    int selectedDatabaseId = focusedObjectRow.DatabaseId;
                    // Repository and Database rows pass an empty type string; any other row passes
                    // its TypeToString text. For example, a row with DatabaseId 7 sends (that
                    // text, 7).
                    string selectedObjectType = focusedObjectRow.ObjectType == Shared.Enums.SharedObjectTypeEnum.ObjectType.Repository
                            || focusedObjectRow.ObjectType == Shared.Enums.SharedObjectTypeEnum.ObjectType.Database ? string.Empty : focusedObjectRow.ObjectType.TypeToString();
                    // This is set before the await because the handler returns to the editor at
                    // its first await. A flag set afterwards would come too late to stop the
                    // editor's own link handling.
                    e.Handled = true;
                    await stewardHubNavigationController.OpenNodeParametrizedAsync(linkArea, (selectedObjectType, selectedDatabaseId));
                }

                e.Handled = true;
            }
            catch { }
        }
    }
}
