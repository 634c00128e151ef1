/*
 * Shared base for the summary-grid context menus. It holds the grid, menu, bar manager and helpers
 * that subclasses use, and wires the grid so that a right-click shows the popup. Each time the
 * menu opens, the BeforePopup handler added here clears every link. Subclasses that call
 * base.Setup() first and then add their own BeforePopup handler therefore rebuild the menu from
 * empty on every show. The protected Add helpers insert one provider button at a given position
 * and advance it, and the grouping helpers set separators afterwards.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.ObjectTypesSupport.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;
using TreeListNodeExtensions = Brivitro.App.MenuTree.TreeListNodeExtensions;
using Brivitro.App.Classes;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;

namespace Brivitro.App.UserControls.PopupMenuManagers;

public class BaseSummaryPopupManager
{
    protected readonly ISummaryUserControl summaryUserControl;
    protected readonly INavigationController navigationController;
    protected readonly IObjectsAddingManager objectsAddingManager;
    protected readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;
    protected readonly BulkCopyGridUserControl gridView;
    protected readonly PopupMenu popupMenu;
    protected readonly BarManager barManager;

    public BaseSummaryPopupManager(ISummaryUserControl summaryUserControl, INavigationController navigationController, IObjectsAddingManager objectsAddingManager, IPopupMenuButtonsProvider popupMenuButtonsProvider, BulkCopyGridUserControl gridView, PopupMenu popupMenu, BarManager barManager)
    {
        this.summaryUserControl = summaryUserControl;
        this.navigationController = navigationController;
        this.objectsAddingManager = objectsAddingManager;
        this.popupMenuButtonsProvider = popupMenuButtonsProvider;
        this.gridView = gridView;
        this.popupMenu = popupMenu;
        this.barManager = barManager;
    }

    /// <summary>
    /// Call this once per instance, because each call subscribes another pair of anonymous handlers
    /// to the grid and the menu.
    /// </summary>
    public virtual void Setup()
    {
        gridView.PopupMenuShowing += (sender, e) =>
        {
            CommonFunctionsPanels.ManageOptionsInHeaderPopup(e, true);
            popupMenu.ShowPopupMenu(e, true);
        };
        // This handler is subscribed before any handlers that subclasses add later, and events
        // fire in subscription order, so every rebuild starts from an empty menu.
        popupMenu.BeforePopup += new CancelEventHandler((sender, e) => popupMenu.ClearLinks());
    }

    protected int AddOpenInWebButton(RegularObjectForSummaryView gridObject, ref int itemPosition)
    {
        // Object types with no UI support resolve to null, and the button is then built with
        // open-in-web unsupported (false).
        IObjectTypeUISupport objectType = gridObject.ObjectTypeEnum.GetUISupport();
        BarButtonItem openInWebButton = popupMenuButtonsProvider.GetOpenInWebButton(barManager, gridObject, summaryUserControl.Node.ContainerId, summaryUserControl.Node.ContainerClass, objectType?.IsOpenInWebSupported ?? false);
        // The post-increment inserts at the current position and advances the caller's counter by
        // one even when the provider returned null; for example, itemPosition 3 inserts at 3 and
        // leaves the caller with 4.
        return popupMenu.InsertButtonIfNotNull(openInWebButton, itemPosition++);
    }

    /// <summary>
    /// Same as the overload above, for callers that hold only an id and an object type instead of a
    /// grid row object.
    /// </summary>
    protected int AddOpenInWebButton(int gridObjectId, SharedObjectTypeEnum.ObjectType gridObjectType, ref int itemPosition)
    {
        IObjectTypeUISupport objectType = gridObjectType.GetUISupport();
        BarButtonItem openInWebButton = popupMenuButtonsProvider.GetOpenInWebButton(barManager, gridObjectId, gridObjectType, summaryUserControl.Node.ContainerId, summaryUserControl.Node.ContainerClass, objectType?.IsOpenInWebSupported ?? false);
        return popupMenu.InsertButtonIfNotNull(openInWebButton, itemPosition++);
    }

    protected int AddGenerateAIDescriptionInWebButton(int gridObjectId, SharedObjectTypeEnum.ObjectType gridObjectType, ref int itemPosition)
    {
        IObjectTypeUISupport objectType = gridObjectType.GetUISupport();
        // This button is gated by the same IsOpenInWebSupported flag as the open-in-web buttons.
        BarButtonItem openInWebButton = popupMenuButtonsProvider.GetGenerateAIDescriptionInWebButton(barManager, gridObjectId, gridObjectType, summaryUserControl.Node.ContainerId, summaryUserControl.Node.ContainerClass, objectType?.IsOpenInWebSupported ?? false);
        return popupMenu.InsertButtonIfNotNull(openInWebButton, itemPosition++);
    }
    protected int AddViewHistoryButton(ref int itemPosition)
    {
        BarButtonItem viewHistoryButton = popupMenuButtonsProvider.GetViewHistoryButton(barManager, gridView, summaryUserControl);
        return popupMenu.InsertButtonIfNotNull(viewHistoryButton, itemPosition++);
    }

    protected void AddRemoveFromRepositoryButton(DBTreeNode dbTreeNode, ref int itemPosition)
    {
        // Nodes inside a linkable container, other than the container itself, get no remove
        // button, and itemPosition is then left unchanged.
        if (dbTreeNode.IsInLinkableContainer && !dbTreeNode.IsLinkableContainer)
            return;
        SharedObjectTypeEnum.ObjectType objectType = dbTreeNode.ObjectType;
        BarButtonItem removeFromRepositoryButton = popupMenuButtonsProvider.GetRemoveFromRepositoryButton(barManager, gridView, objectType);
        popupMenu.InsertButtonIfNotNull(removeFromRepositoryButton, itemPosition++);

    }

    /// <summary>
    /// Starts a group at the link after index, so the separator falls between index and index + 1.
    /// Negative indexes, and indexes with no following link, are ignored; with 3 links, index 1
    /// marks link 2 and index 2 does nothing.
    /// </summary>
    protected void BeginGroup(int index)
    {
        var links = popupMenu.ItemLinks;
        if (index < 0)
            return;

        if (index >= links.Count - 1)
            return;
        popupMenu.ItemLinks[index + 1].BeginGroup = true;
    }

    public void BeginGroupBeforeRemoveFromRepository()
    {
        // A menu with a single item needs no separator.
        if (popupMenu.ItemLinks.Count < 2)
            return;

        // Matches on the exact caption text, and only the first matching link is marked.
        var link = popupMenu.ItemLinks.FirstOrDefault(x => x.Caption == "Remove from repository");
        if (link == null)
            return;
        link.BeginGroup = true;
    }
}
