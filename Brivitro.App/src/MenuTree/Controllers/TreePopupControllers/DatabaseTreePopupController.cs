/*
 * Adds context-menu buttons for database-type nodes of the metadata tree. The parent
 * TreePopupController passes the clicked node to TreeListMouseDown, and
 * ConfigureDatabaseNodeButtons returns at once for any other ObjectType. The first buttons depend
 * on whether the node sits in a linkable container. The rest depend on its container class: there
 * are separate lists for Database and Lookup, and none for other classes. Data profiling is
 * offered only while the data profiling manager service reports it as enabled.
 */
using System.Linq;
using DevExpress.XtraEditors;
using Brivitro.App.Classes;
using Brivitro.App.Data;
using Brivitro.App.Helpers;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Shared.Enums;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.UI;
using DevExpress.XtraTreeList.Nodes;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;
using DatabaseClass = Brivitro.Shared.Enums.SharedDatabaseClassEnum.DatabaseClass;

namespace Brivitro.App.MenuTree.Controllers.TreePopupControllers;

public class DatabaseTreePopupController
{
	private readonly TreePopupController treePopupController;
	private readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;
	/// <summary>
	/// Read on every menu build, so a change to the data profiling setting takes effect at the next
	/// right-click.
	/// </summary>
	private readonly IDataProfilingManagerService dataProfilingManagerService;

	public DatabaseTreePopupController(TreePopupController treePopupController, IPopupMenuButtonsProvider popupMenuButtonsProvider, IDataProfilingManagerService dataProfilingManagerService)
	{
		this.treePopupController = treePopupController;
		this.popupMenuButtonsProvider = popupMenuButtonsProvider;
		this.dataProfilingManagerService = dataProfilingManagerService;
	}

	public void TreeListMouseDown(DBTreeNode dbTreeNode)
	{
		ConfigureDatabaseNodeButtons(dbTreeNode);
	}
	
	private void ConfigureDatabaseNodeButtons(DBTreeNode dbTreeNode)
	{
		var popupMenu = treePopupController?.TreePopupMenu;
		var barManager = treePopupController?.TreeBarManager;
		
		if (dbTreeNode == null || dbTreeNode.ObjectType != ObjectType.Database ||
			popupMenu == null)
			return;
		popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetOpenInWebButton(barManager, dbTreeNode, true));
		// A node in a linkable container gets only a go-to-context entry here. Otherwise the
		// add-source and add-object buttons are offered, each opening its own group.
		if (dbTreeNode.IsInLinkableContainer)
		{
			popupMenu.AddItem(popupMenuButtonsProvider.GetGoToObjectContextButton(barManager, dbTreeNode));
		}
		else
		{
			popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetAddSourceButton(barManager));
			popupMenu.StartGroupBeforeLastItem();
			popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetAddObjectButton(barManager, dbTreeNode));
			popupMenu.StartGroupBeforeLastItem();
		}
		// Container classes other than Database and Lookup get nothing beyond the buttons above.
		switch (dbTreeNode.ContainerClass)
		{
			case DatabaseClass.Database:
			{
				if (!dataProfilingManagerService.DataProfilingIsDisabled)
				{
					popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDataProfilingButton(barManager, dbTreeNode));
					popupMenu.StartGroupBeforeLastItem();
				}

				// The positions returned by InsertButtonIfNotNull are kept so that one separator
				// can be placed later; the code treats -1 as meaning nothing was inserted.
				var importLastVersionButtonPosition = popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetImportChangesButton(
					barManager, dbTreeNode, false));
				var copyConnectionStringButtonPosition
					= popupMenu.InsertButtonIfNotNull(
						popupMenuButtonsProvider.GetCopyConnectionStringButton(barManager, dbTreeNode));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCreateCommandLineButton(barManager, dbTreeNode));
				// The separator goes before import changes when that button was inserted,
				// otherwise before copy connection string. For example, positions -1 and 4 put it
				// before item 4, and -1 and -1 add no separator.
				if (importLastVersionButtonPosition == -1)
				{
					if(copyConnectionStringButtonPosition>-1)
						popupMenu.StartGroupBefore(copyConnectionStringButtonPosition);
				}
				else
				{
					popupMenu.StartGroupBefore(importLastVersionButtonPosition);
				}
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGenerateDocumentationButton(barManager, dbTreeNode));
				popupMenu.StartGroupBeforeLastItem();
				// Only the Database class offers importing and copying descriptions; the Lookup
				// list below leaves them out.
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetImportDescriptionButton(barManager, dbTreeNode, treePopupController.MenuTreeList));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCopyDescriptionsButton(barManager, dbTreeNode));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDisplaySchemaButton(barManager, dbTreeNode));
					popupMenu.StartGroupBeforeLastItem();
					popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRenameButton(barManager,
						dbTreeNode,
						    treePopupController.MenuTreeList));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRefreshItemButton(barManager, dbTreeNode));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, dbTreeNode));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, dbTreeNode));
				// Any() here behaves the same as the Count > 0 check in the area and domain menus.
				if (dbTreeNode.Nodes.Any())
				{
					popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode,
						treePopupController.MenuTreeList));
					popupMenu.StartGroupBeforeLastItem();
					popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode,
						treePopupController.MenuTreeList));
				}
			}

				break;
			case DatabaseClass.Lookup:
			{
				// Lookup containers get no data profiling. Their separator after import changes is
				// placed with StartGroupBeforeLastItem rather than with a saved position.
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetImportChangesButton(
					barManager, dbTreeNode, false));
				popupMenu.StartGroupBeforeLastItem();
				popupMenu.InsertButtonIfNotNull(
					popupMenuButtonsProvider.GetCopyConnectionStringButton(barManager, dbTreeNode));

				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCreateCommandLineButton(barManager, dbTreeNode));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGenerateDocumentationButton(barManager, dbTreeNode));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDisplaySchemaButton(barManager, dbTreeNode));
				popupMenu.StartGroupBeforeLastItem();
									popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRenameButton(barManager,
					dbTreeNode,
						    treePopupController.MenuTreeList));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRefreshItemButton(barManager, dbTreeNode));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, dbTreeNode));
				popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, dbTreeNode));
				if (dbTreeNode.Nodes.Any())
				{
					popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetExpandAllButton(barManager, dbTreeNode,
						treePopupController.MenuTreeList));
					popupMenu.StartGroupBeforeLastItem();
					popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCollapseAllButton(barManager, dbTreeNode,
						treePopupController.MenuTreeList));
				}
			}

				break;
		}
		// Runs for every database node, including container classes the switch does not handle.
		popupMenu.BeginGroupAfterOpenInPortal();
	}
}
