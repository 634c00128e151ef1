/*
 * Builds the right-click menu for the domain summary grid, for business areas and business domains
 * only. SetParameters stores the domain type string, which the BeforePopup handler parses on every
 * open. The handler then resolves the focused domain row to a tree node and inserts provider
 * buttons after the base handler has cleared the menu. The add-area and edit-links buttons are
 * fetched before insertion so they can be disabled for unlicensed business domains.
 */
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using Brivitro.App.Forms.Domains.Tools;

namespace Brivitro.App.UserControls.PopupMenuManagers;
public class DomainSummaryPopupManager : BaseSummaryPopupManager
{
    /// <summary>
    /// Set by SetParameters and parsed on each popup, so a change takes effect the next time the
    /// menu opens.
    /// </summary>
    private string domainType;

    public DomainSummaryPopupManager(ISummaryUserControl summaryUserControl, IObjectsAddingManager objectsAddingManager, INavigationController navigationController, IPopupMenuButtonsProvider popupMenuButtonsProvider, BulkCopyGridUserControl gridView, PopupMenu popupMenu, BarManager barManager) : base(summaryUserControl, navigationController, objectsAddingManager, popupMenuButtonsProvider, gridView, popupMenu, barManager)
    {
    }

    public void SetParameters(string domainType)
    {
        this.domainType = domainType;
    }

    public override void Setup()
    {
        base.Setup();
        popupMenu.BeforePopup += new CancelEventHandler((sender, e) =>
        {
            SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.StringToType(domainType, true);
            // Any other class, including a parse result of null, leaves the menu empty.
            if (databaseClass != SharedDatabaseClassEnum.DatabaseClass.BusinessArea && databaseClass != SharedDatabaseClassEnum.DatabaseClass.BusinessDomain)
                return;

            // Rows of any other type give no buttons.
            DomainObjectWithoutDescription domainObject = gridView.FocusedRowObject as DomainObjectWithoutDescription;
            if (domainObject == null)
                return;

            DBTreeNode contextNode = navigationController.FindContainerNode(domainObject.Id, SharedObjectTypeEnum.ObjectType.Domain)?.ToDBTreeNode();
            if (contextNode == null)
                return;

            // Open in web is inserted without a position, and the counted buttons then start at
            // position 2 because of the pre-increment.
            var i = 1;
            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetOpenInWebButton(barManager, contextNode, true));
            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetAddDomainButton(barManager, contextNode.ContainerClass), ++i);
            popupMenu.StartGroupBefore(i);

            // Fetched up front rather than inline so the licence check below can change them
            // before they are inserted.
            var addAreaButton = popupMenuButtonsProvider.GetAddAreaButton(barManager, contextNode);
            var editLinksButton = popupMenuButtonsProvider.GetEditLinksButton(barManager, contextNode);
            // Without a domains licence, only business domains lose add-area and edit-links; the
            // buttons are still shown, disabled, with a hint saying why.
            if (!DomainsHelper.HasLicense && contextNode.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.BusinessDomain)
            {
                addAreaButton.Enabled = false;
                addAreaButton.Hint = "You do not have a license for business domains.";

                editLinksButton.Enabled = false;
                editLinksButton.Hint = "You do not have a license for business domains.";
            }

            // No separator call follows these two buttons, so they sit in the same group as the
            // add-domain button.
            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDuplicateObjectButton(barManager, contextNode), ++i);
            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGenerateDocumentationButton(barManager, contextNode), ++i);
            popupMenu.InsertButtonIfNotNull(addAreaButton, ++i);
            popupMenu.StartGroupBefore(i);
            popupMenu.InsertButtonIfNotNull(editLinksButton, ++i);
            popupMenu.StartGroupBefore(i);

            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetViewHistoryButton(barManager, gridView, summaryUserControl), ++i);
            popupMenu.StartGroupBefore(i);

            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRefreshItemButton(barManager, contextNode), ++i);
            popupMenu.StartGroupBefore(i);

            // Added last, and may add nothing for nodes inside a linkable container.
            AddRemoveFromRepositoryButton(contextNode, ref i);
        });
    }
}
