/*
 * Builds the popup menu for data source nodes and for folders that contain sources.
 * TreeListMouseDown forwards the clicked node to ConfigureLinkedSourceButtons, which adds
 * open-in-web, add and expand/collapse items. For a single source that is not a folder, it also
 * adds navigation, rename and removal items. Group separators depend on which optional buttons the
 * provider actually returned.
 */
using DevExpress.XtraBars;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Tools.UI;
using Brivitro.Shared.Enums;
using DevExpress.XtraTreeList.Nodes;

namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers
{
    public class LinkedSourceTreePopupController : ITreePopupController
    {
        private readonly TreePopupController treePopupController;
        private readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;

        public LinkedSourceTreePopupController(TreePopupController treePopupController, IPopupMenuButtonsProvider popupMenuButtonsProvider)
        {
            this.treePopupController = treePopupController;
            this.popupMenuButtonsProvider = popupMenuButtonsProvider;
        }

        public void TreeListMouseDown(DBTreeNode dBTreeListNode)
        {
            ConfigureLinkedSourceButtons(dBTreeListNode);
        }

        private void ConfigureLinkedSourceButtons(DBTreeNode dbTreeNode)
        {
            // A node matches when it is a Source itself or a folder whose contained type is
            // Source. Nodes of any other kind leave the menu unchanged.
            if (dbTreeNode.ObjectType != SharedObjectTypeEnum.ObjectType.Source &&
                dbTreeNode.ContainedObjectsObjectType != SharedObjectTypeEnum.ObjectType.Source)
                return;

            BarManager barManager = treePopupController.TreeBarManager;
            PopupMenu popupMenu = treePopupController.TreePopupMenu;
            var objectTypeUI = dbTreeNode != null ? ObjectTypeHelper.GetUISupport(dbTreeNode.ObjectType) : null;

            // Whether open-in-web is enabled comes from the UI support for the node's own object
            // type, not a fixed true as in the glossary and lookup menus.
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, objectTypeUI.IsOpenInWebSupported));
            PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetAddObjectButton(barManager, dbTreeNode));
            PopupMenus.StartGroupBeforeLastItem(popupMenu);
            // Expand and collapse are offered only when the node has children.
            if (dbTreeNode.Nodes.Count > 0)
            {
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
                PopupMenus.StartGroupBeforeLastItem(popupMenu);
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
            }

            // Folder nodes stop here. Only a single source node gets go-to-data-source, rename,
            // unlink and remove.
            if (!dbTreeNode.IsFolder)
            {
                var goToDataSource = popupMenuButtonsProvider.GetGoToDataSourceButton(barManager, dbTreeNode);
                PopupMenus.InsertButtonIfNotNull(popupMenu, goToDataSource);
                var rename = popupMenuButtonsProvider.GetRenameButton(barManager, dbTreeNode, treePopupController.MenuTreeList);
                PopupMenus.InsertButtonIfNotNull(popupMenu, rename);


                // Starts a group before the last item in the menu at this point, which is the
                // rename button when the provider returned one.
                PopupMenus.StartGroupBeforeLastItem(popupMenu);
                // The returned index is compared with -1 to tell whether an unlink button was
                // actually inserted.
                var linkedObjectIndex = PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, dbTreeNode));
                // If unlink was added, the group starts before it. Otherwise, the block below
                // starts it before the remove button instead. Either way, the destructive actions
                // are set apart from rename.
                if (linkedObjectIndex != -1)
                {
                    PopupMenus.StartGroupBeforeLastItem(popupMenu);
                }
                PopupMenus.InsertButtonIfNotNull(popupMenu, popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, dbTreeNode));
                if (linkedObjectIndex == -1)
                {
                    PopupMenus.StartGroupBeforeLastItem(popupMenu);
                }
            }
        }
    }
}
