/*
 * Builds the popup menu for the Repository node: open in web, change repository, recent
 * repositories, create new repository, add source, generate documentation, and expand and collapse
 * all. Three of these items are created once by InitializeButtons and reused on every click, so it
 * has to run before TreeListMouseDown reaches a Repository node. The recent repositories submenu
 * is rebuilt on each click from the recent projects list. Clicking change, create or a recent
 * entry hands off to the main form's login or project-opening methods.
 */
using System.Linq;
using Brivitro.App.Configuration;
using static Brivitro.App.Forms.BrivitroDesktop;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;

namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers
{
    public class RepositoryTreePopupController : ITreePopupController
    {
        private readonly TreePopupController treePopupController;
        private readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;

        /// <summary>
        /// Created once in InitializeButtons against the tree's bar manager and reused for every
        /// menu; the submenu's links are replaced on each click.
        /// </summary>
        private BarSubItem connectToExistingBarButtonItem;
        private BarButtonItem connectToBarButtonItem;
        private BarButtonItem createNewRepositoryBarButtonItem;

        public RepositoryTreePopupController(TreePopupController treePopupController, IPopupMenuButtonsProvider popupMenuButtonsProvider)
        {
            this.treePopupController = treePopupController;
            this.popupMenuButtonsProvider = popupMenuButtonsProvider;
        }

        /// <summary>
        /// Both click handlers are wired here once, to items that live as long as the controller.
        /// </summary>
        public void InitializeButtons()
        {
            this.connectToExistingBarButtonItem = new BarSubItem(treePopupController.TreeBarManager, "Recent repositories")
                { ImageOptions = { Image = Brivitro.Resources.Resources.server_repository_connect_16 } };

            this.connectToBarButtonItem =
                new BarButtonItem(treePopupController.TreeBarManager, "Change repository...")
                    { ImageOptions = { Image = Brivitro.Resources.Resources.server_repository_connect_16 } };
            connectToBarButtonItem.ItemClick += ConnectToBarButtonItem_ItemClick;

            this.createNewRepositoryBarButtonItem =
                new BarButtonItem(treePopupController.TreeBarManager, "Create new repository")
                    { ImageOptions = { Image = Brivitro.Resources.Resources.server_repository_add_16 } };
            createNewRepositoryBarButtonItem.ItemClick += CreateNewRepositoryBarButtonItem_ItemClick;
        }

        public void TreeListMouseDown(DBTreeNode dbTreeNode)
        {
            ConfigureRepositoryNodeButtons(dbTreeNode);
        }

        private void ConfigureRepositoryNodeButtons(DBTreeNode dbTreeNode)
        {
            PopupMenu treePopupMenu = treePopupController?.TreePopupMenu;
            BarManager treeBarManager = treePopupController?.TreeBarManager;

            // Only Repository nodes get this menu, and a missing menu also exits.
            if (dbTreeNode?.ObjectType != SharedObjectTypeEnum.ObjectType.Repository
                || treePopupMenu == null)
            {
                return;
            }

            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupController.TreePopupMenu, popupMenuButtonsProvider.GetOpenInWebButton(treeBarManager, dbTreeNode, true));
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupController.TreePopupMenu, connectToBarButtonItem);
            Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);

            // Repopulated before the check below so that the count reflects the current recent
            // projects list.
            SetRecentDropDownMenu(treePopupController.TreePopupMenu, connectToExistingBarButtonItem);

            // With no recent projects, the submenu is left out rather than shown empty.
            if (connectToExistingBarButtonItem.ItemLinks.Count > 0)
            {
                Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupController.TreePopupMenu, connectToExistingBarButtonItem);
            }

            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, createNewRepositoryBarButtonItem);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetAddSourceForRepositoryButton(treeBarManager));

            Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);

            Tools.UI.PopupMenus.InsertButtonIfNotNull(treePopupMenu, popupMenuButtonsProvider.GetGenerateDocumentationButton(treeBarManager, dbTreeNode));

            Tools.UI.PopupMenus.InsertButtonIfNotNull(
                treePopupMenu,
                popupMenuButtonsProvider.GetExpandAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
            Tools.UI.PopupMenus.StartGroupBeforeLastItem(treePopupMenu);
            Tools.UI.PopupMenus.InsertButtonIfNotNull(
                treePopupMenu,
                popupMenuButtonsProvider.GetCollapseAllButton(treeBarManager, dbTreeNode, treePopupController.MenuTreeList));
        }

        /// <summary>
        /// Clears the submenu and fills it from the recent projects list, which is requested with
        /// the program's major version and the current skin's selection fore color. File repository
        /// entries get a file icon, are disabled and carry a tooltip saying they are no longer
        /// supported. Server entries are enabled.
        /// </summary>
        private static void SetRecentDropDownMenu(PopupMenu treePopupMenu, BarSubItem connectToExistingBarButtonItem)
        {
            var recentProjects =
                Shared.RecentProjectsLibrary.RecentProjectsHelper.GetList(
                    ProgramVersion.Major,
                    SkinsManager.CurrentSkin.ListSelectionForeColor);

            connectToExistingBarButtonItem.ClearLinks();
            // Take(5) caps the submenu at five entries. ToArray runs the lambda immediately, so
            // each button is created and its handler attached during this call.
            connectToExistingBarButtonItem.AddItems(recentProjects.Take(5).Select(
                x =>
                {
                    var recentProjectButton = new BarButtonItem(treePopupMenu.Manager, x.DisplayNameShort, 0)
                    {
                        Tag = x,
                        Glyph = x.Type == Shared.RecentProjectsLibrary.RepositoryType.File ? Brivitro.Resources.Resources.file_repository_16 : Brivitro.Resources.Resources.server_repository_16,
                        Enabled = x.Type != Shared.RecentProjectsLibrary.RepositoryType.File
                    };

                    if (x.Type == Shared.RecentProjectsLibrary.RepositoryType.File)
                    {
                        recentProjectButton.SuperTip = new SuperToolTip();
                        recentProjectButton.SuperTip.Items.Add("Brivitro no longer supports file repositories.");
                    }

                    // The handler captures the recent project entry and opens it through the main
                    // form; the button's Tag holds the same entry.
                    recentProjectButton.ItemClick += async (s, e) => await MainForm.RunRecentProjectAsync(x);
                    return recentProjectButton;
                }).ToArray()
            );
        }

        /// <summary>
        /// Opens the login form on the page for creating a server repository.
        /// </summary>
        private async void CreateNewRepositoryBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await MainForm.ShowLoginFormAsync(LoginFormPageEnum.LoginFormPage.CreateNewServerRepository);
        }

        /// <summary>
        /// Opens the login form on the page for connecting to a server repository.
        /// </summary>
        private async void ConnectToBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await MainForm.ShowLoginFormAsync(LoginFormPageEnum.LoginFormPage.ConnectToServerRepository);
        }
        
    }
}
