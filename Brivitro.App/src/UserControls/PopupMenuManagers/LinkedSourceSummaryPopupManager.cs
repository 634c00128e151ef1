/*
 * Builds the context menu for rows of linked sources. On every BeforePopup the handler takes the
 * focused LinkedSourceSummaryRow, finds its object node, and inserts open-in-web, add,
 * go-to-data-source, unlink and remove buttons, using helpers from the base class. Group
 * separators are set only after all inserts, from the indexes the insert calls returned.
 */
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.Classes.Synchronize.LinkedSources;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.PopupMenuManagers
{
    public class LinkedSourceSummaryPopupManager : TermsLinkableSummaryPopupManager
    {
        public LinkedSourceSummaryPopupManager(ISummaryUserControl summaryUserControl, IObjectsAddingManager objectsAddingManager, INavigationController navigationController, IPopupMenuButtonsProvider popupMenuButtonsProvider, BulkCopyGridUserControl gridView, PopupMenu popupMenu, BarManager barManager) : base(summaryUserControl, navigationController, objectsAddingManager, popupMenuButtonsProvider, gridView, popupMenu, barManager)
        {
        }
        public override void Setup()
        {
            base.Setup();
            popupMenu.BeforePopup += (object sender, CancelEventArgs e) =>
            {
                var linkedSource = (gridView as ColumnView)?.GetFocusedRow() as LinkedSourceSummaryRow;

                if (linkedSource == null)
                    return;

                // A row whose node cannot be found in the navigation tree gets no buttons from
                // this handler.
                var node = navigationController.FindObjectNode(linkedSource.Id, SharedObjectTypeEnum.ObjectType.LinkedSource)
                    ?.ToDBTreeNode();

                if (node == null) return;

                ObjectTypeHelper.GetUISupport(SharedObjectTypeEnum.ObjectType.LinkedSource);

                int currentIndex = 0;
                AddOpenInWebButton(linkedSource.Id, SharedObjectTypeEnum.ObjectType.LinkedSource, ref currentIndex);

                var addStandaloneObjectButton = popupMenuButtonsProvider.GetAddObjectButton(barManager, node);
                // This is a post-increment, so the add button takes the slot where
                // AddOpenInWebButton left the counter, and the counter then moves past it.
                _ = popupMenu.InsertButtonIfNotNull(addStandaloneObjectButton, currentIndex++);

                BarButtonItem goToDataSourceButton = popupMenuButtonsProvider.GetGoToDataSourceButton(barManager, node);
                // The returned index is kept so that a group can start at the go-to-data-source
                // button once every button is in place.
                int unlinkObjectGroupIndex = popupMenu.InsertButtonIfNotNull(goToDataSourceButton, currentIndex++);

                _ = popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, node), ++currentIndex);
                AddRemoveFromRepositoryButton(node, ref currentIndex);
                BeginGroupBeforeRemoveFromRepository();
                BeginGroup(unlinkObjectGroupIndex);
                OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
            };
        }
    }
}
