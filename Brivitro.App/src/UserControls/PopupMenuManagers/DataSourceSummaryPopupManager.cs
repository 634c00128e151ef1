/*
 * Builds the right-click menu for the data source summary grid. Each time the menu opens, after
 * the base handler has cleared it, the focused row's database is resolved to a tree node. Provider
 * buttons are then inserted in order at a running position: common navigation buttons first, then
 * buttons chosen by the node's container class, then history, refresh, unlink and remove. The
 * profiling service is read only to hide the profiling button when profiling is disabled.
 */
using System.ComponentModel;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Documentations;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.PopupMenuManagers;
public class DataSourceSummaryPopupManager : BaseSummaryPopupManager
{
    /// <summary>
    /// Read only for its DataProfilingIsDisabled flag while the menu is built.
    /// </summary>
    private IDataProfilingManagerService dataProfilingService;

    public DataSourceSummaryPopupManager(ISummaryUserControl summaryUserControl, IObjectsAddingManager objectsAddingManager, INavigationController navigationController, IPopupMenuButtonsProvider popupMenuButtonsProvider, IDataProfilingManagerService dataProfilingManagerService, BulkCopyGridUserControl gridView, PopupMenu popupMenu, BarManager barManager) : base(summaryUserControl, navigationController, objectsAddingManager, popupMenuButtonsProvider, gridView, popupMenu, barManager)
    {
        dataProfilingService = dataProfilingManagerService;
    }

    public override void Setup()
    {
        base.Setup();
        popupMenu.BeforePopup += new CancelEventHandler((obj, sender) =>
        {
            // Only DocumentationObject rows produce buttons; for any other row, or a null grid,
            // the menu stays as the base handler left it, empty.
            if (!(gridView?.GetFocusedRow() is DocumentationObject dbObject))
                return;

            DBTreeNode contextNode;
            // Outside a linkable container the database is looked up as a container node, and
            // inside one as an object node; both lookups use the row's DatabaseId.
            if (summaryUserControl.Node?.ParentLinkableContainerNode == null)
                contextNode = navigationController.FindContainerNode(dbObject.DatabaseId, SharedObjectTypeEnum.ObjectType.DatabaseGroup)?.ToDBTreeNode();
            else
                contextNode = navigationController.FindObjectNode(dbObject.DatabaseId, SharedObjectTypeEnum.ObjectType.DatabaseGroup)?.ToDBTreeNode();

            // When no tree node matches, no buttons are added.
            if (contextNode == null)
                return;

            // Because of the pre-increment, the first button goes to position 1. Each later call
            // advances i even if the provider returned null, so every StartGroupBefore call
            // receives the position just used.
            var i = 0;
            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetOpenInWebButton(barManager, contextNode, true), ++i);
            // A null summary node counts as not being in a linkable container, so it gets the
            // add-source and add-object buttons.
            if (summaryUserControl.Node?.IsInLinkableContainer != true)
            {
                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetAddSourceButton(barManager), ++i);
                popupMenu.StartGroupBefore(i);
                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetAddObjectButton(barManager, contextNode), ++i);
                popupMenu.StartGroupBefore(i);
            }
            else
            {
                // Inside a linkable container, the two add buttons are replaced by a single
                // go-to-context button.
                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGoToObjectContextButton(barManager, contextNode), ++i);
                popupMenu.StartGroupBefore(i);
            }

            // Container classes other than Database and CloudResource add nothing here and go
            // straight to the shared tail below.
            switch (contextNode.ContainerClass)
            {
                case SharedDatabaseClassEnum.DatabaseClass.Database:
                    // Excel file sources never get profiling, and they also skip the
                    // connection-string copy below.
                    if (contextNode.ContainerDatabaseType != SharedDatabaseTypeEnum.DatabaseType.ExcelFile && dataProfilingService.DataProfilingIsDisabled == false)
                    {
                        popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDataProfilingButton(barManager, contextNode), ++i);
                        popupMenu.StartGroupBefore(i);
                    }
                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetImportChangesButton(barManager, contextNode, false), ++i);
                    popupMenu.StartGroupBefore(i);
                    if (contextNode.ContainerDatabaseType != SharedDatabaseTypeEnum.DatabaseType.ExcelFile)
                    {
                        popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCopyConnectionStringButton(barManager, contextNode), ++i);
                    }

                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGenerateDocumentationButton(barManager, contextNode), ++i);
                    popupMenu.StartGroupBefore(i);
                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetCopyDescriptionsButton(barManager, contextNode), ++i);
                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDisplaySchemaButton(barManager, contextNode), ++i);
                    popupMenu.StartGroupBefore(i);
                    break;
                // Cloud resources get only the import, documentation and schema buttons.
                case SharedDatabaseClassEnum.DatabaseClass.CloudResource:
                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetImportChangesButton(barManager, contextNode, false), ++i);
                    popupMenu.StartGroupBefore(i);
                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetGenerateDocumentationButton(barManager, contextNode), ++i);
                    popupMenu.StartGroupBefore(i);
                    popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetDisplaySchemaButton(barManager, contextNode), ++i);
                    popupMenu.StartGroupBefore(i);
                    break;
            }

            // Shared tail for every container class.
            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetViewHistoryButton(barManager, gridView, summaryUserControl), ++i);
            popupMenu.StartGroupBefore(i);

            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetRefreshItemButton(barManager, contextNode), ++i);
            popupMenu.StartGroupBefore(i);

            popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, contextNode), ++i);

            // May add nothing and leave i unchanged, following the base rule for linkable
            // containers.
            AddRemoveFromRepositoryButton(contextNode, ref i);

            // Runs last so that it sees the whole rebuilt menu when setting its grouping.
            Configuration.Helpers.OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
        });
    }

}
