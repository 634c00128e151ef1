/*
 * Adds context-menu buttons for area and domain nodes of the metadata tree. The parent
 * TreePopupController calls TreeListMouseDown with the clicked node after clearing the menu. Both
 * configure methods run, but each returns at once unless the node's ObjectType matches, so at most
 * one of them inserts buttons. Buttons come from the shared button provider and go into the
 * parent's popup menu with its bar manager. Some buttons stay in the menu but are disabled with a
 * hint, so the user can see why an action is unavailable.
 */
using DevExpress.XtraEditors;
using Brivitro.App.Classes;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree.Controls;
using Brivitro.Shared.Enums;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Forms.Domains;
using Brivitro.App.Tools.UI;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.LicenseShared.Licenses.Enums;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using DatabaseClass = Brivitro.Shared.Enums.SharedDatabaseClassEnum.DatabaseClass;

namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers;

public class AreaAndDomainTreePopupController : ITreePopupController
{
	private readonly TreePopupController treePopupController;
	private readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;

	public AreaAndDomainTreePopupController(TreePopupController treePopupController, IPopupMenuButtonsProvider popupMenuButtonsProvider)
	{
		this.treePopupController = treePopupController;
		this.popupMenuButtonsProvider = popupMenuButtonsProvider;
	}

	public void TreeListMouseDown(DBTreeNode dbTreeNode)
	{
		ConfigureAreaNodeButtons(dbTreeNode);
		ConfigureDomainNodeButtons(dbTreeNode);
	}
	
	/// <summary>
	/// The node must be an AreaDBTreeNode as well as of Area type, because the child-area check
	/// below is called on that type.
	/// </summary>
	private void ConfigureAreaNodeButtons(DBTreeNode dbTreeNode)
	{
		var popupMenu = treePopupController?.TreePopupMenu;
		var barManager = treePopupController.TreeBarManager;

		if (dbTreeNode == null || dbTreeNode.ObjectType != ObjectType.Area || dbTreeNode is not AreaDBTreeNode areaNode
			|| popupMenu == null)
			return;
		
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, true));
		// The add-area button is inserted even when no further child level is allowed; it is only
		// disabled. Because Enabled and Hint are set directly on it, the provider has to return a
		// button here rather than null.
		var addAreaButton = popupMenuButtonsProvider.GetAddAreaButton(barManager, dbTreeNode);
		if (!areaNode.CanHaveChildArea())
		{
			addAreaButton.Enabled = false;
			addAreaButton.Hint = "Areas can only have 3 levels.";
		}
		popupMenu.InsertButtonIfNotNull(addAreaButton);
		// StartGroupBeforeLastItem follows the insert whose item should open a new group, so
		// moving an insert also moves its separator.
		popupMenu.StartGroupBeforeLastItem();
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDuplicateObjectButton(barManager, dbTreeNode));
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGenerateDocumentationButton(barManager, dbTreeNode));
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetEditLinksButton(barManager, dbTreeNode));
		popupMenu.StartGroupBeforeLastItem();
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRenameButton(barManager, dbTreeNode,
			treePopupController.MenuTreeList));
		popupMenu.StartGroupBeforeLastItem();
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRefreshItemButton(barManager, dbTreeNode));
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, dbTreeNode));
		// Expand-all and collapse-all are offered only for nodes that have children.
		if (dbTreeNode.Nodes.Count > 0)
		{
			popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode,
				treePopupController.MenuTreeList));
			popupMenu.StartGroupBeforeLastItem();
			popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode,
				treePopupController.MenuTreeList));
		}
		// Runs last, once every button is in place.
		popupMenu.BeginGroupAfterOpenInPortal();
	}

	private void ConfigureDomainNodeButtons(DBTreeNode dbTreeNode)
	{
		var popupMenu = treePopupController?.TreePopupMenu;
		var barManager = treePopupController.TreeBarManager;

		// Unlike the area path, any node with Domain type qualifies, whatever its node class.
		if (dbTreeNode == null || dbTreeNode.ObjectType != ObjectType.Domain ||
			popupMenu == null)
			return;

		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, true));

		// The add-domain button is built from the node's container class, not from the node
		// itself.
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetAddDomainButton(barManager, dbTreeNode.ContainerClass));
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDuplicateObjectButton(barManager, dbTreeNode));
		var documentationButton = popupMenuButtonsProvider.GetGenerateDocumentationButton(barManager, dbTreeNode);
		var addAreaButton = popupMenuButtonsProvider.GetAddAreaButton(barManager, dbTreeNode);
		var editLinksButton = popupMenuButtonsProvider.GetEditLinksButton(barManager, dbTreeNode);
		// discourage usage without license
		if (!DomainsHelper.HasLicense && dbTreeNode.ContainerClass == DatabaseClass.BusinessDomain)
		{
			// Both conditions must hold. Without the domain licence, a domain under a
			// BusinessDomain container gets these three buttons disabled, while a domain under any
			// other container class keeps them enabled.
			documentationButton.Enabled = false;
			documentationButton.Hint = "You do not have a license for business domains.";
			addAreaButton.Enabled = false;
			addAreaButton.Hint = "You do not have a license for business domains.";
			editLinksButton.Enabled = false;
			editLinksButton.Hint = "You do not have a license for business domains.";
		}

		// The buttons are inserted only after the licence check, so they enter the menu already in
		// their final enabled state.
		popupMenu.InsertButtonIfNotNull(documentationButton);
		popupMenu.InsertButtonIfNotNull(addAreaButton);
		popupMenu.StartGroupBeforeLastItem();
		popupMenu.InsertButtonIfNotNull(editLinksButton);
		popupMenu.StartGroupBeforeLastItem();
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRenameButton(barManager, dbTreeNode,
			treePopupController.MenuTreeList));
		popupMenu.StartGroupBeforeLastItem();
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRefreshItemButton(barManager, dbTreeNode));
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, dbTreeNode));
		if (dbTreeNode.Nodes.Count > 0)
		{
			popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode,
				treePopupController.MenuTreeList));
			popupMenu.StartGroupBeforeLastItem();
			popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode,
				treePopupController.MenuTreeList));
		}
		popupMenu.BeginGroupAfterOpenInPortal();
	}
}
