/*
 * Fills the tree's shared popup menu with glossary actions when a glossary, a term-type folder or
 * a term node is clicked. TreeListMouseDown passes the node to three configure methods in turn.
 * Each one reads the menu and bar manager from the injected TreePopupController, checks the node's
 * object type, and returns without touching the menu if the type does not match. Buttons come from
 * IPopupMenuButtonsProvider and are appended through PopupMenus.InsertButtonIfNotNull. A
 * StartGroupBeforeLastItem call comes right after the item that should open a new group, so the
 * order of calls sets both item order and separators.
 */
using DevExpress.XtraBars;
using System.Linq;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.Glossary;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Tools.UI;
using Brivitro.Shared.Enums;
using DevExpress.XtraTreeList.Nodes;

namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers
{
    public class GlossaryTreePopupController : ITreePopupController
    {
        private readonly TreePopupController treePopupController;
        private readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;
        public GlossaryTreePopupController(TreePopupController treePopupController, IPopupMenuButtonsProvider popupMenuButtonsProvider)
        {
            this.treePopupController = treePopupController;
            this.popupMenuButtonsProvider = popupMenuButtonsProvider;
        }

        /// <summary>
        /// Each check below needs a different ObjectType (Glossary, GlossaryTermType, Term), so a
        /// node passes at most one of them and only that method adds buttons.
        /// </summary>
        public void TreeListMouseDown(DBTreeNode dbTreeNode)
        {
            ConfigureGlossaryNodeButtons(dbTreeNode);
            ConfigureTermFolderNodeButtons(dbTreeNode);
            ConfigureTermNodeButtons(dbTreeNode);
        }

        private void ConfigureGlossaryNodeButtons(DBTreeNode dbTreeNode)
        {
            PopupMenu popupMenu = treePopupController?.TreePopupMenu;
            BarManager barManager = treePopupController?.TreeBarManager;

            // If treePopupController is null, the null-conditional reads leave popupMenu null, so
            // this guard also covers a missing controller. The later direct uses of
            // treePopupController.MenuTreeList are reached only with a controller present.
            if (dbTreeNode?.ObjectType != SharedObjectTypeEnum.ObjectType.Glossary || popupMenu == null) return;

            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, true));

            // Inside a linkable container the menu gets a jump-to-context item. AddItem appends it
            // directly, without the null filtering that InsertButtonIfNotNull applies.
            if (dbTreeNode.IsInLinkableContainer)
            {
                popupMenu.AddItem(popupMenuButtonsProvider.GetGoToObjectContextButton(barManager, dbTreeNode));
            }

            // Glossaries outside a linkable container also get the create actions: new glossary,
            // new term and bulk term add.
            if (!dbTreeNode.IsInLinkableContainer)
            {
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetAddGlossaryButton(barManager));
                PopupMenus.StartGroupBeforeLastItem(popupMenu);
                // A null term type is passed because a glossary node has no term-type folder to
                // take it from, unlike the folder and term methods below.
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetAddTermButton(barManager, dbTreeNode, null));
                PopupMenus.StartGroupBeforeLastItem(popupMenu);
                var bulkAddTermsButton = popupMenuButtonsProvider.GetBulkAddObjectsButton(barManager, dbTreeNode, SharedObjectTypeEnum.ObjectType.Term);

                // Without the Glossaries license the bulk-add button is still shown, but disabled,
                // with a hint telling the user why.
                if (!GlossariesHelper.HasLicense)
                {
                    bulkAddTermsButton.Enabled = false;
                    bulkAddTermsButton.Hint = "You do not have a license for Glossaries.";
                }

                PopupMenus.InsertButtonIfNotNull(popupMenu, bulkAddTermsButton);
            }

            // The generate, import, rename, refresh, unlink and remove actions are added whether
            // or not the glossary sits in a linkable container.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetGenerateDocumentationButton(barManager, dbTreeNode));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);

            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetImportDescriptionButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetRenameButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetRefreshItemButton(barManager, dbTreeNode));

            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, dbTreeNode));
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, dbTreeNode));
            // Expand all and collapse all are only offered when the glossary has child nodes,
            // since there is nothing to expand otherwise.
            if (dbTreeNode.Nodes.Any())
            {
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
                PopupMenus.StartGroupBeforeLastItem(popupMenu);
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            }

            // Runs last so that it sees the finished menu, including the open-in-web item inserted
            // at the top.
            OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
        }

        private void ConfigureTermFolderNodeButtons(DBTreeNode dbTreeNode)
        {
            PopupMenu popupMenu = treePopupController?.TreePopupMenu;
            BarManager barManager = treePopupController?.TreeBarManager;

            // Matches only a term type's folder, whose contained type is Term, so lookup folders
            // and other object folders are skipped.
            if (dbTreeNode?.ContainedObjectsObjectType != SharedObjectTypeEnum.ObjectType.Term ||
                dbTreeNode?.ObjectType != SharedObjectTypeEnum.ObjectType.GlossaryTermType ||
                popupMenu == null) return;

            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, true));

            // The folder's CustomInfo goes to the add-term button only when it holds an int. Any
            // other value becomes null through the as int? cast.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetAddTermButton(barManager, dbTreeNode, dbTreeNode.CustomInfo as int?));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetBulkAddObjectsButton(barManager, dbTreeNode, SharedObjectTypeEnum.ObjectType.Term));
            // Unlike the glossary and term menus, expand and collapse are added here without
            // checking for child nodes.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
        }

        private void ConfigureTermNodeButtons(DBTreeNode dbTreeNode)
        {
            PopupMenu popupMenu = treePopupController?.TreePopupMenu;
            BarManager barManager = treePopupController?.TreeBarManager;

            // A term node is matched on both its own type and its contained type being Term; a
            // node that fails either test gets no term actions.
            if (dbTreeNode?.ObjectType != SharedObjectTypeEnum.ObjectType.Term ||
                dbTreeNode?.ContainedObjectsObjectType != SharedObjectTypeEnum.ObjectType.Term ||
                popupMenu == null) return;

            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, true));
            // The term type for a new term is taken from the parent only when the parent is a
            // folder. For example, a term under a folder whose CustomInfo is 7 passes 7. A term
            // whose parent is not a folder, or has no parent, passes null.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetAddTermButton(barManager, dbTreeNode, dbTreeNode.ParentNode?.IsFolder == true ? dbTreeNode.ParentNode?.CustomInfo as int? : null));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetBulkAddObjectsButton(barManager, dbTreeNode, SharedObjectTypeEnum.ObjectType.Term));
            // Relationship editing and linked-term creation appear only in the term menu, not in
            // the glossary or folder menus.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetEditTermRelationship(barManager, dbTreeNode));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetAddNewLinkedGlossaryTerm(barManager, dbTreeNode));
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetEditLinksButton(barManager, dbTreeNode));
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetRenameButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, dbTreeNode));
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, dbTreeNode));
            // Same test as the glossary's Nodes.Any(): expand and collapse appear only when the
            // term has children.
            if (dbTreeNode.Nodes.Count > 0)
            {
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
                PopupMenus.StartGroupBeforeLastItem(popupMenu);
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            }
        }
    }
}
