/*
 * Adds the glossary-link buttons shared by summary menus whose rows can be linked to terms;
 * subclasses call these helpers from their BeforePopup handlers. Each helper inserts at the given
 * position, advances the counter, and returns the inserted position for separator placement, or -1
 * when it adds nothing.
 */
using DevExpress.XtraBars;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using System.Linq;

namespace Brivitro.App.UserControls.PopupMenuManagers;

public class TermsLinkableSummaryPopupManager : BaseSummaryPopupManager
{
    public TermsLinkableSummaryPopupManager(ISummaryUserControl summaryUserControl,
            INavigationController navigationController,
            IObjectsAddingManager objectsAddingManager,
            IPopupMenuButtonsProvider popupMenuButtonsProvider,
            BulkCopyGridUserControl gridView,
            PopupMenu popupMenu,
            BarManager barManager)
            : base(summaryUserControl,
                  navigationController,
                  objectsAddingManager,
                  popupMenuButtonsProvider,
                  gridView,
                  popupMenu,
                  barManager)
    {
    }

    protected int AddAddLinkedTermsButton(ref int itemPosition)
    {
        if (gridView.SelectedRowsCount == 0)
            return -1;

        // The list is built once so the count checks and indexing below enumerate the glossaries a
        // single time.
        var glossaryNodes = navigationController.GetAllGlossaryNodes().ToList();

        if (glossaryNodes.Count == 0)
            return -1;

        // One glossary gives a plain button bound to that glossary's container, and several give a
        // submenu built from the whole list. In both cases the last argument is true when more
        // than one row is selected.
        if (glossaryNodes.Count == 1)
        {
            var barButtonItem = popupMenuButtonsProvider.GetAddNewLinkedTerm(barManager,
                gridView,
                glossaryNodes[0].ContainerId,
                gridView.SelectedRowsCount > 1);
            return PopupMenus.InsertButtonIfNotNull(popupMenu, barButtonItem, itemPosition++);
        }
        else
        {
            var barSubItem = popupMenuButtonsProvider.GetAddNewLinkedTermIn(barManager,
                gridView,
                glossaryNodes,
                gridView.SelectedRowsCount > 1);
            return PopupMenus.InsertButtonIfNotNull(popupMenu, barSubItem, itemPosition++);
        }
    }

    protected int AddEditLinkedTermsButton(DBTreeNode dbTreeNode, ref int itemPosition)
    {
        // Editing links needs exactly one row; with none or several selected, the method returns
        // -1 without moving the counter.
        if (gridView.SelectedRowsCount != 1)
            return -1;

        var editLinkedTermsButton = popupMenuButtonsProvider.GetEditLinksButton(barManager, dbTreeNode);
        return PopupMenus.InsertButtonIfNotNull(popupMenu, editLinkedTermsButton, itemPosition++);
    }
}
