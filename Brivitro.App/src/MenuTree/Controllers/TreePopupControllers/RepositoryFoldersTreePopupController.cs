/*
 * Builds the context menu for the Domains, Glossaries and Data sources folder nodes by running
 * three passes on each mouse down. The passes share the controller's TreePopupMenu, TreeBarManager
 * and MenuTreeList. Each pass adds Open in web first, then its add button unless one of the skip
 * rules applies, then Expand all and Collapse all when the folder has child nodes. Separators are
 * placed by calling StartGroupBeforeLastItem right after the item that should open a group, so the
 * call order matters.
 */
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Tools.Search;
using Brivitro.App.Tools.UI;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;

namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers
{
    /// <summary>
    /// Fills the popup menu for the Domains, Glossaries and Data sources folders; each pass returns
    /// unless the node has its own folder type.
    /// </summary>
    public class RepositoryFoldersTreePopupController : ITreePopupController
    {
        /// <summary>
        /// Owner of the shared menu, bar manager and tree list; when it is null every pass returns
        /// at its guard because the menu reads as null.
        /// </summary>
        private readonly TreePopupController treePopupController;
        /// <summary>
        /// Supplies every button the three passes add to the menu.
        /// </summary>
        private readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;

        public RepositoryFoldersTreePopupController(TreePopupController treePopupController, IPopupMenuButtonsProvider popupMenuButtonsProvider)
        {
            this.treePopupController = treePopupController;
            this.popupMenuButtonsProvider = popupMenuButtonsProvider;
        }

        /// <summary>
        /// The call order does not change the result: the three guards test different folder types,
        /// so at most one pass adds anything for a given node.
        /// </summary>
        public void TreeListMouseDown(DBTreeNode dbTreeNode)
        {
            ConfigureDomainsFolderNodeButtons(dbTreeNode);
            ConfigureGlossariesFolderNodeButtons(dbTreeNode);
            ConfigureDataSourcesFolderNodeButtons(dbTreeNode);
        }

        /// <summary>
        /// Add domain is always offered here; expand and collapse only when the folder has child
        /// nodes.
        /// </summary>
        private void ConfigureDomainsFolderNodeButtons(DBTreeNode dbTreeNode)
        {
            var treePopupMenu = treePopupController?.TreePopupMenu;
            var treeBarManager = treePopupController?.TreeBarManager;

            // A null node makes dbTreeNode?.ObjectType null, which is unequal to FolderDomains, so
            // the guard also covers the missing-node case without a separate null test.
            if (treePopupMenu == null 
                || dbTreeNode?.ObjectType != SharedObjectTypeEnum.ObjectType.FolderDomains)
            {
                return;
            }
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetOpenInWebButton(treeBarManager, dbTreeNode, true));
            // Unlike the other add buttons, Add domain is built from the node's ContainerClass
            // rather than from the bar manager alone.
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetAddDomainButton(treeBarManager, dbTreeNode.ContainerClass));

            // Starts a group at the last item, which is Add domain when it was provided, else Open
            // in web.
            Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);

            // A folder with zero child nodes gets no Expand all or Collapse all, so its menu ends
            // with the group started just above.
            if (dbTreeNode.Nodes.Count > 0)
            {

                Tools.UI.PopupMenus.InsertButtonIfNotNull(
                    treePopupMenu,
                    popupMenuButtonsProvider.GetExpandAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
                // Puts a separator between Expand all and Collapse all.
                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
                Tools.UI.PopupMenus.InsertButtonIfNotNull(
                    treePopupMenu,
                    popupMenuButtonsProvider.GetCollapseAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
            }
        }

        /// <summary>
        /// Same shape as the domains pass, except that Add glossary and its separator depend on
        /// IsInLinkableContainer.
        /// </summary>
        private void ConfigureGlossariesFolderNodeButtons(DBTreeNode dbTreeNode)
        {
            var treePopupMenu = treePopupController?.TreePopupMenu;
            var treeBarManager = treePopupController?.TreeBarManager;

            if (treePopupMenu == null 
                || dbTreeNode?.ObjectType != SharedObjectTypeEnum.ObjectType.FolderGlossaries)
            {
                return;
            }
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetOpenInWebButton(treeBarManager, dbTreeNode, true));

            // Nodes inside a linkable container get no Add glossary button and so no separator
            // after it.
            if (!dbTreeNode.IsInLinkableContainer)
            {
                Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetAddGlossaryButton(treeBarManager));

                // Opens the group at Add glossary when that button was not null; otherwise the
                // group falls on Open in web.
                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
            }

            if (dbTreeNode.Nodes.Count > 0)
            {
                Tools.UI.PopupMenus.InsertButtonIfNotNull(
                    treePopupMenu,
                    popupMenuButtonsProvider.GetExpandAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
                Tools.UI.PopupMenus.InsertButtonIfNotNull(
                    treePopupMenu,
                    popupMenuButtonsProvider.GetCollapseAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
            }
        }

        /// <summary>
        /// Mirrors the glossaries pass for FolderSources, with Add source in place of Add glossary.
        /// </summary>
        private void ConfigureDataSourcesFolderNodeButtons(DBTreeNode dbTreeNode)
        {
            var treePopupMenu = treePopupController?.TreePopupMenu;
            var treeBarManager = treePopupController?.TreeBarManager;

            if (treePopupMenu == null 
                || dbTreeNode?.ObjectType != SharedObjectTypeEnum.ObjectType.FolderSources)
            {
                return;
            }
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetOpenInWebButton(treeBarManager, dbTreeNode, true));

            // As for glossaries, nodes in a linkable container get no Add source button.
            if (!dbTreeNode.IsInLinkableContainer)
            {
                Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetAddSourceButton(treeBarManager));

                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
            }

            // Inside a linkable container no group was started after Open in web, so Expand all
            // follows it with no separator.
            if (dbTreeNode.Nodes.Count > 0)
            {
                Tools.UI.PopupMenus.InsertButtonIfNotNull(
                    treePopupMenu,
                    popupMenuButtonsProvider.GetExpandAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
                // Opens a new group at Expand all, the last item at this point, so Collapse all is
                // not set apart from it.
                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
                Tools.UI.PopupMenus.InsertButtonIfNotNull(
                    treePopupMenu,
                    popupMenuButtonsProvider.GetCollapseAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
            }
        }
    }
}
