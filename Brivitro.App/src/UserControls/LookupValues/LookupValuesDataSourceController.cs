/*
 * Keeps one list of lookup value rows and binds it to four grid tabs (approved, for review,
 * rejected, all), so every tab shows the same row objects. Loading replaces the list, rebinds
 * every grid, refreshes the tab badges, raises the callback and saves a snapshot of titles,
 * descriptions and custom fields for later history. Saving deletes the ids gathered in
 * DeletedRows, sends every row whose state is not unchanged, writes history against the snapshot,
 * records tracking and marks those rows unchanged. Status-change methods refresh only the tabs
 * whose contents can change and flag them as modified. Suggested descriptions and usage-count
 * columns are built on demand, and one instance is shared by all four grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Helpers.Controls;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.Lookups;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Lookups;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Helpers.EnumHelpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Enums;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Data.Glossary;
using Brivitro.App.Data.General.Results;
using Brivitro.App.DataProfiling.Services;

namespace Brivitro.App.UserControls.LookupValues
{
    /// <summary>
    /// Each method works on the four controls passed to the constructor, and the shared row list
    /// and history snapshots must come from the same RefreshLookupValues call for a save to compare
    /// against the right values.
    /// </summary>
    public class LookupValuesDataSourceController
    {

        #region constants

        /// <summary>
        /// Usage columns are added without forceSetup only up to this many linked columns; with 11
        /// linked columns and forceSetup false, no columns are added and the toggles are set off.
        /// </summary>
        private const int MAX_NUMBER_OF_AUTO_SHOWN_LINKED_COLUMNS = 10;

        #endregion

        #region events

        /// <summary>
        /// Invoked at the end of every rebind, after the grids and badges are updated; it is called
        /// directly, so it must be assigned before the first refresh or row deletion.
        /// </summary>
        public Action afterSettingDataSource;

        #endregion

        #region services

        /// <summary>
        /// Taken from StaticData at construction; the save uses it to delete the pending ids.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Built in the constructor over the same static unit of work; the save sends modified rows
        /// through it.
        /// </summary>
        private readonly ILookupsService lookupsService;
        private readonly IHistoryInserterService historyInserterService;

        #endregion

        #region fields

        /// <summary>
        /// Replaced with a new list on refresh and after deletions instead of being edited in
        /// place, and each replacement is bound again to all grids.
        /// </summary>
        private BindingList<LookupValueRow> lookupValuesRows;
        /// <summary>
        /// Keeps LoadSuggestedDescriptions from fetching again until SetDescriptionsNotLoaded
        /// resets it.
        /// </summary>
        private bool hasLoadedSuggestedDescriptions;
        /// <summary>
        /// Null until a refresh runs with a parent tab selected or forceRefresh set;
        /// LoadSuggestedDescriptions returns at once while it is null.
        /// </summary>
        private SuggestedDescriptionManager suggestedDescriptionManager;

        private readonly ApprovedLookupValuesUserControl approvedLookupValuesUserControl;
        private readonly ForReviewLookupValuesUserControl forReviewLookupValuesUserControl;
        private readonly RejectedLookupValuesUserControl rejectedLookupValuesUserControl;
        private readonly AllLookupValuesUserControl allLookupValuesUserControl;

        /// <summary>
        /// Holds the grids in the order the constructor reads them, so closing editors, rebinding
        /// and adding usage columns can loop over every tab.
        /// </summary>
        private readonly GridView[] allGridViews;
        /// <summary>
        /// Keyed by lookup value id, it holds custom field values as they were at load, and the
        /// save compares modified rows against it to write history.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, string>> customFieldsLookupValuesForHistory =
            new Dictionary<int, Dictionary<string, string>>();
        /// <summary>
        /// Keyed by lookup value id, it holds titles and descriptions as they were at load; the
        /// save writes history from it and TryGetHistory reads it.
        /// </summary>
        private readonly Dictionary<int, ObjectWithTitleAndDescription> titleAndDescriptionsLookupValuesForHistory =
            new Dictionary<int, ObjectWithTitleAndDescription>();
        /// <summary>
        /// Ids removed in the UI and waiting to be deleted on the next save; the list is cleared
        /// only once that delete succeeds.
        /// </summary>
        protected readonly BindingList<int> deletedRows = new BindingList<int>();

        #endregion

        #region properties

        public BindingList<LookupValueRow> LookupValuesRows => lookupValuesRows;
        public BindingList<int> DeletedRows => deletedRows;

        /// <summary>
        /// Values of approved rows that are not marked deleted, in descending ordinal-by-default
        /// string order; values "b", "a", "c" come out as "c", "b", "a".
        /// </summary>
        public List<string> ApprovedValuesForMapToEditor
            => LookupValuesRows.Where(x => x.Status != SynchronizeStateEnum.SynchronizeState.Deleted && x.IsApproved)
                .Select(x => x.Value)
                .OrderByDescending(x => x)
                .ToList();

        /// <summary>
        /// Counts distinct ValueStatus values among the rows, or 0 when the list is null; rows
        /// approved, approved, rejected give 2.
        /// </summary>
        public int GroupsCount => LookupValuesRows?.Select(x => x.ValueStatus).Distinct().Count() ?? 0;
        /// <summary>
        /// The negated group count; with 2 distinct statuses this is -2.
        /// </summary>
        public int RejectedGroupIndex => -GroupsCount;

        #endregion

        /// <summary>
        /// Each control's GridView is read here, so all four controls must have their grids created
        /// before construction.
        /// </summary>
        public LookupValuesDataSourceController(
            ApprovedLookupValuesUserControl approvedLookupValuesUserControl,
            ForReviewLookupValuesUserControl forReviewLookupValuesUserControl,
            RejectedLookupValuesUserControl rejectedLookupValuesUserControl,
            AllLookupValuesUserControl allLookupValuesUserControl,
            IHistoryInserterService historyInserterService,
            IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService)
        {
            // Starts with an empty list so the properties work before the first refresh.
            lookupValuesRows = new BindingList<LookupValueRow>();

            this.approvedLookupValuesUserControl = approvedLookupValuesUserControl;
            this.forReviewLookupValuesUserControl = forReviewLookupValuesUserControl;
            this.rejectedLookupValuesUserControl = rejectedLookupValuesUserControl;
            this.allLookupValuesUserControl = allLookupValuesUserControl;

            this.unitOfWork = StaticData.UnitOfWork;
            lookupsService = new LookupsService(StaticData.UnitOfWork, dataProfilingService, dataProfilingManagerService);
            this.historyInserterService = historyInserterService;

            allGridViews = new GridView[]
            {
                approvedLookupValuesUserControl.GridView, forReviewLookupValuesUserControl.GridView,
                rejectedLookupValuesUserControl.GridView, allLookupValuesUserControl.GridView
            };
        }

        public void RefreshLookupValues(
            int lookupId,
            bool forceRefresh,
            bool showHints,
            bool contextShowSchema,
            bool isAnyParentTabSelected,
            CustomFieldContainer customFieldsContainer,
            CustomFieldsSupport customFieldSupport)
        {
            // Reads the values from the database on every call and wraps each in a row that
            // carries the given custom field support.
            var lookupValues = StaticData.UnitOfWork.LookupValues.GetByLookupId(lookupId)
                .Select(v => new LookupValueRow(v, customFieldSupport))
                .ToList();
            // The new list replaces the old one; AfterSettingDataSource then points every grid at
            // it.
            lookupValuesRows = new BindingList<LookupValueRow>(lookupValues);
            AfterSettingDataSource();
            // The snapshot is taken right after binding and before any edit, so the history
            // dictionaries hold the values as loaded and the next save compares against them.
            BasicRow[] copiedRowsForHistory = LookupValuesRows?.ToArray();
            HistoryColumnsParametersLookupValuesHelper.SaveCopyColumnsParametersLookupValuesOfTitleDescriptionCustomFields(
                copiedRowsForHistory, customFieldsLookupValuesForHistory, titleAndDescriptionsLookupValuesForHistory);

            // Suggested descriptions are rebuilt only when a parent tab is selected or refresh is
            // forced; otherwise the existing manager and its row list are kept as they are.
            if (isAnyParentTabSelected || forceRefresh)
            {
                foreach (var row in LookupValuesRows)
                {
                    // Clears any suggestions on each row before the manager is rebuilt over this
                    // list.
                    row.SuggestedDescriptions.Clear();
                }
                suggestedDescriptionManager = SetSuggestedDescriptionManager(contextShowSchema, lookupId, customFieldsContainer);
                // With hints off the manager is created but not run, and the loaded flag keeps its
                // current value.
                if (showHints)
                {
                    suggestedDescriptionManager.GetSuggestedDescriptions();
                    hasLoadedSuggestedDescriptions = true;
                    approvedLookupValuesUserControl.SetDescriptionsLoaded();
                    forReviewLookupValuesUserControl.SetDescriptionsLoaded();
                    rejectedLookupValuesUserControl.SetDescriptionsLoaded();
                    allLookupValuesUserControl.SetDescriptionsLoaded();
                }
            }
        }

        /// <summary>
        /// Resetting the flag lets the next LoadSuggestedDescriptions call with hints on fetch
        /// again; each control is told so it can update its own display.
        /// </summary>
        public void SetDescriptionsNotLoaded()
        {
            hasLoadedSuggestedDescriptions = false;
            approvedLookupValuesUserControl.SetDescriptionsNotLoaded();
            forReviewLookupValuesUserControl.SetDescriptionsNotLoaded();
            rejectedLookupValuesUserControl.SetDescriptionsNotLoaded();
            allLookupValuesUserControl.SetDescriptionsNotLoaded();
        }

        /// <summary>
        /// Marks descriptions as loaded without fetching anything.
        /// </summary>
        public void SetDescriptionsLoaded()
        {
            hasLoadedSuggestedDescriptions = true;
            approvedLookupValuesUserControl.SetDescriptionsLoaded();
            forReviewLookupValuesUserControl.SetDescriptionsLoaded();
            rejectedLookupValuesUserControl.SetDescriptionsLoaded();
            allLookupValuesUserControl.SetDescriptionsLoaded();
        }

        /// <summary>
        /// Every grid control gets the same BindingList and is scrolled back to the left edge;
        /// badges are refreshed after binding so their counts reflect the new list, and the
        /// callback runs last.
        /// </summary>
        private void AfterSettingDataSource()
        {
            foreach (var gridView in allGridViews)
            {
                gridView.LeftCoord = 0;
                gridView.GridControl.DataSource = lookupValuesRows;
            }

            RefreshBadgesForAllControls();

            afterSettingDataSource.Invoke();
        }

        /// <summary>
        /// Each tab recomputes its title badge from the current rows.
        /// </summary>
        public void RefreshBadgesForAllControls()
        {
            approvedLookupValuesUserControl.RefreshBadgeInTabTitle();
            forReviewLookupValuesUserControl.RefreshBadgeInTabTitle();
            rejectedLookupValuesUserControl.RefreshBadgeInTabTitle();
            allLookupValuesUserControl.RefreshBadgeInTabTitle();
        }

        /// <summary>
        /// Only custom fields visible for lookup values and of Text or RichText type are offered
        /// for suggestions; the manager is built for the given lookup id with the table and key
        /// names passed as strings, and the same instance is handed to all four controls.
        /// </summary>
        private SuggestedDescriptionManager SetSuggestedDescriptionManager(bool contextShowSchema, int lookupId, CustomFieldContainer customFieldsContainer)
        {
            var fieldNamesWithTitles = BasePanelControlHelpers.GetFieldNamesWithTitles(customFieldsContainer,
                x => x.LookupValueVisibility && (x.Type == CustomFieldTypeEnum.CustomFieldType.Text || x.Type == CustomFieldTypeEnum.CustomFieldType.RichText));
            var suggestedDescriptionManager = new SuggestedDescriptionManager(contextShowSchema,
                lookupId, fieldNamesWithTitles, "lookups_values",
                "lookup_id", LookupValuesRows?.Cast<IObjectWithSuggestedDescriptions>().ToList(),
                SharedObjectTypeEnum.ObjectType.LookupValue)
            {
                Rows = LookupValuesRows?.Cast<IObjectWithSuggestedDescriptions>().ToList()
            };

            allLookupValuesUserControl.SuggestedDescriptionManager = suggestedDescriptionManager;
            approvedLookupValuesUserControl.SuggestedDescriptionManager = suggestedDescriptionManager;
            forReviewLookupValuesUserControl.SuggestedDescriptionManager = suggestedDescriptionManager;
            rejectedLookupValuesUserControl.SuggestedDescriptionManager = suggestedDescriptionManager;

            return suggestedDescriptionManager;
        }

        /// <summary>
        /// Returns false when databaseId is null or an exception escapes; otherwise true, even when
        /// the delete or update reported an error that was already shown. The order is: commit open
        /// edits, delete, update, history, tracking, reset row state, update custom field
        /// definitions, clear deleted ids, show onboardings.
        /// </summary>
        public bool UpdateLookupValues(int? databaseId, Form owner, bool changingPages)
        {
            CancellationTokenSource cancellationTokenSource = default;

            try
            {
                if (databaseId == null)
                    return false;

                cancellationTokenSource = new CancellationTokenSource();

                // Closing open editors commits in-progress cell edits to the rows before the
                // modified rows are collected below.
                allGridViews.ForEach(x => x.CloseEditor());

                if (LookupValuesRows != null)
                {
                    // The async delete runs on a pool thread and the call blocks on Result, so the
                    // continuations do not need the UI thread that is waiting.
                    BaseResult<bool> deleteLookupValuesResult = Task.Run(async () =>
                    {
                        try
                        {
                            await unitOfWork.Lookups.DeleteLookupValuesAsync(deletedRows, cancellationTokenSource.Token);
                        }
                        catch (Exception exception)
                        {
                            // The exception is returned in the result instead of thrown, so the
                            // update below still runs when the delete fails.
                            return new BaseResult<bool>(false, exception);
                        }
                        return new BaseResult<bool>(true);
                    }).Result;

                    if (deleteLookupValuesResult.Exception != null)
                    {
                        GeneralExceptionHandling.Handle(deleteLookupValuesResult.Exception,
                            "Error while deleting Lookup values:", owner);
                    }

                    // True only when ids were pending and the delete succeeded; 3 pending ids and
                    // success give true, and no pending ids give false even on success.
                    bool anyDeleted = deletedRows.Count > 0 && deleteLookupValuesResult.Result;
                    // Collects rows in any state other than Unchanged, so both added and edited
                    // rows are sent.
                    List<LookupValueRow> modifiedElements = LookupValuesRows.Where(x => x.RowState != ManagingRowsEnum.ManagingRows.Unchanged).ToList();
                    BaseResult<bool> updateLookupValuesResult = Task.Run(() => lookupsService.UpdateLookupValuesAsync(modifiedElements, cancellationTokenSource.Token)).Result;
                    if (updateLookupValuesResult.Exception != null)
                    {
                        GeneralExceptionHandling.Handle(updateLookupValuesResult.Exception,
                            "Error while updating Lookup values:", owner);
                    }
                    // History, tracking and resetting row state happen only on a successful
                    // update; after a failure the rows keep their state and the next save sends
                    // them again.
                    if (updateLookupValuesResult.Result)
                    {
                        HistoryColumnsParametersLookupValuesHelper.SaveTitleDescriptionCustomFieldsHistory(
                            customFieldsLookupValuesForHistory, titleAndDescriptionsLookupValuesForHistory, modifiedElements,
                            SharedObjectTypeEnum.ObjectType.Lookup, historyInserterService, databaseId);
                        TrackUpdates(modifiedElements, anyDeleted);

                        foreach (LookupValueRow row in modifiedElements)
                        {
                            row.SetUnchanged();
                        }
                    }

                    // Runs whether or not the update succeeded, with the custom field data of
                    // every modified row.
                    CustomFieldContainer.UpdateDefinitionValues(
                        modifiedElements.SelectMany(x => x.CustomFields.CustomFieldsData));

                    // After a failed delete the ids stay in DeletedRows, so the next save tries
                    // them again.
                    if (deleteLookupValuesResult.Result)
                    {
                        ClearDeletedRows();
                    }

                    // Onboardings are shown only when the save is not part of a page change.
                    if (!changingPages)
                    {
                        allLookupValuesUserControl.ShowOnboardings();
                        approvedLookupValuesUserControl.ShowOnboardings();
                        forReviewLookupValuesUserControl.ShowOnboardings();
                        rejectedLookupValuesUserControl.ShowOnboardings();
                    }
                }

                // Reached even when the delete or update reported an error above; only a null
                // databaseId or a thrown exception returns false.
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating Lookup values", owner);
                return false;
            }
        }

        /// <summary>
        /// Each condition adds one edit type to the combined string, and nothing is tracked when
        /// none apply; one row moved from review to approved adds ADD_FROM_REVIEW and
        /// CHANGE_STATUS, and any approved row whose status changed adds ADD_FROM_REVIEW too.
        /// </summary>
        private void TrackUpdates(IEnumerable<LookupValueRow> modifiedElements, bool anyDeleted)
        {
            var editEnumStringBuilder = MultiEnumStringBuilder<LookupValueEditTypeEnum.LookupValueEditType>.Init();

            if (modifiedElements.Any(x => x.IsApproved && x.StatusChanged))
            {
                editEnumStringBuilder.AddEnumValue(LookupValueEditTypeEnum.LookupValueEditType.ADD_FROM_REVIEW);
            }

            if (anyDeleted)
            {
                editEnumStringBuilder.AddEnumValue(LookupValueEditTypeEnum.LookupValueEditType.REMOVE);
            }

            if (modifiedElements.Any(x => x.StatusChanged))
            {
                editEnumStringBuilder.AddEnumValue(LookupValueEditTypeEnum.LookupValueEditType.CHANGE_STATUS);
            }

            if (modifiedElements.Any(x => x.FieldChanged))
            {
                editEnumStringBuilder.AddEnumValue(LookupValueEditTypeEnum.LookupValueEditType.EDIT_FIELD);
            }

            if (editEnumStringBuilder.IsEmpty)
                return;

            Brivitro.Tracking.Helpers.Tracking.ReferenceDataTrackingHelper.TrackReferenceDataValueEdit(editEnumStringBuilder.BuildString());
        }

        public void ClearDeletedRows()
        {
            deletedRows?.Clear();
        }

        /// <summary>
        /// Returns the default value when the row's id was not in the load-time snapshot, for
        /// example a row added since the last refresh.
        /// </summary>
        public ObjectWithTitleAndDescription TryGetHistory(LookupValueRow lookupValueRow)
        {
            titleAndDescriptionsLookupValuesForHistory.TryGetValue(lookupValueRow.Id, out ObjectWithTitleAndDescription value);
            return value;
        }

        /// <summary>
        /// Hidden wait form aside, there are three outcomes: no linked columns blocks every toggle;
        /// too many without forceSetup turns the toggles off; otherwise usage counts are attached
        /// to rows and one column per linked column is added to every grid.
        /// </summary>
        public void SetupUsageInfoColumns(int lookupId, IEnumerable<int> deletedColumnsIds, bool forceSetup,
            SplashScreenManager splashScreenManager, Form owner, LookupValuesUserControl invokingControl = null)
        {
            try
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, true);

                List<LinkedColumnObject> linkedColumns = StaticData.UnitOfWork.Lookups.GetLinkedColumns(lookupId);

                if (linkedColumns == null || linkedColumns.Count == 0)
                {
                    BlockToggleForAllControls();
                    return;
                }

                if (!forceSetup && linkedColumns.Count > MAX_NUMBER_OF_AUTO_SHOWN_LINKED_COLUMNS)
                {
                    SetUsageToggleForAllControls(false);
                    return;
                }

                // Grouping by value id gives each row its counts in one dictionary lookup; three
                // count objects for value 5 become one entry holding three items.
                var lookupValuesUsage = StaticData.UnitOfWork.Lookups.GetLookupValueCountObjects(lookupId)
                    .GroupBy(x => x.ValueId)
                    .ToDictionary(x => x.Key, x => x.ToList());

                foreach (LookupValueRow lookupValueRow in LookupValuesRows)
                {
                    if (lookupValuesUsage.TryGetValue(lookupValueRow.Id,
                            out List<LookupValueCountObject> usageInfo))
                    {
                        lookupValueRow.SetUsageInfo(usageInfo);
                    }
                }


                foreach (LinkedColumnObject column in linkedColumns)
                {
                    // Columns whose element id is in deletedColumnsIds are skipped; ElementId must
                    // have a value here because .Value is read.
                    if (deletedColumnsIds != null && deletedColumnsIds.Contains(column.ElementId.Value))
                        continue;

                    foreach (GridView gridView in allGridViews)
                    {
                        // When a control asks, the column is added to every grid but shown only in
                        // that control's grid; otherwise it is shown in all of them.
                        bool columnVisible = invokingControl != null ? invokingControl.GridView == gridView : true;
                        GridColumn usageColumn = CreateUsageColumn(column, columnVisible);
                        gridView.Columns.Add(usageColumn);
                    }
                }

                // Only the asking control's toggle is switched on; without one, all four are.
                if (invokingControl != null)
                {
                    invokingControl.SetUsageToggle(true);
                }
                else
                {
                    SetUsageToggleForAllControls(true);
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                GeneralExceptionHandling.Handle(ex, owner);
            }
            finally
            {
                // The wait form is hidden here on every path, including the early returns above.
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
            }
        }

        /// <summary>
        /// Used when the lookup has no linked columns, so no tab can turn usage columns on.
        /// </summary>
        private void BlockToggleForAllControls()
        {
            allLookupValuesUserControl.BlockUsageToggle();
            approvedLookupValuesUserControl.BlockUsageToggle();
            forReviewLookupValuesUserControl.BlockUsageToggle();
            rejectedLookupValuesUserControl.BlockUsageToggle();
        }

        /// <summary>
        /// Sets the same usage toggle state on all four tabs.
        /// </summary>
        private void SetUsageToggleForAllControls(bool showColumnsBarEditItem)
        {
            allLookupValuesUserControl.SetUsageToggle(showColumnsBarEditItem);
            approvedLookupValuesUserControl.SetUsageToggle(showColumnsBarEditItem);
            forReviewLookupValuesUserControl.SetUsageToggle(showColumnsBarEditItem);
            rejectedLookupValuesUserControl.SetUsageToggle(showColumnsBarEditItem);
        }

        /// <summary>
        /// Used for displaying lookup values usage info.
        /// </summary>
        private static GridColumn CreateUsageColumn(LinkedColumnObject column, bool visible)
        {
            // The tooltip text carries an href tag whose target holds the column's element id, and
            // the link word is "import" when no sync date is set and "reimport" otherwise.
            string toolTip =
                (column.LastLookupSynchronizationDate.HasValue
                    ? $"Values from this column were last imported on{Environment.NewLine}{column.LastLookupSynchronizationDate.Value:yyyy-MM-dd HH:mm:ss}. "
                    : "Values from this column were not yet imported." + Environment.NewLine) +
                $"You can <href=ImportLookupValues:{column.ElementId}>" +
                $"{(column.LastLookupSynchronizationDate == null ? "import" : "reimport")}</href> them now.";

            // The field name is the element id as text, e.g. 42 gives "42", and the column is
            // unbound with type long?, so values come through the grid's unbound data rather than
            // a row property.
            GridColumn col = new GridColumn
            {
                FieldName = column.ElementId.ToString(),
                UnboundDataType = typeof(long?),
                Caption = column.FullNameWithPathFormatted,
                Visible = visible,
                Tag = column,
                ToolTip = toolTip,
                OptionsFilter = { FilterPopupMode = FilterPopupMode.CheckedList },
                OptionsColumn = { ReadOnly = true, AllowEdit = false }
            };
            col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;

            // A writable copy of the en-us number format with "," as group separator; with "N0" a
            // count of 1234567 is shown as 1,234,567 whatever the user's culture.
            System.Globalization.NumberFormatInfo usaNumberFormatInfo =
                new System.Globalization.CultureInfo("en-us").NumberFormat;
            usaNumberFormatInfo.NumberGroupSeparator = ",";

            FormatInfo formatInfo = col.DisplayFormat;
            formatInfo.FormatType = FormatType.Custom;
            formatInfo.FormatString = "N0";
            formatInfo.Format = usaNumberFormatInfo;

            return col;
        }

        /// <summary>
        /// The All tab is always refreshed and flagged; Approved, Rejected or ForReview also
        /// refreshes that tab, and any other status touches only the All tab.
        /// </summary>
        public void ValueChanged(LookupValueStatusEnum.LookupValueStatus statusOfChangedValue)
        {
            allLookupValuesUserControl.GridControl.RefreshDataSource();
            allLookupValuesUserControl.SetParentTabPageAsModified();

            switch (statusOfChangedValue)
            {
                case LookupValueStatusEnum.LookupValueStatus.Approved:
                    approvedLookupValuesUserControl.GridControl.RefreshDataSource();
                    approvedLookupValuesUserControl.SetParentTabPageAsModified();
                    break;
                case LookupValueStatusEnum.LookupValueStatus.Rejected:
                    rejectedLookupValuesUserControl.GridControl.RefreshDataSource();
                    rejectedLookupValuesUserControl.SetParentTabPageAsModified();
                    break;
                case LookupValueStatusEnum.LookupValueStatus.ForReview:
                    forReviewLookupValuesUserControl.GridControl.RefreshDataSource();
                    forReviewLookupValuesUserControl.SetParentTabPageAsModified();
                    break;
            }
        }

        /// <summary>
        /// Approving moves rows from review, so All, Approved and ForReview are refreshed; Rejected
        /// is left alone.
        /// </summary>
        public void ValueApproved()
        {
            allLookupValuesUserControl.GridControl.RefreshDataSource();
            allLookupValuesUserControl.SetParentTabPageAsModified();

            approvedLookupValuesUserControl.GridControl.RefreshDataSource();
            approvedLookupValuesUserControl.SetParentTabPageAsModified();

            forReviewLookupValuesUserControl.GridControl.RefreshDataSource();
            forReviewLookupValuesUserControl.SetParentTabPageAsModified();
        }

        /// <summary>
        /// All and ForReview are always refreshed; Approved and Rejected only when values came from
        /// them.
        /// </summary>
        public void ValueMovedForReview(bool valuesMovedForReviewFromApproved, bool valuesMovedForReviewFromRejected)
        {
            allLookupValuesUserControl.GridControl.RefreshDataSource();
            allLookupValuesUserControl.SetParentTabPageAsModified();

            forReviewLookupValuesUserControl.GridControl.RefreshDataSource();
            forReviewLookupValuesUserControl.SetParentTabPageAsModified();

            if (valuesMovedForReviewFromApproved)
            {
                approvedLookupValuesUserControl.GridControl.RefreshDataSource();
                approvedLookupValuesUserControl.SetParentTabPageAsModified();
            }
            if (valuesMovedForReviewFromRejected)
            {
                rejectedLookupValuesUserControl.GridControl.RefreshDataSource();
                rejectedLookupValuesUserControl.SetParentTabPageAsModified();
            }
        }

        /// <summary>
        /// All and Rejected are always refreshed; ForReview and Approved only when values came from
        /// them.
        /// </summary>
        public void ValueRejected(bool valuesRejectedFromForReview, bool valuesRejectedFromApproved)
        {
            allLookupValuesUserControl.GridControl.RefreshDataSource();
            allLookupValuesUserControl.SetParentTabPageAsModified();
            rejectedLookupValuesUserControl.GridControl.RefreshDataSource();
            rejectedLookupValuesUserControl.SetParentTabPageAsModified();
            if (valuesRejectedFromForReview)
            {
                forReviewLookupValuesUserControl.GridControl.RefreshDataSource();
                forReviewLookupValuesUserControl.SetParentTabPageAsModified();
            }

            if (valuesRejectedFromApproved)
            {
                approvedLookupValuesUserControl.GridControl.RefreshDataSource();
                approvedLookupValuesUserControl.SetParentTabPageAsModified();
            }
        }

        /// <summary>
        /// Nothing happens for a null or empty array; otherwise All is refreshed, plus each tab
        /// whose status appears in the array.
        /// </summary>
        public void ValuesDeleted(LookupValueStatusEnum.LookupValueStatus[] lookupValueStatus)
        {
            if (lookupValueStatus == null || lookupValueStatus.Length == 0)
                return;

            allLookupValuesUserControl.GridControl.RefreshDataSource();
            allLookupValuesUserControl.SetParentTabPageAsModified();

            if (lookupValueStatus.Contains(LookupValueStatusEnum.LookupValueStatus.Approved))
            {
                approvedLookupValuesUserControl.GridControl.RefreshDataSource();
                approvedLookupValuesUserControl.SetParentTabPageAsModified();
            }

            if (lookupValueStatus.Contains(LookupValueStatusEnum.LookupValueStatus.Rejected))
            {
                rejectedLookupValuesUserControl.GridControl.RefreshDataSource();
                rejectedLookupValuesUserControl.SetParentTabPageAsModified();
            }

            if (lookupValueStatus.Contains(LookupValueStatusEnum.LookupValueStatus.ForReview))
            {
                forReviewLookupValuesUserControl.GridControl.RefreshDataSource();
                forReviewLookupValuesUserControl.SetParentTabPageAsModified();
            }
        }

        /// <summary>
        /// Removes every row whose Id matches any pending deleted id, so DeletedRows holding 7
        /// removes all rows with Id 7, then rebinds the grids to the new list.
        /// </summary>
        public void AfterRowsDeleted()
        {
            // Rows are copied as a list, so several unsaved rows sharing an Id such as 0 are allowed.
            var lookupValuesRowsDictionary = lookupValuesRows.ToList();

            foreach (var deletedRow in DeletedRows)
            {
                lookupValuesRowsDictionary.RemoveAll(x => x.Id == deletedRow);
            }

            // Row order follows the previous list order.
            lookupValuesRows = new BindingList<LookupValueRow>(lookupValuesRowsDictionary.ToArray());
            AfterSettingDataSource();
        }

        /// <summary>
        /// Fetches suggestions at most once while hints are on and the flag is not set, then
        /// redraws every grid whose control handle exists.
        /// </summary>
        public void LoadSuggestedDescriptions(bool showHints)
        {
            if (suggestedDescriptionManager == null) return;
            if (!hasLoadedSuggestedDescriptions && showHints)
            {
                suggestedDescriptionManager.GetSuggestedDescriptions(allGridViews);
                hasLoadedSuggestedDescriptions = true;
            }
            foreach (var gridView in allGridViews)
            {
                // Invoke needs a created handle, so grids not yet shown are skipped; for the
                // others the redraw is run on the control's UI thread.
                if (gridView?.GridControl?.IsHandleCreated == true)
                {
                    gridView?.GridControl?.Invoke((Action)(() =>
                    {
                        gridView?.GridControl?.Refresh();
                    }));
                }
            }
        }
    }
}
