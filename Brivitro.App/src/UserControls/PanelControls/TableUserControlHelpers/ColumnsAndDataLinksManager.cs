/*
 * Shows the objects linked to the lookup given by termObjectId, listing columns linked to it and
 * objects with data links together in one binding list. GetDataSource builds that list,
 * SetGridDataSource refreshes column value counts, binds the list and then runs the
 * afterSettingDataSource callback. Deleting a column row only flags it: CustomFilterRow hides
 * flagged rows, and SaveDataLinks unlinks their ids after the base save.
 */
using DevExpress.Data;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Enums;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.TreeListSorters;
using Brivitro.App.UI.Tools;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Lookups;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.UserControls.PanelControls.BaseControls;

namespace Brivitro.App.UserControls.PanelControls.TableUserControlHelpers
{
    public class ColumnsAndDataLinksManager : DataLinksManager
    {
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;


        /// <summary>
        /// Returns null until GetDataSource has built the list. The query is lazy, so it reads the
        /// IsDeleted flags at the moment it is enumerated. Flagged rows without an ElementId are
        /// left out.
        /// </summary>
        public IEnumerable<int> DeletedColumnsIds
        {
            get => allLinkedObjects?.OfType<LinkedColumnObject>()
                    .Where(x => x.IsDeleted && x.ElementId.HasValue)
                    .Select(x => x.ElementId.Value);
        }

        /// <summary>
        /// Holds LinkedColumnObject rows followed by the data-linked objects. Rebuilt on every
        /// GetDataSource call, so deleted flags that have not been saved are lost on reload.
        /// </summary>
        BindingList<IObjectLinkedToLookup> allLinkedObjects;

        protected override string EditLinksButtonCaption => "Edit linked Columns and Terms";

        protected override Image EditLinksButtonGlyph => Brivitro.Resources.Resources.add_link_lookup_16;

        /// <summary>
        /// Public callback that runs after the grid is bound; it may be left null.
        /// </summary>
        public Action afterSettingDataSource;


        public ColumnsAndDataLinksManager(BasePanelControl basePanelControl, BaseDocument dataLinksBaseDocument, ITermAddingManager termAddingManager, INavigationController navigationController,
            IObjectViewer objectViewer, IUnlinkingConfirmationService unlinkingConfirmationService, IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService)
            : base(basePanelControl, dataLinksBaseDocument, termAddingManager, navigationController, objectViewer, unlinkingConfirmationService)
        {
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
        }

        protected override void GetDataSource()
        {
            base.GetDataSource();
            allLinkedObjects = new BindingList<IObjectLinkedToLookup>();
            foreach (var element in StaticData.UnitOfWork.Lookups.GetLinkedColumns(termObjectId))
            {
                allLinkedObjects.Add(element);
                // Each column row takes the current showSchema setting, so it has to be set again
                // whenever the list is reloaded.
                element.ContextShowSchema = showSchema;
            }

            // Data-linked objects are added after the linked columns, so columns come first in the
            // list order.
            objectsWithDataLink.ForEach(x => allLinkedObjects.Add(x));
        }

        protected override void SetGridDataSource()
        {
            // Counts are refreshed before binding, so the grid shows up-to-date values on its
            // first paint.
            RefreshLookupValuesCount();
            dataLinksGrid.DataSource = allLinkedObjects;
            afterSettingDataSource?.Invoke();
        }

        public void RefreshLookupValuesCount()
        {
            // Nothing to count before the list is built or when nothing is linked.
            if (allLinkedObjects == null || allLinkedObjects.Count == 0)
                return;
            LookupsHelper.RefreshLookupValuesCount(termObjectId, allLinkedObjects?.OfType<LinkedColumnObject>());
        }

        protected override void GetLinkedObjectIcon(CustomColumnDataEventArgs e)
        {
            base.GetLinkedObjectIcon(e);
            if (e.Row is LinkedColumnObject linkedColumnObject)
            {
                // Replaces the icon the base chose, using the column's current type, subtype and
                // source.
                e.Value = IconsSupport.GetObjectIcon(linkedColumnObject.CurrentType, linkedColumnObject.CurrentSubtype, linkedColumnObject.CurrentSource);
            }
        }

        /// <summary>
        /// useFocusedObjectId is not used here. The dialog's own result is discarded and OK is
        /// returned in every case.
        /// </summary>
        protected override DialogResult ShowAddOrEditLinks(bool useFocusedObjectId)
        {
            using (var form = new AddLinksToLookupForm(dataProfilingService, dataProfilingManagerService))
            {
                form.SetParameters(termObjectId, null);
                form.ShowDialog();
                return DialogResult.OK;
            }
        }

        protected override void AfterAddingOrEditingLinks()
        {
            // The extra refresh runs only when the host panel is a LookupUserControl; any other
            // host skips it.
            base.AfterAddingOrEditingLinks();
            (basePanelControl as LookupUserControl)?.RefreshLookupValues(true, true, true);
        }

        protected override void ProcessDeletingLink(object selectedRow)
        {
            base.ProcessDeletingLink(selectedRow);
            if (selectedRow is LinkedColumnObject linkedColumnObject)
            {
                // Soft delete: the row stays in allLinkedObjects so SaveDataLinks can find it
                // later, and CustomFilterRow hides it meanwhile.
                linkedColumnObject.IsDeleted = true;
            }
        }

        /// <summary>
        /// Returns false whenever objectsWithDataLink is null, even if the base save succeeded.
        /// </summary>
        protected override bool SaveDataLinks(Form owner = null)
        {
            var result = base.SaveDataLinks(owner);
            if (objectsWithDataLink != null)
            {
                // The query is lazy, so it is enumerated twice: once inside LinkColumnsToLookup
                // and again by Any() below.
                var columnIdsToUnlink = allLinkedObjects
                    ?.OfType<LinkedColumnObject>()
                    .Where(x => x.IsDeleted && x.ElementId.HasValue)
                    .Select(x => x.ElementId.Value);

                bool unlinked;
                try
                {
                    // Calling with a null first argument is the unlinking step for the flagged
                    // column ids, as the error message below shows.
                    StaticData.UnitOfWork.Lookups.LinkColumnsToLookup(null, columnIdsToUnlink);
                    unlinked = true;
                }
                catch (Exception ex)
                {
                    // The progress form is closed before the error is reported, so the message is
                    // not left behind it.
                    ProgressWaitFormInvoker.CloseProgressWaitForm();
                    GeneralExceptionHandling.Handle(ex, $"Error while unlinking columns to Lookup:", owner);
                    unlinked = false;
                }

                // Examples: the base returns false and two ids are unlinked, giving true. With no
                // flagged ids the base result is returned. If unlinking fails, the base result is
                // returned as well.
                return (unlinked && columnIdsToUnlink.Any()) || result;
            }

            return false;
        }

        protected override void CustomFilterRow(RowFilterEventArgs e, object row)
        {
            base.CustomFilterRow(e, row);
            if (row is LinkedColumnObject linkedColumnObject && linkedColumnObject.IsDeleted)
            {
                // Handled stops the grid's own filter from deciding, so the row stays hidden even
                // if it matches the active filter.
                e.Visible = false;
                e.Handled = true;
            }
        }
    }
}
