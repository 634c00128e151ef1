/*
 * Builds the right-click menu for a grid of glossaries. Setup attaches a BeforePopup handler that,
 * each time the menu opens, reads the focused GlossaryObject, resolves its navigation tree node
 * and inserts buttons from IPopupMenuButtonsProvider at counted positions. Which buttons appear
 * depends on whether the summary control sits inside a linkable container. Outside one, it offers
 * adding glossaries, terms and bulk terms. Inside one, it offers going to the object's context
 * instead. Group separators are placed by StartGroupBefore right after the button that should head
 * each group.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Glossary;
using System.ComponentModel;
using Brivitro.Shared.Enums;
using Brivitro.App.Helpers.Glossary;
using Brivitro.App.Tools.UI;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Configuration.Helpers;

namespace Brivitro.App.UserControls.PopupMenuManagers
{
    public class GlossarySummaryPopupManager : BaseSummaryPopupManager
    {
        public GlossarySummaryPopupManager(ISummaryUserControl summaryUserControl, IObjectsAddingManager objectsAddingManager, INavigationController navigationController,
            IPopupMenuButtonsProvider popupMenuButtonsProvider,
            BulkCopyGridUserControl gridView, PopupMenu popupMenu, BarManager barManager
            )
            : base(summaryUserControl, navigationController, objectsAddingManager, popupMenuButtonsProvider, gridView, popupMenu, barManager)
        {
        }

        public override void Setup()
        {
            // base.Setup runs before this handler is attached. If the base also handles
            // BeforePopup, its handler runs first, because event handlers run in subscription
            // order.
            base.Setup();
            popupMenu.BeforePopup += (object obj, CancelEventArgs sender) =>
            {
                // Only glossary rows get buttons; when another row type is focused, or no row is,
                // the handler leaves the menu as it is.
                var glossaryObject = gridView.FocusedRowObject as GlossaryObject;
                if (glossaryObject == null)
                    return;

                // With no parent linkable container, or no node at all, the glossary is looked up
                // as a container node. Otherwise it is looked up as an object node inside that
                // container. Either lookup failing yields null and ends the handler.
                var databaseNode = summaryUserControl.Node?.ParentLinkableContainerNode == null ?
                    navigationController.FindContainerNode(glossaryObject.Id, SharedObjectTypeEnum.ObjectType.Glossary)?.ToDBTreeNode() :
                    navigationController.FindObjectNode(glossaryObject.Id, SharedObjectTypeEnum.ObjectType.Glossary)?.ToDBTreeNode();

                if (databaseNode == null)
                    return;

                // Positions are pre-incremented, so the first counted button lands at 2. Outside a
                // linkable container the order is: add glossary 2, add term 3, bulk add 4,
                // generate documentation 5, history 6, refresh 7, unlink 8. The counter advances
                // even when the provider returns null.
                int currentIndex = 1;
                // Open in Web is inserted without a position argument, so it stays outside the
                // counted sequence.
                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetOpenInWebButton(barManager, databaseNode, true));
                // A summary control without a node counts as outside a linkable container.
                if (summaryUserControl.Node?.IsInLinkableContainer != true)
                {
                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetAddGlossaryButton(barManager), ++currentIndex);
                    // Calling StartGroupBefore with the index just used makes that button head a
                    // new group.
                    popupMenu.StartGroupBefore(currentIndex);

                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetAddTermButton(barManager, databaseNode), ++currentIndex);
                    popupMenu.StartGroupBefore(currentIndex);
                    BarButtonItem bulkAddButton = popupMenuButtonsProvider.GetBulkAddObjectsButton(barManager, databaseNode, SharedObjectTypeEnum.ObjectType.Term);
                    // Without a Glossaries license the bulk-add button is still inserted, but it
                    // is disabled and carries a hint explaining why.
                    if (!GlossariesHelper.HasLicense)
                    {
                        bulkAddButton.Enabled = false;
                        bulkAddButton.Hint = "You do not have a license for Glossaries.";
                    }
                    popupMenu.InsertButtonIfNotNull(bulkAddButton, ++currentIndex);
                }
                else
                {
                    // Inside a linkable container the add buttons are replaced by a single
                    // go-to-context button, which starts its own group.
                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGoToObjectContextButton(
                        barManager, databaseNode), ++currentIndex);
                    popupMenu.StartGroupBefore(currentIndex);
                }

                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGenerateDocumentationButton(
                    barManager, databaseNode), ++currentIndex);

                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetViewHistoryButton(barManager,
                    gridView, summaryUserControl), ++currentIndex);
                popupMenu.StartGroupBefore(currentIndex);
                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRefreshItemButton(barManager, databaseNode), ++currentIndex);
                popupMenu.StartGroupBefore(currentIndex);

                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, databaseNode), ++currentIndex);
                // The counter is passed by reference so the remove button continues the same
                // numbering.
                AddRemoveFromRepositoryButton(databaseNode, ref currentIndex);

                OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
            };
        }
    }
}
