/*
 * Builds and shows the right-click menu for the metadata tree. AddTreePopupMenu creates the bar
 * manager and popup menu once. Each later call to MetadataTreeListMouseDown clears the menu, works
 * out which tree node was clicked, and passes that node in turn to eight per-type controllers.
 * Those controllers read TreePopupMenu and TreeBarManager back from this object to insert their
 * buttons, and all of them share one PopupMenuButtonsProvider built in the constructor.
 * AddTreePopupMenu must run before the first mouse-down, because TreePopupMenu is null until then.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.App.Classes;
using Brivitro.App.Data;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree.Controllers.TreePopupControllers;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.UI;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Shared.Enums;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Tools;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Helpers;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.App.ObjectViewer;
using Brivitro.Model.Data.Repository;
using Brivitro.App.AIEngines.Services;
using Brivitro.App.Configuration;
using Brivitro.App.History;
using Brivitro.App.History.Services;
using DatabaseClass = Brivitro.Shared.Enums.SharedDatabaseClassEnum.DatabaseClass;

namespace Brivitro.App.MenuTree.Controllers;

public class TreePopupController
{
	public INavigationDataLayerController NavigationDataLayerController => navigationDataLayerController;

	private readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;

	public MenuTreeList MenuTreeList { get; }

	// tree controllers for each type of objects
	public DatabaseTreePopupController DatabaseTreePopupController { get; }
	public GlossaryTreePopupController GlossaryTreePopupController { get; }
	public RepositoryTreePopupController RepositoryTreePopupController { get; }
	public RepositoryFoldersTreePopupController RepositoryFoldersTreePopupController { get; }
	public RegularObjectTreePopupController RegularObjectTreePopupController { get; }
	public LookupTreePopupController LookupTreePopupController { get; }
	public AreaAndDomainTreePopupController AreaAndDomainTreePopupController { get; }
	public LinkedSourceTreePopupController LinkedSourceTreePopupController { get; }

	public PopupMenu TreePopupMenu { get; private set; }
	public BarManager TreeBarManager { get; private set; }
	
	private readonly INavigationDataLayerController navigationDataLayerController;
	private readonly IDataProfilingManagerService dataProfilingManagerService;
	
	/// <summary>
	/// Builds one button provider from the injected services and hands it, together with this
	/// controller, to every per-type controller. Only the database and regular-object controllers
	/// also receive the data profiling manager service.
	/// </summary>
	public TreePopupController(MenuTreeList menuTreeList, IObjectsAddingManager objectsAddingManager, IObjectsBulkAddingManager objectsBulkAddingManager, IObjectsDeletingManager objectsDeletingManager, ITermAddingManager termAddingManager, ILinkingManager linkingManager, IExceptionHandler exceptionHandler, INavigationController navigationController, INavigationDataLayerController navigationDataLayerController, IMenuProgressController menuProgressController, IObjectViewer objectViewer, IUnitOfWork unitOfWork, IGenerateAiDescriptionService generateAiDescriptionService, IPortalOpener openInWebOpenObject, IHistoryService historyService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
	{
		popupMenuButtonsProvider = new PopupMenuButtonsProvider(exceptionHandler, objectsAddingManager, objectsBulkAddingManager, termAddingManager, linkingManager, objectsDeletingManager, navigationController, navigationDataLayerController, menuProgressController, objectViewer, unitOfWork, generateAiDescriptionService, historyService, openInWebOpenObject, dataProfilingService);
		MenuTreeList = menuTreeList;
		this.navigationDataLayerController = navigationDataLayerController;
		this.dataProfilingManagerService = dataProfilingManagerService;
		DatabaseTreePopupController = new DatabaseTreePopupController(this, popupMenuButtonsProvider, this.dataProfilingManagerService);
		RepositoryTreePopupController = new RepositoryTreePopupController(this, popupMenuButtonsProvider);
		RepositoryFoldersTreePopupController = new RepositoryFoldersTreePopupController(this, popupMenuButtonsProvider);
		GlossaryTreePopupController = new GlossaryTreePopupController(this, popupMenuButtonsProvider);
		RegularObjectTreePopupController = new RegularObjectTreePopupController(this, popupMenuButtonsProvider, this.dataProfilingManagerService);
		LookupTreePopupController = new LookupTreePopupController(this, popupMenuButtonsProvider);
		AreaAndDomainTreePopupController = new AreaAndDomainTreePopupController(this, popupMenuButtonsProvider);
		LinkedSourceTreePopupController = new LinkedSourceTreePopupController(this, popupMenuButtonsProvider);
	}

	/// <summary>
	/// The tooltip controller is wired into the bar manager so that hints set on menu buttons, such
	/// as the reasons given for disabled ones, can be shown.
	/// </summary>
	public void AddTreePopupMenu(ToolTipController dbTreeToolTipController)
	{
		TreeBarManager = new BarManager
		{
			// required for tooltips to display
			ShowScreenTipsInMenus = true,
			ToolTipController = dbTreeToolTipController,
			Form = BrivitroDesktop.MainControl
		};
		TreePopupMenu = new PopupMenu(TreeBarManager);
		// Repaints the focused node when the menu closes; after a click on empty space no node
		// may be focused, and there is nothing to repaint.
		TreePopupMenu.CloseUp += (sender, e) =>
		{
			MenuTreeList.FocusedNode?.Refresh();
		};
		// Starts from an empty menu before the repository controller sets up its buttons.
		TreePopupMenu.ItemLinks.Clear();
		RepositoryTreePopupController.InitializeButtons();
	}

	/// <summary>
	/// The point is used only for hit testing. When invokingNode is given, it replaces the node
	/// found by the hit test, except over empty space, where the tree's main node is used so that
	/// the root menu appears. Exceptions are passed to GeneralExceptionHandling with the owning
	/// form instead of being rethrown.
	/// </summary>
	public void MetadataTreeListMouseDown(Point popupPoint, DBTreeNode invokingNode = null)
	{
		try
		{
			// The screen cursor position is captured at the start, and the menu opens there.
			var myPos = Control.MousePosition;
			// Links from the previous popup are removed first, so buttons never pile up across
			// clicks, even when the method returns early below.
			TreePopupMenu.ClearLinks();
			MenuTreeList.CloseEditor();
			bool rootRightClicked = false;
			var hitInfo = MenuTreeList.CalcHitInfo(new Point(popupPoint.X, popupPoint.Y));
			// Empty space selects the root. Any other hit that is not a cell or a node image, such
			// as a column header or a scroll bar, shows no menu.
			if (hitInfo.HitInfoType == HitInfoType.Empty)
			{
				rootRightClicked = true;
			}
			else if (hitInfo.HitInfoType != HitInfoType.Cell && hitInfo.HitInfoType != HitInfoType.SelectImage)
			{
				return;
			}
			TreeListNode node = hitInfo.Node;
			// Moves focus to the clicked node, if there is one; the CloseUp handler repaints
			// whichever node is focused.
			node?.Focus();
			var controllerNode = invokingNode ?? node?.ToDBTreeNode();
			if (rootRightClicked) controllerNode = MenuTreeList?.MainNode;
			if (controllerNode == null) return;

			// Each per-type controller gets the same node and decides for itself whether to add
			// buttons. The area, domain and database handlers return at once unless ObjectType
			// matches. If more than one adds buttons, they are inserted in this call order.
			RepositoryTreePopupController?.TreeListMouseDown(controllerNode);
			RepositoryFoldersTreePopupController?.TreeListMouseDown(controllerNode);
			DatabaseTreePopupController?.TreeListMouseDown(controllerNode);
			GlossaryTreePopupController?.TreeListMouseDown(controllerNode);
			RegularObjectTreePopupController?.TreeListMouseDown(controllerNode);
			LookupTreePopupController?.TreeListMouseDown(controllerNode);
			AreaAndDomainTreePopupController?.TreeListMouseDown(controllerNode);
			LinkedSourceTreePopupController?.TreeListMouseDown(controllerNode);

			TreePopupMenu.ShowPopup(myPos);
		}
		catch (Exception exception)
		{
			GeneralExceptionHandling.Handle(exception, MenuTreeList?.FindForm());
		}
	}
	
	/// <summary>
	/// A null node gives a null class, which counts as licensed.
	/// </summary>
	public static bool HasDatabaseTypeLicense(DBTreeNode dbTreeNode)
		=> HasDatabaseTypeLicense(dbTreeNode?.ContainerClass);

	/// <summary>
	/// Only the Lookup class is gated. For example, Lookup without the Lookup functionality returns
	/// false, while Database, any other class or null returns true.
	/// </summary>
	public static bool HasDatabaseTypeLicense(DatabaseClass? databaseClass)
	{
		bool hasLicense = true;
		if (databaseClass == DatabaseClass.Lookup && !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Lookup))
			hasLicense = false;

		return hasLicense;
	}
}
