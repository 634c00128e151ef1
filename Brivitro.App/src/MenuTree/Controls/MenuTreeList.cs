/*
 * Provides a tree-list navigation menu over DBTreeNode records. It supports in-place renaming of
 * the name column, hyperlink hover and click inside cells, keyboard navigation, popup menus, drag
 * and drop, and opening nodes into the main editor control. After construction, Setup must be
 * called: it stores the collaborators, builds the drag-drop and popup controllers, and only then
 * runs Init, whose event handlers depend on those controllers. The hover node and column are
 * shared between the mouse-move handler and the cell-style handler, and they are always set and
 * cleared as a pair. The parameterless RefreshDataSource throws, so refreshes go through
 * RefreshDataSource(bool), which captures focus, expansion and an index path, refreshes, and hands
 * them to the overridable RestoreFromBackup. Subclasses must supply MainNode, because the base
 * getter throws and the Delete key, the dock-panel popup and the dock header all read it.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using Brivitro.App.Configuration;
using Brivitro.App.Data.MetadataServer;
using static Brivitro.App.Data.MetadataServer.Model.DependencyRow;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Domains;
using Brivitro.App.Forms;
using Brivitro.App.Glossaries;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.Helpers;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.History.Services;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controllers.DragDrop;
using Brivitro.App.MenuTree.Models;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.NavigationControl;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls;
using Brivitro.App.UserControls.ConnectorsControls;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Helpers.CustomControls.DockPanels;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Validation;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AutoMapper;
using DevExpress.XtraEditors.Controls;
using Brivitro.App.AIEngines.Services;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using System.Linq;

namespace Brivitro.App.MenuTree.Controls;

public class MenuTreeList : TreeList
{
	public const string PROGRESS_COLUMN_FIELD_NAME = "progress";
	/// <summary>
	/// Field name of the column that holds the node name; Init, the shown-editor handler and
	/// StartRenaming use it to locate the column that receives the renaming editor.
	/// </summary>
	public const string NAME_COLUMN_FIELD_NAME = "name";

	/// <summary>
	/// Guards AfterFirstPaint so it runs once per reset; ResetFirstPaintCompleted clears it, and
	/// the next paint then fires the callback again.
	/// </summary>
	protected bool onboardingsAfterFirstPaintCompleted = false;
	/// <summary>
	/// Rendered once in the constructor from the painter's node-drag SVG set (index 1), then drawn
	/// on the drop target row by DrawImageForDragDrop.
	/// </summary>
	private readonly Image imageForDragDrop;

	protected CustomDockPanel owningDockPanel;
	/// <summary>
	/// One text editor shared by the name column; its Enter, Validating and Leave handlers drive
	/// the whole rename cycle.
	/// </summary>
	private readonly RepositoryItemTextEdit renamingRepositoryItem;
	private MenuTreeDragDropController menuTreeDragDropController;
	private TreePopupController treePopupManager;
	protected Action AfterFirstPaint { get; set; }

	private TreeMenuProgressControlManager treeMenuProgressControlManager;

	protected IObjectsDeletingManager objectsDeletingManager;
	protected IMenuProgressController menuProgressController;
	protected IRenamingManager renamingManager;
	protected IDoubleTreeNavigationController navigationController;

	private INavigationHistoryController navigationHistoryController;
	private IBreadCrumbsController breadCrumbsController;

	/// <summary>
	/// Node and column whose hyperlinked text is currently under the mouse; the cell-style handler
	/// changes fonts only while both are non-null.
	/// </summary>
	private TreeListNode hoverNode;
	private TreeListColumn hoverCol;

	public DBTreeNode FocusedDBTreeNode => FocusedNode?.ToDBTreeNode();
	/// <summary>
	/// The base getter throws, so every subclass must override it before Setup, the Delete key or
	/// the dock-panel header can work.
	/// </summary>
	public virtual DBTreeNode MainNode => throw new MustBeOverriddenException(nameof(MainNode));

	private IMetadataEditorUserControl MetadataEditorUserControl => BrivitroDesktop.MainControl;

	public ViewType CurrentViewType { get; set; }

	/// <summary>
	/// Top visible row saved by SetTopVisibleNodeIndex and compared in RestoreTopVisibleNodeIndex.
	/// </summary>
	private int LastVisibleNodeIndex { get; set; }

	/// <summary>
	/// The base paint runs first so the control is drawn before the callback. The flag is set
	/// before the callback is invoked, so a repaint caused by the callback does not run it a second
	/// time.
	/// </summary>
	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		if (!onboardingsAfterFirstPaintCompleted)
		{
			onboardingsAfterFirstPaintCompleted = true;
			AfterFirstPaint?.Invoke();
		}
	}

	public void ResetFirstPaintCompleted()
	{
		onboardingsAfterFirstPaintCompleted = false;
	}

	#region Setup

	/// <summary>
	/// Double-click expansion is turned off because a left double-click opens the node instead
	/// (OpenNodeOnDoubleClick). The renaming editor is created here, so it exists before Init
	/// assigns it to the name column.
	/// </summary>
	public MenuTreeList()
	{
		this.Appearance.FocusedCell.BackColor = SkinColors.FocusColorFromSystemColors;
		this.Appearance.FocusedCell.Options.UseBackColor = true;
		this.Appearance.HideSelectionRow.BackColor = SkinColors.FocusColorFromSystemColors;
		this.Appearance.HideSelectionRow.Options.UseBackColor = true;
		this.OptionsBehavior.AllowExpandOnDblClick = false;
		EnableDynamicLoading = false;
		renamingRepositoryItem = new RepositoryItemTextEdit()
		{
			AutoHeight = false,
			BorderStyle = BorderStyles.NoBorder,
			Name = "renamingRepositoryItem",
			ValidateOnEnterKey = true
		};
		LengthValidation.SetTitleOrNameLengthLimit(renamingRepositoryItem);
		renamingRepositoryItem.Leave += TitleRepositoryItemTextEditLeave;
		renamingRepositoryItem.Validating += TitleRepositoryItemTextEditValidating;
		renamingRepositoryItem.Enter += TitleRepositoryItemTextEditEnter;
		RepositoryItems.Add(renamingRepositoryItem);
		// Leaving the tree itself also ends any rename, through the same handler the editor uses.
		this.Leave += TitleRepositoryItemTextEditLeave;
		this.ShownEditor += MenuTreeListShownEditor;
		imageForDragDrop = this.Painter.NodeDragSvgImages[1].Render(null);
	}

	/// <summary>
	/// Runs when the rename editor gets focus; if the focused node's type cannot be renamed on the
	/// tree, the editor is closed and editing is switched off again.
	/// </summary>
	private void TitleRepositoryItemTextEditEnter(object sender, EventArgs e)
	{
		try
		{
			if (!RenamingAllowed())
			{
				CloseEditor();
				SwitchOffEditablitity();
			}
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, FindForm());
		}
	}

	/// <summary>
	/// Stores collaborators and creates the drag-drop and popup controllers, which share one
	/// DefaultDesktopHandler for the owner form. It subscribes to dock-panel events and then calls
	/// Init. It must run before the tree is interacted with, because Init's handlers dereference
	/// the controllers created here.
	/// </summary>
	public void Setup(Form owner, CustomDockPanel owningPanel, IObjectsAddingManager objectsAddingManager, IObjectsBulkAddingManager objectsBulkAddingManager, IObjectsDeletingManager objectsDeletingManager, ITermAddingManager termAddingManager, IRenamingManager renamingManager, ILinkingManager linkingManager, IDoubleTreeNavigationController navigationController, INavigationDataLayerController navigationDataLayerController, IMenuProgressController menuProgressController, TreeMenuProgressControlManager treeMenuProgressControlManager, IObjectViewer objectViewer, INavigationHistoryController navigationHistoryController, IBreadCrumbsController breadCrumbsController, IUnitOfWork unitOfWork, IWorkflowsDataController workflowsDataController, ILookupsService lookupsService, IDomainUpdatingService domainUpdatingService, IMapper mapper, IGenerateAiDescriptionService generateAiDescriptionService, ITermsUpdatingService termsUpdatingService, IPortalOpener openInWebOpenObject, IHistoryInserterService historyInserterService, IHistoryService historyService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, IGlossaryMappingService glossaryMappingService)
	{
		this.renamingManager = renamingManager;
		this.navigationController = navigationController;
		this.objectsDeletingManager = objectsDeletingManager;
		this.menuProgressController = menuProgressController;
		this.navigationHistoryController = navigationHistoryController;
		this.breadCrumbsController = breadCrumbsController;
		var handler = new DefaultDesktopHandler(owner);
		menuTreeDragDropController = new MenuTreeDragDropController(this, navigationController, navigationDataLayerController, handler, objectViewer, menuProgressController, linkingManager, unitOfWork, workflowsDataController, lookupsService, domainUpdatingService, termsUpdatingService, historyInserterService, dataProfilingService, dataProfilingManagerService, glossaryMappingService, mapper);
		treePopupManager = new TreePopupController(this, objectsAddingManager, objectsBulkAddingManager, objectsDeletingManager, termAddingManager, linkingManager, handler, navigationController, navigationDataLayerController, menuProgressController, objectViewer, unitOfWork, generateAiDescriptionService, openInWebOpenObject, historyService, dataProfilingService, dataProfilingManagerService);
		this.treeMenuProgressControlManager = treeMenuProgressControlManager;
		owningDockPanel = owningPanel;
		owningDockPanel.VisibilityChanged += (s, e) => SetDockPanelHeader();
		// A popup raised from the dock panel passes MainNode as context, whereas a right-click
		// inside the tree passes null.
		owningDockPanel.PopupMenuShowing += (s, e) => treePopupManager.MetadataTreeListMouseDown(e.Point, MainNode);
		Init();
		// Throws when no tool tip controller is attached, before the popup menu is registered on
		// it.
		ArgumentNullException.ThrowIfNull(ToolTipController, "ToolTipController");
		treePopupManager.AddTreePopupMenu(ToolTipController);
	}

	/// <summary>
	/// Blocked on purpose: it throws, so a plain refresh cannot lose focus and expansion state.
	/// </summary>
	public override void RefreshDataSource()
	{
		throw new Exception("Use custom method");
	}

	/// <summary>
	/// This method refreshes data source but saves space to separate methods, because overriden method of RefreshDataSource can has only one argument
	/// </summary>
	/// <param name="backupData">Argument is used for both rememberFocusedNode and rememberExpandedNode</param>
	public void RefreshDataSource(bool backupData)
	{
		// With backupData false, the focused data stays null and the expanded list stays empty,
		// but the selected index path is still computed and passed on.
		GetDataForBackup(backupData, backupData, out var focusedNodeBackupData, out var expandedNodesBackupData, out var selectedNodesTreeIndexPath);
		base.RefreshDataSource();
		RestoreFromBackup(backupData, backupData, focusedNodeBackupData, expandedNodesBackupData, selectedNodesTreeIndexPath);
	}

	/// <summary>
	/// The base does nothing and reports false; subclasses rebuild focus, expansion and selection
	/// from the captured data.
	/// </summary>
	public virtual bool RestoreFromBackup(bool rememberFocusedNode, bool rememberExpandedNode, NodeData focusedNodeBackupData, List<NodeData> expandedNodesBackupData, List<int> selectedNodeTreeIndexPath)
	{
		return false;
	}

	/// <summary>
	/// Wires all event handlers. Two NodeCellStyle handlers run, one for the deleted-object color
	/// and one for the hyperlink font. Together with the constructor, two ShownEditor handlers are
	/// also attached.
	/// </summary>
	private void Init()
	{
		Columns[NAME_COLUMN_FIELD_NAME].ColumnEdit = renamingRepositoryItem;
		SelectImageList = MenuTreeListImageCollection.TreeMenuImageCollection;
		// Progress-bar repository items must be registered with the tree before columns can use
		// them as editors.
		RepositoryItems.AddRange(treeMenuProgressControlManager.GetAllRepositoryProgressBars());
		OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
		OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;
		GetSelectImage += (s, e) => MenuTreeImagesHelper.GetProperImage(e);
		NodeCellStyle += (s, e) => ApplyDeletedNodeStyle(e);
		MouseDoubleClick += (s, e) => OpenNodeOnDoubleClick(e);
		ShownEditor += (s, e) => ProcessKeyEventsInTextEditor();
		CustomDrawRow += DrawImageForDragDrop;
		BeforeDragNode += (s, e) => PreventNodesFromDragging(e);
		DragDrop += (s, e) => ProcessDragDrop(e);
		DragEnter += (s, e) => ProcessDragEnter(e);
		DragOver += (s, e) => ProcessDragOver(e);
		// Dropping the cached validation and the dragged object lets the next drag start from a
		// clean state.
		DragLeave += (s, e) =>
		{
			menuTreeDragDropController.ClearCachedData();
			menuTreeDragDropController.ClearDraggedObject();
		};
		CalcNodeDragImageIndex += (s, e) => HideAnArrowWhenDraggingNotAllowed(e);
		PopupMenuShowing += (s, e) => BlockPopupMenuShowing(e);
		MouseDown += (s, e) => ShowPopupMenuOnMouseDown(s, e);
		KeyDown += (s, e) => TreeMenuKeyDown(e);

		RowCellClick += OpenHyperLinkEditLinkOnSingleClick;
		NodeCellStyle += PaintHyperLinkEditOnRowCellStyle;
		MouseMove += SetHyperLinkEditStyleOnMouseMove;
		MouseLeave += SetHyperLinkEditStyleOnMouseLeave;
	}

	private void SetHyperLinkEditStyleOnMouseLeave(object sender, EventArgs e)
	{
		ClearHoverData();
	}

	/// <summary>
	/// Repaints the previously hovered node so its font can be recomputed, then forgets it. The
	/// column is cleared first, so the style handler sees no hover during that repaint.
	/// </summary>
	private void ClearHoverData()
	{
		hoverCol = null;
		if (hoverNode != null)
		{
			RefreshNode(hoverNode);
			hoverNode = null;
		}
	}

	/// <summary>
	/// Clears hover when the pointer is outside a cell, over a non-hyperlinked editor, or off the
	/// link text. If the same node and column are still hovered it returns without repainting,
	/// which avoids a refresh on every mouse move. Otherwise it repaints the old node, stores the
	/// new pair and repaints the new node.
	/// </summary>
	private void SetHyperLinkEditStyleOnMouseMove(object sender, MouseEventArgs e)
	{
		try
		{
			TreeListHitInfo hi = CalcHitInfo(new Point(e.X, e.Y));
			if (!hi.InRowCell)
			{
				ClearHoverData();
				return;
			}

			if (hi.HitTest.CellInfo.EditorViewInfo is not IHyperLinkedViewInfo viewInfo)
			{
				ClearHoverData();
				return;
			}

			Point p = hi.MousePoint;
			if (!viewInfo.LocationOverHyperlinkedText(p))
			{
				ClearHoverData();
				return;
			}

			if (ReferenceEquals(hi.Node, hoverNode) && hi.Column.Equals(hoverCol))
			{
				return;
			}

			if (hoverNode != null)
			{
				RefreshNode(hoverNode);
			}

			hoverNode = hi.Node;
			hoverCol = hi.Column;

			RefreshNode(hoverNode);
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, FindForm());
		}
	}

	/// <summary>
	/// Handles left clicks only. It hit-tests the current cursor position converted to client
	/// coordinates. Editing is enabled just long enough for ShowEditor to create the active editor,
	/// which then follows the clicked link, and is switched off again afterwards.
	/// </summary>
	private void OpenHyperLinkEditLinkOnSingleClick(object sender, RowCellClickEventArgs e)
	{
		try
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			Point mousePosition = Control.MousePosition;
			Point mousePositionInTreeList = PointToClient(mousePosition);

			TreeListHitInfo hi = CalcHitInfo(mousePositionInTreeList);
			if (hi.InRowCell)
			{
				if (hi.HitTest.CellInfo.EditorViewInfo is not IHyperLinkedViewInfo viewInfo)
				{
					return;
				}

				var p = hi.MousePoint;
				object hyperlinkedObject = viewInfo.GetHyperlinkedObject(p);
				if (hyperlinkedObject != null)
				{
					this.OptionsBehavior.Editable = true;
					this.ShowEditor();
					(this.ActiveEditor as IHyperLinkedEditor)?.ClickHyperLink(hyperlinkedObject);
					this.OptionsBehavior.Editable = false;
				}
			}
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, FindForm());
		}
	}

	/// <summary>
	/// While a hover pair is set, every styled cell gets the hovered or the normal font. A cell
	/// counts as hovered only when its node and column match the pair and its value is a
	/// NodeForHyperLinkEdit with NodeData set.
	/// </summary>
	void PaintHyperLinkEditOnRowCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
	{
		try
		{
			if (this.hoverCol == null || this.hoverNode == null)
			{
				return;
			}

			bool isHovered = (ReferenceEquals(e.Column, this.hoverCol) && ReferenceEquals(e.Node, this.hoverNode)) && (this.GetRowCellValue(e.Node, e.Column) is NodeForHyperLinkEdit { NodeData: not null } cell);
			if (isHovered)
			{
				e.Appearance.Font = NodeForHyperLinkEdit.FontWhenHovered(e.Appearance.Font);
			}
			else
			{
				e.Appearance.Font = NodeForHyperLinkEdit.FontWhenNotHovered(e.Appearance.Font);
			}
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, FindForm());
		}
	}

	/// <summary>
	/// Draws the row normally first, then overlays the drag image only when the controller asks for
	/// it and the target node has row info. The image sits at the row's left edge, centred
	/// vertically: for a 20px row and a 16px image it starts 2px below the row top.
	/// </summary>
	private void DrawImageForDragDrop(object sender, CustomDrawRowEventArgs e)
	{
		e.DefaultDraw();
		if (!menuTreeDragDropController.CustomDrawRequired)
		{
			return;
		}
		var rowNode = menuTreeDragDropController.TargetTreeNode;
		if (rowNode is null)
		{
			return;
		}
		var rowInfo = this.ViewInfo.RowsInfo[rowNode];
		if (rowInfo is null)
		{
			return;
		}
		var imageRect = new Rectangle(new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Top + (rowInfo.Bounds.Height - this.Painter.NodeDragSvgImages.ImageSize.Height) / 2), this.Painter.NodeDragSvgImages.ImageSize);
		e.Cache.DrawImageUnscaled(imageForDragDrop, imageRect);
		e.Handled = true;
	}

	/// <summary>
	/// With no focused node, every key is swallowed. Delete is ignored when MainNode is a linkable
	/// container. Left collapses an expanded node; otherwise it selects the parent and leaves the
	/// key unhandled. Right expands a collapsed node that has children. Enter opens the node
	/// through the navigation controller.
	/// </summary>
	private void TreeMenuKeyDown(KeyEventArgs e)
	{
		TreeListNode treeListNode = FocusedNode;
		DBTreeNode treeNode = FocusedDBTreeNode;
		if (treeNode == null)
		{
			e.Handled = true;
			return;
		}

		switch (e.KeyCode)
		{
			case Keys.Delete:
				{
					if (MainNode?.IsLinkableContainer == true)
					{
						break;
					}

					objectsDeletingManager?.DeleteFromRepository(new List<DBTreeNode> { treeNode });
					break;
				}
			case Keys.F2:
				renamingManager.StartRenamingFocusedNode();
				break;
			case Keys.Left:

				if (treeListNode.HasChildren && treeListNode.Expanded)
				{
					treeListNode.Expanded = false;
					e.Handled = true;
				}
				else if (treeListNode.ParentNode != null)
				{
					treeListNode.ParentNode.Selected = true;
				}
				break;
			case Keys.Right:
				if (treeListNode.HasChildren && !treeListNode.Expanded)
				{
					treeListNode.Expanded = true;
					e.Handled = true;
				}
				break;
			case Keys.Enter:
				navigationController.OpenNode(treeNode);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Nodes whose synchronize state is Deleted are drawn in the skin's deleted-object fore color.
	/// </summary>
	private void ApplyDeletedNodeStyle(GetCustomNodeCellStyleEventArgs e)
	{
		try
		{
			DBTreeNode treeNode = e?.Node?.ToDBTreeNode();
			if (treeNode != null && treeNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
			{
				e.Appearance.ForeColor = SkinsManager.CurrentSkin.DeletedObjectForeColor;
			}

		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, FindForm());
		}
	}

	/// <summary>
	/// Closes the editor as soon as it appears if the focused node cannot be renamed; otherwise it
	/// may replace the editor value for the name column.
	/// </summary>
	private void MenuTreeListShownEditor(object sender, EventArgs e)
	{
		if (!RenamingAllowed())
		{
			CloseEditor();
			SwitchOffEditablitity();
			return;
		}

		if (ActiveEditor is TextEdit editor)
		{
			if (this.FocusedColumn?.FieldName == MenuTreeList.NAME_COLUMN_FIELD_NAME)
			{
				// The editor is seeded with the generated full name for regular objects and with
				// the base name for lookups, rather than with the displayed cell text.
				if (FocusedDBTreeNode.ObjectType.GetSupport().IsRegularObject == true)
				{
					editor.EditValue = Brivitro.Helpers.NamesGenerator.GetName(FocusedDBTreeNode.Schema, FocusedDBTreeNode.BaseName, FocusedDBTreeNode.Title, FocusedDBTreeNode.ObjectType, true);
				}
				else if (FocusedDBTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.Lookup)
				{
					editor.EditValue = FocusedDBTreeNode.BaseName;
				}
			}
		}
	}

	/// <summary>
	/// The renaming manager reads the new title from the editor, and the focused node is then
	/// refreshed so the tree shows it. Errors are reported, and e.Cancel is never set, so
	/// validation never keeps focus in the editor.
	/// </summary>
	private void TitleRepositoryItemTextEditValidating(object sender, CancelEventArgs e)
	{
		try
		{
			renamingManager.UpdateTitle(sender as TextEdit);
			TreeListNode treeListNode = FocusedNode;

			if (treeListNode == null)
			{
				return;
			}
			treeListNode.Refresh();
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, "Error while renaming:", FindForm());
		}
	}

	/// <summary>
	/// Shared by the editor and the tree. It always closes the editor and disables editing, then
	/// refreshes the focused node if there is one.
	/// </summary>
	private void TitleRepositoryItemTextEditLeave(object sender, EventArgs e)
	{
		CloseEditor();
		SwitchOffEditablitity();

		TreeListNode treeListNode = FocusedNode;

		if (treeListNode == null)
		{
			return;
		}

		treeListNode.Refresh();
	}

	/// <summary>
	/// Method for extending Rename editbox functionality to catch arrows.
	/// </summary>
	private void ProcessKeyEventsInTextEditor()
	{
		BaseEdit editingControl = ActiveEditor;
		if (editingControl is not TextEdit editor)
		{
			return;
		}

		editor.KeyUp += (s, e) =>
		{
			if (e.KeyCode == Keys.Left && e.Modifiers == Keys.None)
			{
				editor.SelectionLength = 0;
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Right && e.Modifiers == Keys.None && !string.IsNullOrEmpty(editor.SelectedText))
			{
				editor.SelectionStart += editor.SelectedText.Length;
				editor.SelectionLength = 0;
				e.Handled = true;
			}
		};

		editor.KeyDown += (s, e) =>
		{
			if (e.KeyCode == Keys.Left && e.Modifiers == Keys.None && !string.IsNullOrEmpty(editor.SelectedText))
			{
				editor.SelectionLength = 0;
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Right && e.Modifiers == Keys.None && !string.IsNullOrEmpty(editor.SelectedText))
			{
				editor.SelectionStart += editor.SelectedText.Length;
				editor.SelectionLength = 0;
				e.Handled = true;
			}
		};
	}

	/// <summary>
	/// Does nothing unless the license and repository version check passes and the focused node can
	/// be renamed. It only focuses the name column and enables editing; the editor is not opened
	/// here.
	/// </summary>
	public void StartRenaming()
	{
		if (!Licenses.CheckRepositoryVersionAfterLogin())
		{
			return;
		}

		if (!RenamingAllowed())
		{
			return;
		}
		this.FocusedColumn = this.Columns[MenuTreeList.NAME_COLUMN_FIELD_NAME];
		OptionsBehavior.Editable = true;
	}

	/// <summary>
	/// Renaming needs a focused node whose object type's UI support allows renaming on the tree.
	/// </summary>
	private bool RenamingAllowed()
	{
		DBTreeNode node = FocusedDBTreeNode;
		return node != null && node.ObjectType.GetUISupport().CanBeRenamedOnTree;
	}

	public void SwitchOffEditablitity()
	{
		this.OptionsBehavior.Editable = false;
	}
	#endregion

	#region Events
	/// <summary>
	/// Right button only; the popup controller receives null instead of MainNode, unlike the
	/// dock-panel popup.
	/// </summary>
	private void ShowPopupMenuOnMouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Right)
		{
			return;
		}

		treePopupManager.MetadataTreeListMouseDown(e.Location, null);
	}

	/// <summary>
	/// The built-in tree popup is always suppressed; menus come only from TreePopupController.
	/// </summary>
	private static void BlockPopupMenuShowing(PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}

	/// <summary>
	/// Opens the node under a left double-click, skipping empty space and separators. The wait form
	/// and drawing suspension are restored in finally only when this call changed them, so a wait
	/// form already shown by a caller stays visible. Afterwards focus returns to the tree and a
	/// sliding dock panel is hidden.
	/// </summary>
	protected virtual void OpenNodeOnDoubleClick(MouseEventArgs e)
	{
		if (e?.Button != MouseButtons.Left)
		{
			return;
		}

		var hitInfo = this.CalcHitInfo(e.Location);

		if (hitInfo.Node is null)
		{
			return;
		}

		var node = hitInfo.Node.ToDBTreeNode();
		if (node is SeparatorDBTreeNode)
		{
			return;
		}

		var previousWaitFormVisibility = MetadataEditorUserControl.GetWaitFormVisibility();
		if (!previousWaitFormVisibility)
		{
			MetadataEditorUserControl.SetWaitFormVisibility(true);
		}
		//to show wait form
		var controlNeedsResumeDrawing = MetadataEditorUserControl.SuspendDrawing();
		try
		{
			LoadAndOpenNode(hitInfo.Node);
		}
		finally
		{
			if (controlNeedsResumeDrawing)
			{
				MetadataEditorUserControl.ResumeDrawing();
			}
			if (!previousWaitFormVisibility)
			{
				MetadataEditorUserControl.SetWaitFormVisibility(false);
			}
		}
		this.Focus();
		this.owningDockPanel?.HideSliding();
	}

	/// <summary>
	/// Returns false for a null node, a node belonging to another tree, a user who declines pending
	/// changes, or a record that is not a DBTreeNode. The node is focused before opening, so the
	/// opened page matches the focused node.
	/// </summary>
	public bool LoadAndOpenNode(TreeListNode treeListNode)
	{
		if (treeListNode == null || treeListNode.TreeList != this || !MetadataEditorUserControl.ContinueAfterPossibleChanges())
		{

			return false;
		}
		DBTreeNode treeListNodeAsDBTreeNode = treeListNode.ToDBTreeNode();
		if (treeListNodeAsDBTreeNode == null)
		{
			return false;
		}

		ProcessNodeLoading(treeListNode);
		ProcessNodeOpening(treeListNode, treeListNodeAsDBTreeNode);
		return true;
	}

	/// <summary>
	/// Only checks for pending changes before focusing; it returns true even for a null node, which
	/// ProcessNodeLoading ignores.
	/// </summary>
	public bool LoadNode(TreeListNode treeListNode)
	{
		if (!MetadataEditorUserControl.ContinueAfterPossibleChanges())
		{
			return false;
		}
		ProcessNodeLoading(treeListNode);
		return true;
	}
	#endregion

	#region Controller events
	/// <summary>
	/// Clears search selection and opens the page. The breadcrumb uses the navigation controller's
	/// container node when the opened container represents the same object, otherwise the node
	/// itself. The node is then added to history, and opening the domains folder shows its
	/// onboarding.
	/// </summary>
	private void ProcessNodeOpening(TreeListNode treeListNode, DBTreeNode treeListNodeAsDBTreeNode)
	{
		Brivitro.App.MenuTree.Controllers.SearchController.ClearSearchSelectionIfAnyResults();
		MetadataEditorUserControl.OpenPageControl(true, treeListNode);
		if (treeListNodeAsDBTreeNode != null && treeListNodeAsDBTreeNode.IsContainer && treeListNodeAsDBTreeNode.IsRepresentingSameObject(navigationController.ContainerNode))
		{
			breadCrumbsController.SetBreadCrumb(navigationController.ContainerNode);	
		}
		else
		{
			breadCrumbsController.SetBreadCrumb(treeListNodeAsDBTreeNode);
		}

		navigationHistoryController.AddToHistory(treeListNodeAsDBTreeNode);
		if(treeListNodeAsDBTreeNode != null && treeListNodeAsDBTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.FolderDomains)
		{
			NavigationOnboardingController.ShowDomainsFolderOpenedOnboarding(treeListNode, FindForm());
		}
	}

	/// <summary>
	/// A negative visible index means the node is hidden, for example under a collapsed parent, so
	/// it is made visible before focusing. Editing is switched off on the tree that owns the node.
	/// </summary>
	protected virtual void ProcessNodeLoading(TreeListNode treeListNode)
	{
		if (treeListNode == null)
		{
			return;
		}

		MenuTreeList menuTreeList = treeListNode.MenuTreeList();

		if (GetVisibleIndexByNode(treeListNode) < 0)
		{
			MakeNodeVisible(treeListNode);
		}
		treeListNode?.Focus();
		menuTreeList.SwitchOffEditablitity();

	}
	#endregion

	#region Drag-Drop - events
	/// <summary>
	/// Separator rows can never be dragged; all other nodes keep the default.
	/// </summary>
	private static void PreventNodesFromDragging(BeforeDragNodeEventArgs e)
	{
		var node = e.Node;
		DBTreeNode treeNode = node?.ToDBTreeNode();
		if (treeNode is SeparatorDBTreeNode)
		{
			e.CanDrag = false;
		}

	}

	/// <summary>
	/// The drop is abandoned when the main control is missing or the user declines pending changes;
	/// otherwise the controller performs the validated action.
	/// </summary>
	private void ProcessDragDrop(DragEventArgs e)
	{
		try
		{
			if (MetadataEditorUserControl?.ContinueAfterPossibleChanges() != true)
			{
				return;
			}
			menuTreeDragDropController.PerformAction(e);
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, FindForm());
		}
	}

	/// <summary>
	/// Enter and over both revalidate, because the target and the resulting effect change as the
	/// pointer moves.
	/// </summary>
	private void ProcessDragEnter(DragEventArgs e)
	{
		try
		{
			menuTreeDragDropController.ValidateAndPrepare(this, e);
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, FindForm());
		}
	}

	private void ProcessDragOver(DragEventArgs e)
	{
		try
		{
			menuTreeDragDropController.ValidateAndPrepare(this, e);
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, FindForm());
		}
	}

	/// <summary>
	/// Revalidates for the current drag and shows arrow image 1 only when the controller's Action
	/// is set and not None; index -1 hides it.
	/// </summary>
	private void HideAnArrowWhenDraggingNotAllowed(CalcNodeDragImageIndexEventArgs e)
	{
		menuTreeDragDropController.ValidateAndPrepare(this, e.DragArgs);
		if (menuTreeDragDropController.Action != null && menuTreeDragDropController.Action != DragDropEffects.None)
		{
			e.ImageIndex = 1;
		}
		else
		{
			e.ImageIndex = -1;
		}
	}
	#endregion

	#region Tools
	/// <summary>
	/// Uses the DX drag arguments when they carry a target node; otherwise it hit-tests the screen
	/// coordinates converted to client space.
	/// </summary>
	public TreeListNode GetTargetTreeListNode(DragEventArgs e)
	{
		DXDragEventArgs args = this.GetDXDragEventArgs(e);
		TreeListNode node = args?.TargetNode;
		if (args.TargetNode == null)
		{
			// It is a temporary decision.
			// DevExpress do not support at the moment an ability to get a target node value from MenuTreeList during DraggingOver event. (from dll 19.1)
			// In v20.2 at least such a way is redef Drag Events - https://supportcenter.devexpress.com/ticket/details/t732546/when-calling-calchitinfo-from-draganddroponcustomprocessdrop-we-receive-the-wrong-node
			var mousePositionInTreeList = this.PointToClient(new Point(e.X, e.Y));
			node = this.CalcHitInfo(mousePositionInTreeList)?.Node;
		}
		return node;
	}

	/// <summary>
	/// Null when there is no target node or its record is not a DBTreeNode.
	/// </summary>
	public DBTreeNode GetTargetDBTreeNode(DragEventArgs e)
	{
		TreeListNode node = GetTargetTreeListNode(e);
		return GetDataRecordByNode(node) as DBTreeNode;
	}

	public static DBTreeNode GetDraggedDBTreeNode(DragEventArgs e)
	{
		return GetDraggedDBTreeNode(e?.Data);
	}
	public static DBTreeNode GetDraggedDBTreeNode(IDataObject data)
	{
		TreeListNode node = GetDraggedTreeListNode(data);
		if (node == null)
		{
			return null;
		}
		return node.ToDBTreeNode();
	}

	/// <summary>
	/// Null when the data object holds no TreeListNode, for example when the drag came from outside
	/// a tree list.
	/// </summary>
	public static TreeListNode GetDraggedTreeListNode(IDataObject data)
	{
		return data?.GetData(typeof(TreeListNode)) as TreeListNode;
	}

	#endregion

	#region show/hide dock window
	/// <summary>
	/// Sets the dock panel icon and caption from MainNode, and does nothing when MainNode is null.
	/// </summary>
	public void SetDockPanelHeader()
	{
		if (MainNode == null)
		{
			return;
		}
		DBTreeNode mainTreeNode = MainNode;
		owningDockPanel.ImageOptions.Image = IconsSupport.GetDBTreeNodeImage(mainTreeNode);

		owningDockPanel.NotHiddenCaption = mainTreeNode == null ? string.Empty : mainTreeNode.Name;
		owningDockPanel.RefreshCaption();
	}

	public void HideDockPanel()
	{
		owningDockPanel.Visibility = DockVisibility.Hidden;
	}

	public void ShowDockPanel()
	{
		owningDockPanel.Visibility = DockVisibility.Visible;
	}
	#endregion

	#region Backup
	/// <summary>
	/// The expanded list is always a new non-null list, and the selected index path is always
	/// filled, whatever the two flags say.
	/// </summary>
	public void GetDataForBackup(bool rememberFocusedNode, bool rememberExpandedNode, out NodeData focusedNodeData, out List<NodeData> expandedNodes, out List<int> selectedNodeTreeIndexPath)
	{
		focusedNodeData = null;
		DBTreeNode selectedNode = FocusedDBTreeNode;
		if (rememberFocusedNode && selectedNode != null)
		{
			focusedNodeData = selectedNode.GetNodeData();
		}
		expandedNodes = new List<NodeData>();
		if (rememberExpandedNode)
		{
			var selectedNodes = GetAllExpandedNodes().Select(x => x.ToDBTreeNode());
			expandedNodes.AddRange(selectedNodes.Select(x => x.GetNodeData()).ToList());
		}
		selectedNodeTreeIndexPath = GetSelectedNodeTreeIndexPath();
	}

	private List<TreeListNode> GetAllExpandedNodes()
	{
		var expandedNodes = new List<TreeListNode>();
		foreach (TreeListNode n in Nodes)
		{
			expandedNodes.AddRange(GetAllExpandedNodes(n));
		}

		return expandedNodes;
	}

	/// <summary>
	/// Depth-first, with each parent before its children. It descends into every child, so expanded
	/// nodes under a collapsed parent are included too.
	/// </summary>
	private List<TreeListNode> GetAllExpandedNodes(TreeListNode folderNode)
	{
		var expandedNodes = new List<TreeListNode>();
		if (folderNode == null)
		{
			return expandedNodes;
		}

		if (folderNode.Expanded)
		{
			expandedNodes.Add(folderNode);
		}

		foreach (TreeListNode n in folderNode.Nodes)
		{
			expandedNodes.AddRange(GetAllExpandedNodes(n));
		}

		return expandedNodes;
	}

	/// <summary>
	/// Falls back to an empty path after reporting an error.
	/// </summary>
	private List<int> GetSelectedNodeTreeIndexPath()
	{
		try
		{
			return GetNodePath(FocusedNode);
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, "Error while getting node's path:", FindForm());
		}

		return new List<int>();
	}

	/// <summary>
	/// Collects child indexes from the node up to the root and then reverses them. A node at index
	/// 2 under the root-level node at index 1 collects [2, 1] and returns [1, 2]. A null node gives
	/// an empty path, and the loop stops after about a hundred levels.
	/// </summary>
	public List<int> GetNodePath(TreeListNode currentNode)
	{
		List<int> nodesIndexes = new List<int>();
		try
		{
			if (currentNode == null)
			{
				return nodesIndexes;
			}

			if (currentNode.ParentNode == null)
			{
				nodesIndexes.Add(Nodes.IndexOf(currentNode));
			}
			else
			{
				nodesIndexes.Add(currentNode.ParentNode.Nodes.IndexOf(currentNode));
				int failureCounter = 0;
				while (currentNode != null)
				{
					currentNode = currentNode.ParentNode;
					if (currentNode?.ParentNode == null)
					{
						nodesIndexes.Add(Nodes.IndexOf(currentNode));
						break;
					}

					nodesIndexes.Add(currentNode.ParentNode.Nodes.IndexOf(currentNode));
					if (failureCounter++ > 100)
					{
						break;
					}
				}
			}
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, "Error while getting node's path:", FindForm());
		}

		nodesIndexes.Reverse();
		return nodesIndexes;
	}

	public void SelectNodeByIndexPath(List<int> nodesIndexes)
	{
		try
		{
			var node = GetNodeByIndexPath(nodesIndexes);
			if (node == null)
			{
				return;
			}

			node.Focus();
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, "Error while selecting node from path:", FindForm());
		}
	}

	/// <summary>
	/// Walks the path from the root, expanding each node on the way. Indexes past the end clamp to
	/// the last child, negative ones to the first, and a childless node is returned as-is. For [1,
	/// 5] where node 1 has three children, it returns child 2. An empty path or empty tree gives
	/// null.
	/// </summary>
	public TreeListNode GetNodeByIndexPath(List<int> nodesIndexes)
	{
		try
		{
			if (nodesIndexes == null || !nodesIndexes.Any() || Nodes?.Count == 0)
			{
				return null;
			}

			int index = nodesIndexes[0];
			if (Nodes?.Count <= index)
			{
				return Nodes?.Last();
			}

			if (index < 0)
			{
				return Nodes?.FirstOrDefault();
			}

			TreeListNode selectedNode = Nodes[index];
			if (nodesIndexes.Count == 1)
			{
				return selectedNode;
			}

			for (int i = 1; i < nodesIndexes.Count; i++)
			{
				try
				{
					if (selectedNode == null)
					{
						continue;
					}

					// expand node, otherwise after adding node below in Nodes tree will return null
					selectedNode.Expand();
					int nestedNodeIndex = nodesIndexes[i];
					if (selectedNode.Nodes?.Count == 0)
					{
						return selectedNode;
					}

					if (selectedNode.Nodes?.Count <= nestedNodeIndex)
					{
						return selectedNode.Nodes?.Last();
					}

					if (nestedNodeIndex < 0)
					{
						return selectedNode.Nodes?.FirstOrDefault();
					}

					selectedNode = selectedNode.Nodes[nestedNodeIndex];
					selectedNode?.Expand();
					if (i == nodesIndexes.Count - 1)
					{
						return selectedNode;
					}
				}
				catch (Exception ex)
				{
					GeneralExceptionHandling.Handle(ex, "Error while getting node from path:", FindForm());
				}
			}
		}
		catch (Exception ex)
		{
			GeneralExceptionHandling.Handle(ex, "Error while getting node from path:", FindForm());
		}

		return null;
	}

	/// <summary>
	/// Remember the current top row so it can be scrolled back to after the tree is rebuilt.
	/// </summary>
	public void SetTopVisibleNodeIndex()
	{
		LastVisibleNodeIndex = TopVisibleNodeIndex;
	}

	/// <summary>
	/// Returns early when the top row is unchanged or the saved row no longer exists. Otherwise it
	/// scrolls to the last node, or its last child if expanded, and then back up to the saved node,
	/// so the second call scrolls upward toward it.
	/// </summary>
	public void RestoreTopVisibleNodeIndex()
	{
		if (this.TopVisibleNodeIndex == this.LastVisibleNodeIndex)
		{
			return;
		}
		var beforeClearNode = this.GetNodeByVisibleIndex(LastVisibleNodeIndex);
		if (beforeClearNode == null
			|| this.FindNodeByID(beforeClearNode.Id) == null)
		{
			return;
		}

		var lastNode = this.Nodes?.LastNode;
		if (lastNode is null)
		{
			return;
		}

		lastNode = GetLastChildIfExpanded(lastNode);
		if (lastNode is null || this.FindNodeByID(lastNode.Id) == null)
		{
			return;
		}
		this.MakeNodeVisible(lastNode);
		this.MakeNodeVisible(beforeClearNode);
	}

	/// <summary>
	/// Looks one level down only: it returns the last child of an expanded node with children,
	/// otherwise the node itself.
	/// </summary>
	private static TreeListNode GetLastChildIfExpanded(TreeListNode lastNode)
	{
		if (lastNode?.Nodes == null
			|| !lastNode.Expanded
			|| lastNode.Nodes.IsNullOrEmpty())
		{
			return lastNode;
		}
		return lastNode.Nodes.LastNode;
	}
	#endregion
}
