/*
 * Builds the context menu for report rows in a summary grid. SetParameters stores a report type
 * name, which the BeforePopup handler must be able to convert to an object type; if the conversion
 * fails, the handler adds nothing. Otherwise the handler finds the row's node and inserts
 * open-in-web, add, bulk add, design (single selection only), term, history, unlink and remove
 * buttons. It then starts groups from the returned indexes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.MenuTree;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;
using Brivitro.Resources;
using System;
using System.ComponentModel;
using Brivitro.App.Tools.UI;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Configuration.Helpers;

namespace Brivitro.App.UserControls.PopupMenuManagers
{
    public class ReportSummaryPopupManager : TermsLinkableSummaryPopupManager
    {
        /// <summary>
        /// This field is set only through SetParameters. A name that StringToType cannot convert
        /// keeps the menu from being filled, so SetParameters has to run before the menu opens.
        /// </summary>
        private string reportType;

        public ReportSummaryPopupManager(ISummaryUserControl summaryUserControl, IObjectsAddingManager objectsAddingManager, INavigationController navigationController,
            IPopupMenuButtonsProvider popupMenuButtonsProvider, BulkCopyGridUserControl gridView, PopupMenu popupMenu, BarManager barManager)
            : base(summaryUserControl, navigationController, objectsAddingManager, popupMenuButtonsProvider, gridView, popupMenu, barManager)
        {
        }

        public void SetParameters(string reportType)
        {
            this.reportType = reportType;
        }

        public override void Setup()
        {
            base.Setup();
            popupMenu.BeforePopup += (object sender, CancelEventArgs e) =>
            {
                var dataObject = (gridView as ColumnView)?.GetFocusedRow() as RegularObjectForSummaryView;

                if (dataObject == null)
                    return;

                // reportType only gates the handler and feeds GetUISupport; the node lookup below
                // uses the row's own object type instead.
                var objectType = SharedObjectTypeEnum.StringToType(reportType);

                if (objectType == null)
                    return;

                var node = navigationController.FindObjectNode(dataObject.Id, dataObject.ObjectTypeEnum)
                    ?.ToDBTreeNode();

                if (node == null) return;

                ObjectTypeHelper.GetUISupport(objectType.Value);

                int currentIndex = 0;
                AddOpenInWebButton(dataObject.Id, dataObject.ObjectTypeEnum, ref currentIndex);

                var addButton = popupMenuButtonsProvider.GetAddObjectButton(barManager, node);
                int objectGroupIndex = popupMenu.InsertButtonIfNotNull(addButton, currentIndex++);
                var bulkAddButton = popupMenuButtonsProvider.GetBulkAddObjectsButton(barManager, node);
                int bulkObjectGroupIndex = popupMenu.InsertButtonIfNotNull(bulkAddButton, currentIndex++);

                // The design button's index is not kept, so unlike the object and term sections it
                // does not start a group of its own.
                if (gridView.SelectedRowsCount == 1)
                {
                    var designProcedureButton = popupMenuButtonsProvider.GetDesignRegularObjectButton(barManager, node);
                    popupMenu.InsertButtonIfNotNull(designProcedureButton, currentIndex++);
                }

                int termGroupBeforeIndex = AddAddLinkedTermsButton(ref currentIndex);
                int termGroupAfterIndex = AddEditLinkedTermsButton(node, ref currentIndex);

                AddViewHistoryButton(ref currentIndex);

                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, node), ++currentIndex);
                AddRemoveFromRepositoryButton(node, ref currentIndex);

                BeginGroupBeforeRemoveFromRepository();
                OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
                // Math.Max picks one group start per section. For example, if add returns 1 and
                // bulk add returns 2, the group starts at 2.
                BeginGroup(Math.Max(objectGroupIndex, bulkObjectGroupIndex));
                BeginGroup(Math.Max(termGroupBeforeIndex, termGroupAfterIndex));
            };
        }
    }
}
