/*
 * Builds the context menu for a grid of lookups. The constructor creates three bar buttons whose
 * clicks are forwarded as EditLookupEvent, LinkColumnTermEvent and PreviewValuesEvent, with this
 * manager as sender. Setup adds a BeforePopup handler that inserts provider buttons for the
 * focused lookup row: open in web, add, per-lookup actions when exactly one row is selected, term
 * linking, history, unlink and remove. Each section records the largest index its inserts return,
 * and groups are started from those indexes once the menu is filled.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.MenuTree;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Model.Data.Lookups;
using System;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.App.Tools.UI;
using System.ComponentModel;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.Configuration.Helpers;

namespace Brivitro.App.UserControls.PopupMenuManagers
{
    public class LookupSummaryPopupManager : TermsLinkableSummaryPopupManager
    {
        /// <summary>
        /// Each of these items is created once in the constructor, and clicking one raises the
        /// matching public event below.
        /// </summary>
        protected BarButtonItem editLookupValuesBarButtonItem;
        protected BarButtonItem linkColumnTermBarButtonItem;
        protected BarButtonItem previewValuesBarButtonItem;
        public event ItemClickEventHandler EditLookupEvent;
        public event ItemClickEventHandler LinkColumnTermEvent;
        public event ItemClickEventHandler PreviewValuesEvent;

        public LookupSummaryPopupManager(ISummaryUserControl summaryUserControl, IObjectsAddingManager objectsAddingManager, INavigationController navigationController,
            IPopupMenuButtonsProvider popupMenuButtonsProvider,
            BulkCopyGridUserControl gridView, PopupMenu popupMenu, BarManager barManager)
            : base(summaryUserControl, navigationController, objectsAddingManager, popupMenuButtonsProvider, gridView, popupMenu, barManager)
        {
            editLookupValuesBarButtonItem = new BarButtonItem(this.barManager, "Edit Lookup values");
            editLookupValuesBarButtonItem.ImageOptions.Image = Resources.Resources.lookup_design_16;
            editLookupValuesBarButtonItem.ItemClick += (s, e) =>
            {
                // The event is invoked null-conditionally, so with no subscriber the click does
                // nothing. The original click arguments are passed on unchanged.
                this.EditLookupEvent?.Invoke(this, e);
            };

            linkColumnTermBarButtonItem = new BarButtonItem(this.barManager, "Link column or term");
            linkColumnTermBarButtonItem.ImageOptions.Image = Resources.Resources.add_link_lookup_16;
            linkColumnTermBarButtonItem.ItemClick += (s, e) =>
            {
                this.LinkColumnTermEvent?.Invoke(this, e);
            };

            previewValuesBarButtonItem = new BarButtonItem(this.barManager, "Preview Lookup");
            previewValuesBarButtonItem.ImageOptions.Image = Resources.Resources.lookup_preview_16;
            previewValuesBarButtonItem.ItemClick += (s, e) =>
            {
                this.PreviewValuesEvent?.Invoke(this, e);
            };
        }

        public override void Setup()
        {
            base.Setup();
            popupMenu.BeforePopup += (object sender, CancelEventArgs e) =>
            {
                // When the focused row is not a LookupObjectWithoutDescription, or no row is
                // focused, the menu is left untouched.
                var lookup = (gridView as ColumnView)?.GetFocusedRow() as LookupObjectWithoutDescription;

                if (lookup == null)
                    return;

                var node = navigationController.FindObjectNode(lookup.Id, SharedObjectTypeEnum.ObjectType.Lookup)
                    ?.ToDBTreeNode();

                if (node == null) return;

                ObjectTypeHelper.GetUISupport(SharedObjectTypeEnum.ObjectType.Lookup);

                int currentIndex = 0;
                AddOpenInWebButton(lookup.Id, SharedObjectTypeEnum.ObjectType.Lookup, ref currentIndex);

                var addButton = popupMenuButtonsProvider.GetAddObjectButton(barManager, node);
                int objectGroupIndex = popupMenu.InsertButtonIfNotNull(addButton, currentIndex++);

                // This stays -1 unless exactly one row is selected, in which case BeginGroup later
                // receives -1.
                int lookupGroupIndex = -1;
                // Edit, preview and import act on a single lookup, so they are offered only when
                // exactly one row is selected.
                if (gridView.SelectedRowsCount == 1)
                {
                    var editLookupValuesButton = popupMenuButtonsProvider.GetEditLookupValuesButton(barManager, node);
                    // Math.Max keeps the largest index returned. For example, inserts returning 3,
                    // 4 and 5 leave 5, and -1 survives only if every insert returns something
                    // lower.
                    lookupGroupIndex = Math.Max(lookupGroupIndex, popupMenu.InsertButtonIfNotNull(editLookupValuesButton, currentIndex++));
                    var previewButton = popupMenuButtonsProvider.GetPreviewLookupButton(barManager, node);
                    lookupGroupIndex = Math.Max(lookupGroupIndex, popupMenu.InsertButtonIfNotNull(previewButton, currentIndex++));
                    var importLookupValuesButton = popupMenuButtonsProvider.GetImportLookupValuesButton(barManager, node);
                    lookupGroupIndex = Math.Max(lookupGroupIndex, popupMenu.InsertButtonIfNotNull(importLookupValuesButton, currentIndex++));
                }

                // The term section's index is the larger of the values returned by the
                // add-linked-terms helper and by the edit-links insert.
                int termGroupIndex = AddAddLinkedTermsButton(ref currentIndex);
                var editLinkButton = popupMenuButtonsProvider.GetEditLinksButton(barManager, node);
                termGroupIndex = Math.Max(termGroupIndex, popupMenu.InsertButtonIfNotNull(editLinkButton, currentIndex++));

                AddViewHistoryButton(ref currentIndex);

                popupMenu.InsertButtonIfNotNull(popupMenuButtonsProvider.GetUnlinkObjectFromDomainArea(barManager, node), ++currentIndex);
                AddRemoveFromRepositoryButton(node, ref currentIndex);

                // Groups are started only after every insert, using the indexes recorded along the
                // way.
                BeginGroupBeforeRemoveFromRepository();
                OpenInPortalButtons.BeginGroupAfterOpenInPortal(popupMenu);
                BeginGroup(objectGroupIndex);
                BeginGroup(lookupGroupIndex);
                BeginGroup(termGroupIndex);
            };
        }
    }
}
