/*
 * Fills the right-click menu of a table summary grid with actions for the focused row each time
 * the menu is about to open. SetParameters stores the summary's object type as a string, and the
 * BeforePopup handler attached in Setup reads it at that moment, so a later SetParameters call
 * changes the next popup. The handler inserts buttons in order using one shared position counter
 * and keeps the positions it gets back. Once all buttons are in, those positions decide where
 * group separators go. The web, linked-term, history and repository buttons come from the
 * inherited helpers.
 */
using System;
using DevExpress.XtraBars;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.UserControls.PopupMenuManagers;

public class TableSummaryPopupManager : TermsLinkableSummaryPopupManager
{
    /// <summary>
    /// Consulted on every popup; when it reports profiling as disabled, no profiling button is
    /// offered.
    /// </summary>
    private readonly IDataProfilingManagerService dataProfilingManagerService;
    /// <summary>
    /// Type name of the listed objects, parsed by SharedObjectTypeEnum.StringToType when the menu
    /// opens; if it does not parse, the handler stops before adding any of its buttons.
    /// </summary>
    private string tableType;

    public TableSummaryPopupManager(ISummaryUserControl summaryUserControl,
            INavigationController navigationController,
            IObjectsAddingManager objectsAddingManager,
            IPopupMenuButtonsProvider popupMenuButtonsProvider,
            IDataProfilingManagerService dataProfilingManagerService,
            BulkCopyGridUserControl gridView,
            PopupMenu popupMenu,
            BarManager barManager)
            : base(summaryUserControl,
                  navigationController,
                  objectsAddingManager,
                  popupMenuButtonsProvider,
                  gridView,
                  popupMenu,
                  barManager)
    {
        this.dataProfilingManagerService = dataProfilingManagerService;
    }

    public void SetParameters(string tableType)
    {
        this.tableType = tableType;
    }

    public override void Setup()
    {
        base.Setup();

        // Calling Setup again would attach a second handler and insert every button twice.
        popupMenu.BeforePopup += (sender, e) =>
        {
            // Nothing is added when the grid is missing or the focused row is not a summary
            // object.
            if (gridView?.GetFocusedRow() is not RegularObjectForSummaryView dataObject)
                return;

            // The summary's own type drives the type-specific choices below, while the tree lookup
            // uses the row's own type.
            ObjectType? objectTypeEnum = SharedObjectTypeEnum.StringToType(tableType);
            if (!objectTypeEnum.HasValue)
                return;

            // Most buttons act on the navigation tree node, so a row with no node gets no buttons
            // from this handler.
            var dbTreeNode = navigationController.FindObjectNode(dataObject.Id, dataObject.ObjectTypeEnum)?.ToDBTreeNode();
            if (dbTreeNode == null)
                return;

            var uiSupport = ObjectTypeHelper.GetUISupport(objectTypeEnum.Value);

            // The counter is passed by ref so the inherited helpers can move it past what they
            // insert.
            int itemPosition = 0;

            AddOpenInWebButton(dataObject, ref itemPosition);
            if (objectTypeEnum == ObjectType.Procedure || objectTypeEnum == ObjectType.Function)
            {
                AddGenerateAIDescriptionInWebButton(dataObject.Id, dataObject.ObjectTypeEnum, ref itemPosition);
            }

            BarItem addObjectButton = popupMenuButtonsProvider.GetAddObjectButton(barManager, dbTreeNode);
            var addObjectPosition = PopupMenus.InsertButtonIfNotNull(popupMenu, addObjectButton, itemPosition++);

            var bulkAddObjectButtonsGroup = popupMenuButtonsProvider.GetBulkAddObjectsButton(
                    barManager,
                    dbTreeNode);
            var bulkAddObjectPosition = PopupMenus.InsertButtonIfNotNull(popupMenu, bulkAddObjectButtonsGroup, itemPosition++);

            // The value stays -1 when the branch is skipped, so it never wins the Math.Max below
            // over a real position.
            int designRegularObjectPosition = -1;
            // Design is offered only for a single selected row whose table has no multi-level
            // columns.
            if (gridView.SelectedRowsCount == 1 && !StaticData.UnitOfWork.Table.HasMultipleLevelColumns(dataObject.Id))
            {
                BarItem designRegularObjectButton = popupMenuButtonsProvider.GetDesignRegularObjectButton(
                        barManager,
                        dbTreeNode);
                designRegularObjectPosition = PopupMenus.InsertButtonIfNotNull(popupMenu, designRegularObjectButton, itemPosition++);
            }

            int profileTableButtonPosition = -1;
            if (!this.dataProfilingManagerService.DataProfilingIsDisabled
                && DataProfilingUtils.ObjectCanBeProfiled(objectTypeEnum))
            {
                // Several selected rows under a database get one grid-wide profiling button. A
                // single row gets the per-table button, provided the row itself can be profiled
                // and has no multi-level columns. Other cases get no profiling button.
                if (gridView.SelectedRowsCount > 1
                    && dbTreeNode.GetClosestParentNodeOfType(ObjectType.Database) != null)
                {
                    var profileTableButton = popupMenuButtonsProvider.GetDataProfilingButton(barManager, gridView);
                    profileTableButtonPosition = PopupMenus.InsertButtonIfNotNull(popupMenu, profileTableButton, itemPosition++);
                }
                else if (gridView.SelectedRowsCount == 1
                    && DataProfilingUtils.ObjectCanBeProfiled(dataObject)
                    && !StaticData.UnitOfWork.Table.HasMultipleLevelColumns(dataObject.Id))
                {
                    var profileTableButton = popupMenuButtonsProvider.GetProfileTableButton(barManager, dbTreeNode);
                    profileTableButtonPosition = PopupMenus.InsertButtonIfNotNull(popupMenu, profileTableButton, itemPosition++);
                }
            }

            var addLinkedTermPosition = AddAddLinkedTermsButton(ref itemPosition);
            var editLinkedTermPosition = AddEditLinkedTermsButton(dbTreeNode, ref itemPosition);
            AddViewHistoryButton(ref itemPosition);

            var unlinkObjectButton = popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, dbTreeNode);
            PopupMenus.InsertButtonIfNotNull(popupMenu, unlinkObjectButton, ++itemPosition);

            AddRemoveFromRepositoryButton(dbTreeNode, ref itemPosition);

            // Separators are set once every button is in place. Each pair uses its later position;
            // for example, design skipped (-1) with profiling at 4 gives 4.
            BeginGroupBeforeRemoveFromRepository();
            OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
            BeginGroup(Math.Max(addObjectPosition, bulkAddObjectPosition));
            BeginGroup(Math.Max(designRegularObjectPosition, profileTableButtonPosition));
            BeginGroup(Math.Max(addLinkedTermPosition, editLinkedTermPosition));
        };
    }
}
