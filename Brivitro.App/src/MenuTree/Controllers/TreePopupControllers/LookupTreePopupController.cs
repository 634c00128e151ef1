/*
 * Builds the popup menu for the lookups folder under a database and for single lookup nodes.
 * TreeListMouseDown calls the folder method and then the node method. Each method checks the
 * node's types and the Lookups license, and returns without adding anything when either check
 * fails. Buttons come from IPopupMenuButtonsProvider. Grouping calls follow the item that should
 * start each group, so reordering calls also moves the separators.
 */
using DevExpress.XtraBars;
using System.Linq;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Tools.UI;
using Brivitro.Shared.Enums;
using DevExpress.XtraTreeList.Nodes;

namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers
{
    public class LookupTreePopupController : ITreePopupController
    {
        private readonly TreePopupController treePopupController;
        private readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;

        public LookupTreePopupController(TreePopupController treePopupController, IPopupMenuButtonsProvider popupMenuButtonsProvider)
        {
            this.treePopupController = treePopupController;
            this.popupMenuButtonsProvider = popupMenuButtonsProvider;
        }

        public void TreeListMouseDown(DBTreeNode dbTreeNode)
        {
            ConfigureLookupsFolderButtons(dbTreeNode);
            ConfigureLookupNodeButtons(dbTreeNode);
        }

        private void ConfigureLookupsFolderButtons(DBTreeNode dbTreeNode)
        {
            PopupMenu popupMenu = treePopupController?.TreePopupMenu;
            BarManager barManager = treePopupController?.TreeBarManager;

            // Matches only a FolderForDatabase whose contained type is Lookup. A null controller
            // gives a null menu here, which also ends the method.
            if (dbTreeNode == null ||
                dbTreeNode.ContainedObjectsObjectType != SharedObjectTypeEnum.ObjectType.Lookup ||
                dbTreeNode.ObjectType != SharedObjectTypeEnum.ObjectType.FolderForDatabase || popupMenu == null) return;

            // Without the Lookups license no items are added at all, unlike the glossary menu,
            // which shows its bulk-add button disabled.
            if (!LookupsHelper.HasLicense) return;

            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, true));
            var addLookupButton = popupMenuButtonsProvider.GetAddObjectButton(barManager, dbTreeNode);
            // The null check keeps the group call below from running when no add button exists.
            // Without it, the separator would land on the open-in-web item instead.
            if (addLookupButton != null)
            {
                PopupMenus.InsertButtonIfNotNull(popupMenu, addLookupButton);
                PopupMenus.StartGroupBeforeLastItem(popupMenu);
            }

            // For the folder, expand and collapse are added without checking for child nodes.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
        }

        private void ConfigureLookupNodeButtons(DBTreeNode dbTreeNode)
        {
            // These reads use the controller directly, so this method expects treePopupController
            // to be set.
            PopupMenu popupMenu = treePopupController.TreePopupMenu;
            BarManager barManager = treePopupController.TreeBarManager;

            // Only nodes whose own type is Lookup pass, so the lookups folder handled above gets
            // none of these per-lookup items.
            if (dbTreeNode == null ||
                dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.ObjectsFolder ||
                dbTreeNode.ObjectType != SharedObjectTypeEnum.ObjectType.Lookup ||
                popupMenu == null) return;

            if (!LookupsHelper.HasLicense) return;

            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, true));
            // Same guard as in the folder method: the separator is placed only when an add button
            // was actually inserted.
            var addLookupButton = popupMenuButtonsProvider.GetAddObjectButton(barManager, dbTreeNode);
            if (addLookupButton != null)
            {
                PopupMenus.InsertButtonIfNotNull(popupMenu, addLookupButton);
                PopupMenus.StartGroupBeforeLastItem(popupMenu);
            }

            // Preview forms its own group, followed by the value-editing and import actions.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetPreviewLookupButton(barManager, dbTreeNode));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);

            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetEditLookupValuesButton(barManager, dbTreeNode));
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetImportLookupValuesButton(barManager, dbTreeNode));

            // A new glossary term can be linked from a lookup, and the group break after it
            // separates the link actions from the value actions.
            var addNewLinkedGlossaryTerm = popupMenuButtonsProvider.GetAddNewLinkedGlossaryTerm(barManager, dbTreeNode);
            PopupMenus.InsertButtonIfNotNull(popupMenu, addNewLinkedGlossaryTerm);
            PopupMenus.StartGroupBeforeLastItem(popupMenu);


            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetEditLinksButton(barManager, dbTreeNode));
            var rename = popupMenuButtonsProvider.GetRenameButton(barManager, dbTreeNode, treePopupController.MenuTreeList);
            PopupMenus.InsertButtonIfNotNull(popupMenu, rename);

            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            // Unlink and remove follow rename inside the group started just above.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, dbTreeNode));
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, dbTreeNode));

            // Runs last so that it sees the whole lookup menu, including the open-in-web item
            // added first.
            OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
        }
    }
}
