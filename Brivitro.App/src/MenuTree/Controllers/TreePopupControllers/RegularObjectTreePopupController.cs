/*
 * Fills the shared tree popup menu when a node is clicked, for regular database objects and for
 * DatabaseFile or FolderForDatabase nodes whose contained objects are regular. TreeListMouseDown
 * runs both builders in turn, and each one checks its own guards and returns early. A builder that
 * passes its guards appends buttons from the buttons provider to the menu owned by the
 * TreePopupController, skipping any the provider returns as null. Group separators are set while
 * buttons are inserted and again afterwards by locating items in the menu's ItemLinks, so the
 * final grouping depends on the insertion order.
 */
using System.Linq;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.Glossary;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Tools.UI;
using Brivitro.Shared.Enums;
using DevExpress.Mvvm.Native;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;

namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers
{
    public class RegularObjectTreePopupController : ITreePopupController
    {
        #region Initialize buttons

        /// <summary>
        /// Supplies the popup menu, bar manager and tree list that every button is built against;
        /// the menu is shared, so this class only appends to it.
        /// </summary>
        private TreePopupController treePopupController;
        private IPopupMenuButtonsProvider popupMenuButtonsProvider;
        /// <summary>
        /// Consulted for DataProfilingIsDisabled, which hides the profiling button in both builders
        /// when set.
        /// </summary>
        private IDataProfilingManagerService dataProfilingManagerService;

        public RegularObjectTreePopupController(TreePopupController treePopupController, IPopupMenuButtonsProvider popupMenuButtonsProvider, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.treePopupController = treePopupController;
            this.popupMenuButtonsProvider = popupMenuButtonsProvider;
            this.dataProfilingManagerService = dataProfilingManagerService;
        }
        #endregion

        /// <summary>
        /// Both passes run for every node, but their guards are exclusive: a DatabaseFile or object
        /// folder node can only pass the folder branch and any other node only the object branch.
        /// </summary>
        public void TreeListMouseDown(DBTreeNode dbTreeNode)
        {
            ConfigureRegularObjectNodeButtons(dbTreeNode);
            ConfigureRegularObjectFolderNodeButtons(dbTreeNode);
        }

        /// <summary>
        /// Builds the object-node menu in a fixed order: open in web, import changes, add, bulk
        /// add, design, profile, glossary term and edit links, then rename, unlink and remove.
        /// Grouping is adjusted at the end.
        /// </summary>
        private void ConfigureRegularObjectNodeButtons(DBTreeNode dbTreeNode)
        {
            PopupMenu treePopupMenu = treePopupController.TreePopupMenu;
            BarManager treeBarManager = treePopupController.TreeBarManager;
            // Both lookups yield null for a null node, and the guard below tests the node for null
            // first, so supportForNode is read only once the node exists.
            var supportForNode = dbTreeNode != null ? ObjectTypeHelper.GetSupport((SharedObjectTypeEnum.ObjectType)dbTreeNode.ObjectType) : null;
            var textPresenterForNode = dbTreeNode != null ? ObjectTypeHelper.GetUISupport((SharedObjectTypeEnum.ObjectType)dbTreeNode.ObjectType) : null;

            // Exits when there is no node, for DatabaseFile nodes, for types whose support does
            // not mark them as regular, and when the node's database type is not licensed.
            if (dbTreeNode == null
                || dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.DatabaseFile
                || (supportForNode.IsRegularObject != true)
                || (TreePopupController.HasDatabaseTypeLicense(dbTreeNode) == false))
            {
                return;
            }
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetOpenInWebButton(treeBarManager, dbTreeNode, true));

            // Import changes is offered only for tables in an brivitro_postgres container whose
            // source is External.
            if ((SharedDatabaseTypeEnum.DatabaseType?)dbTreeNode.ContainerDatabaseType == SharedDatabaseTypeEnum.DatabaseType.brivitro_postgres && (SharedObjectTypeEnum.ObjectType?)dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.Table)
            {
                if ((UserTypeEnum.UserType?)dbTreeNode.Source == UserTypeEnum.UserType.External)
                {
                    Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetImportChangesButton(treeBarManager, dbTreeNode, true));
                }
            }

            BarItem addButton = popupMenuButtonsProvider.GetAddObjectButton(treeBarManager, dbTreeNode);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, addButton);

            var bulkAddButton = popupMenuButtonsProvider.GetBulkAddObjectsButton(treeBarManager, dbTreeNode);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, bulkAddButton);
            // Marks where the add-related buttons end: bulk add if the provider gave one, else
            // add. If both are null, nothing is grouped for them. With add, bulk add and design
            // all present, the final step starts a group at design.
            var lastButtonRegardingParent = bulkAddButton ?? addButton;

            BarItem designButton = popupMenuButtonsProvider.GetDesignRegularObjectButton(treeBarManager, dbTreeNode);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, designButton);


            // Profiling is offered only when the node can be profiled, its table has no
            // multiple-level columns according to the unit of work, and profiling is not switched
            // off in the service.
            if (DataProfilingUtils.NodeCanBeProfiled(dbTreeNode) && !StaticData.UnitOfWork.Table.HasMultipleLevelColumns(dbTreeNode.Id) && !dataProfilingManagerService.DataProfilingIsDisabled)
            {
                var profileButton = popupMenuButtonsProvider.GetProfileTableButton(treeBarManager, dbTreeNode);
                Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, profileButton);
            }

            var button = popupMenuButtonsProvider.GetAddNewLinkedGlossaryTerm(treeBarManager, dbTreeNode);
            var editLinksButton = popupMenuButtonsProvider.GetEditLinksButton(treeBarManager, dbTreeNode);

            // Without a glossary license, the edit links button is still inserted but disabled,
            // with a hint explaining why.
            if (!GlossariesHelper.HasLicense)
            {
                editLinksButton.Enabled = false;
                editLinksButton.Hint = "You do not have a license for Glossaries.";
            }
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, button);
            // Called right after the glossary term insert so that the group start lands on the
            // menu's last item at that moment.
            Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);

            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, editLinksButton);

            var renameButton = popupMenuButtonsProvider.GetRenameButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, renameButton);

            // Lets rename, unlink and remove share one separator, placed before the first of them
            // that is present. For example, with rename null and both unlink and remove present,
            // the separator goes before unlink and remove gets none.
            bool separatorForRenameUnlinkRemoveButtonsAdded = false;
            if (renameButton != null)
            {
                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
                separatorForRenameUnlinkRemoveButtonsAdded = true;
            }

            var unlinkObjectButton = popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(treeBarManager, dbTreeNode);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, unlinkObjectButton);

            if (!separatorForRenameUnlinkRemoveButtonsAdded && unlinkObjectButton != null)
            {
                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
                separatorForRenameUnlinkRemoveButtonsAdded = true;
            }

            var removeFromRepositoryButton = popupMenuButtonsProvider.GetRemoveFromRepositoryButton(treeBarManager, dbTreeNode);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, removeFromRepositoryButton);

            if (!separatorForRenameUnlinkRemoveButtonsAdded && removeFromRepositoryButton != null)
            {
                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
                separatorForRenameUnlinkRemoveButtonsAdded = true;
            }

            // These adjustments run after all inserts because they locate items by position in the
            // finished menu.
            OpenInPortalButtons.BeginGroupAfterOpenInPortal(treePopupMenu);
            BeginGroupAfterImportChanges(treePopupMenu);

            // IndexOf matches on each link's Item. The group start is applied only when another
            // link follows the marker, so a marker that ends the menu gets no separator.
            if (lastButtonRegardingParent != null)
            {
                var itemLinks = treePopupMenu.ItemLinks;
                var indexOfLastButtonRegardingParent = itemLinks.IndexOf(x=>x.Item == lastButtonRegardingParent);

                if (itemLinks.Count > indexOfLastButtonRegardingParent + 1)
                {
                    itemLinks[indexOfLastButtonRegardingParent + 1].BeginGroup = true;
                }
            }
        }

        /// <summary>
        /// Starts a group on the item right after the Import changes link. Menus with fewer than
        /// two links are left alone. The link is found by its caption text, so the caption must
        /// read exactly "Import changes" to match.
        /// </summary>
        private void BeginGroupAfterImportChanges(PopupMenu popupMenu)
        {
            if (popupMenu.ItemLinks.Count < 2)
            {
                return;
            }
            var importChangesButton = popupMenu.ItemLinks.FirstOrDefault(x => x.Caption == "Import changes");
            if (importChangesButton == null)
            {
                return;
            }
            int indexImportChangesButton = popupMenu.ItemLinks.IndexOf(importChangesButton);
            popupMenu.ItemLinks[++indexImportChangesButton].BeginGroup = true;
        }

        /// <summary>
        /// Builds the menu for a DatabaseFile or object folder whose contained objects are regular
        /// objects; support is looked up by ContainedObjectsObjectType, not by the node's own type.
        /// </summary>
        private void ConfigureRegularObjectFolderNodeButtons(DBTreeNode dbTreeNode)
        {
            // The null-conditional access lets a missing controller fall through to the
            // treePopupMenu == null guard instead of throwing.
            PopupMenu treePopupMenu = treePopupController?.TreePopupMenu;
            BarManager treeBarManager = treePopupController?.TreeBarManager;

            // Exits unless the node is a DatabaseFile or FolderForDatabase, the support for its
            // contained object type marks them as regular, the database type is licensed and a
            // menu exists. The ?. on GetSupport turns a contained type with no support into an
            // exit.
            if (dbTreeNode?.ObjectType is not (SharedObjectTypeEnum.ObjectType.DatabaseFile or SharedObjectTypeEnum.ObjectType.FolderForDatabase)
                || ObjectTypeHelper.GetSupport(dbTreeNode.ContainedObjectsObjectType)?.IsRegularObject != true
                || TreePopupController.HasDatabaseTypeLicense(dbTreeNode) == false
                || treePopupMenu == null)
            {
                return;
            }
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetOpenInWebButton(treeBarManager, dbTreeNode, true));

            // Unlike the object branch, folders of tables in a brivitro_postgres container get
            // Import changes without any check of the node's Source.
            if ((SharedDatabaseTypeEnum.DatabaseType?)dbTreeNode.ContainerDatabaseType == SharedDatabaseTypeEnum.DatabaseType.brivitro_postgres && (SharedObjectTypeEnum.ObjectType?)dbTreeNode.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Table)
            {
                Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetImportChangesButton(treeBarManager, dbTreeNode, true));
            }

            BarItem addButton = popupMenuButtonsProvider.GetAddObjectButton(treeBarManager, dbTreeNode);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, addButton);

            // Comes after the add insert, so the group start falls on the add button or, if add
            // was null, on whatever item is last in the menu.
            Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
            var bulkAddButton = popupMenuButtonsProvider.GetBulkAddObjectsButton(treeBarManager, dbTreeNode);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, bulkAddButton);
            var lastButtonRegardingParent = bulkAddButton ?? addButton;

            // Folder profiling requires a profilable contained type, a Database ancestor of the
            // node, and profiling being enabled.
            if (DataProfilingUtils.ObjectCanBeProfiled(dbTreeNode.ContainedObjectsObjectType) && dbTreeNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Database) != null && !dataProfilingManagerService.DataProfilingIsDisabled)
            {
                var profileButton = popupMenuButtonsProvider.GetDataProfilingButton(treeBarManager, dbTreeNode);
                Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, profileButton);
                Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
            }

            Tools.UI.PopupMenus.InsertButtonIfNotNull(
                treePopupMenu,
                popupMenuButtonsProvider.GetExpandAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
            // Separates expand all and collapse all from each other.
            Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(
                treePopupMenu,
                popupMenuButtonsProvider.GetCollapseAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));

            // The same marker adjustment as in the object branch: the item after bulk add, or
            // after add when bulk add is null, starts a group.
            if (lastButtonRegardingParent != null)
            {
                var itemLinks = treePopupController.TreePopupMenu.ItemLinks;
                var indexOfLastButtonRegardingParent = itemLinks.IndexOf(x => x.Item == lastButtonRegardingParent);

                if (itemLinks.Count > indexOfLastButtonRegardingParent + 1)
                {
                    itemLinks[indexOfLastButtonRegardingParent + 1].BeginGroup = true;
                }
            }

            // Runs last so that Import changes is followed by a separator whatever grouping was
            // set before.
            BeginGroupAfterImportChanges(treePopupMenu);
        }
    }
}
