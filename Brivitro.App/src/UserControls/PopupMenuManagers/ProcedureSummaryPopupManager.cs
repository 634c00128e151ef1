/*
 * Builds the context menu for a grid of procedure-like objects. The constructor creates Add and
 * Design procedure buttons that forward their clicks as AddProcedureEvent and
 * DesignProcedureEvent. Setup's BeforePopup handler reads the focused RegularObjectForSummaryView
 * and finds its node by the row's own Id and object type. It then inserts open-in-web, add, bulk
 * add, design (single selection only), term, history, unlink and remove buttons. Groups are
 * started afterwards from the indexes the inserts returned.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.MenuTree;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Common.Objects;
using System;
using Brivitro.Shared.Enums;
using Brivitro.Resources;
using System.ComponentModel;
using Brivitro.App.Tools.UI;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Configuration.Helpers;

namespace Brivitro.App.UserControls.PopupMenuManagers
{
    public class ProcedureSummaryPopupManager : TermsLinkableSummaryPopupManager
    {
        protected BarButtonItem addNewBarButtonItem;
        protected BarButtonItem designProcedureBarButtonItem;
        public event ItemClickEventHandler AddProcedureEvent;
        public event ItemClickEventHandler DesignProcedureEvent;

        public ProcedureSummaryPopupManager(ISummaryUserControl summaryUserControl, IObjectsAddingManager objectsAddingManager, INavigationController navigationController,
            IPopupMenuButtonsProvider popupMenuButtonsProvider, BulkCopyGridUserControl gridView, PopupMenu popupMenu, BarManager barManager)
            : base(summaryUserControl, navigationController, objectsAddingManager, popupMenuButtonsProvider, gridView, popupMenu, barManager)
        {
            // Both items are built once here and raise the public events below; the menu itself is
            // filled with buttons from the provider.
            addNewBarButtonItem = new BarButtonItem(this.barManager, "Add");
            addNewBarButtonItem.ImageOptions.Image = Resources.Resources.procedure_add_16;
            addNewBarButtonItem.ItemClick += (s, e) =>
            {
                // The event is raised with this manager as sender, and nothing happens when no
                // handler is attached.
                this.AddProcedureEvent?.Invoke(this, e);
            };

            designProcedureBarButtonItem = new BarButtonItem(this.barManager, "Design procedure");
            designProcedureBarButtonItem.ImageOptions.Image = Resources.Resources.edit_16;
            designProcedureBarButtonItem.ItemClick += (s, e) =>
            {
                this.DesignProcedureEvent?.Invoke(this, e);
            };
        }

        public override void Setup()
        {
            base.Setup();
            popupMenu.BeforePopup += (object sender, CancelEventArgs e) =>
            {
                var dataObject = (gridView as ColumnView)?.GetFocusedRow() as RegularObjectForSummaryView;

                if (dataObject == null)
                    return;

                // The object type comes from the row itself, so the lookup follows whatever
                // regular object type the focused row has.
                var node = navigationController.FindObjectNode(dataObject.Id, dataObject.ObjectTypeEnum)
                    ?.ToDBTreeNode();

                if (node == null) return;

                int currentIndex = 0;
                AddOpenInWebButton(dataObject.Id, dataObject.ObjectTypeEnum, ref currentIndex);

                var addButton = popupMenuButtonsProvider.GetAddObjectButton(barManager, node);
                int objectGroupIndex = popupMenu.InsertButtonIfNotNull(addButton, currentIndex++);
                var bulkAddButton = popupMenuButtonsProvider.GetBulkAddObjectsButton(barManager, node);
                // The add and bulk-add indexes are later combined with Math.Max, so a single group
                // starts at whichever of the two returned the larger index.
                int bulkObjectGroupIndex = popupMenu.InsertButtonIfNotNull(bulkAddButton, currentIndex++);

                // This remains -1 unless exactly one row is selected, because the design button is
                // offered only for a single object.
                int procedureGroupIndex = -1;
                if (gridView.SelectedRowsCount == 1)
                {
                    var designProcedureButton = popupMenuButtonsProvider.GetDesignRegularObjectButton(barManager, node);
                    procedureGroupIndex = popupMenu.InsertButtonIfNotNull(designProcedureButton, currentIndex++);
                }

                // The two term helpers return separate indexes, and only their maximum is used as
                // the start of the term group.
                int termGroupBeforeIndex = AddAddLinkedTermsButton(ref currentIndex);
                int termGroupAfterIndex = AddEditLinkedTermsButton(node, ref currentIndex);

                AddViewHistoryButton(ref currentIndex);

                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, node), ++currentIndex);
                AddRemoveFromRepositoryButton(node, ref currentIndex);

                // All group markers are set after the last insert.
                BeginGroupBeforeRemoveFromRepository();
                OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
                BeginGroup(Math.Max(objectGroupIndex, bulkObjectGroupIndex));
                BeginGroup(procedureGroupIndex);
                BeginGroup(Math.Max(termGroupBeforeIndex, termGroupAfterIndex));
            };
        }
    }
}
