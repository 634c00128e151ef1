/*
 * Backs a lookup editor by holding an in-memory list of value rows and saving it either as a new
 * lookup or as an update to an existing one. Callers edit the rows, mark some for removal with
 * Remove and flag duplicates or blanks with CheckValues, then call Save. Save sends the rows to
 * the lookups service by their row state, shows a progress form during the call, then writes
 * history, follow, notification and tracking entries. On loading an existing lookup, the value
 * rows' titles, descriptions and custom fields are copied into two dictionaries so that later
 * history entries can be compared against them.
 */
using DevExpress.Utils.Extensions;
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.Community.Services;
using Brivitro.App.Data;
using Brivitro.App.Data.General.Results;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.Lookups;
using Brivitro.App.Notifications;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Lookups;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Services;
using Brivitro.CustomControls;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Helpers;
using Brivitro.Helpers.EnumHelpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Lookups.Tools
{
    public class LookupDesigner
    {

        /// <summary>
        /// Used only when creating, to find the default workflow status when WorkflowStatusId is
        /// null.
        /// </summary>
        private IWorkflowsDataController workflowsDataController;
        private IHistoryInserterService historyInserterService;
        private readonly ILookupsService lookupsService;
        private readonly WorkflowStatusHistoryService workflowsService;
        /// <summary>
        /// Shared with the progress form's Cancel button and the service call; Save replaces it
        /// after every run so a token already canceled is not reused.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Explicit change flag set by the IsChanged setter; it is only one of the conditions the
        /// IsChanged getter checks.
        /// </summary>
        private bool isChanged;
        /// <summary>
        /// Snapshot taken on load and passed, with the updated rows, to the history helper when an
        /// update is saved.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, string>> customFieldsValuesForHistory;
        private readonly Dictionary<int, ObjectWithTitleAndDescription> titleAndDescriptionLookupsForHistory;
        
        /// <summary>
        /// Builds the designer for a new lookup: LookupId stays 0 and IsEditMode false, so Save
        /// goes through the create path.
        /// </summary>
        public LookupDesigner(IWorkflowsDataController workflowsDataController, IHistoryInserterService historyInserterService, DataProfiling.Services.IDataProfilingService dataProfilingService, DataProfiling.Services.IDataProfilingManagerService dataProfilingManagerService)
        {
            this.workflowsDataController = workflowsDataController;
            this.historyInserterService = historyInserterService;
            lookupsService = new LookupsService(StaticData.UnitOfWork, dataProfilingService, dataProfilingManagerService);
            workflowsService = new WorkflowStatusHistoryService(StaticData.UnitOfWork);
            cancellationTokenSource = new CancellationTokenSource();
            SynchronizeState = SynchronizeStateEnum.SynchronizeState.Unchanged;
            DataSourceValues = new List<LookupValueRow>();
            ValuesToRemove = new List<LookupValueRow>();
            customFieldsValuesForHistory = new Dictionary<int, Dictionary<string, string>>();
            titleAndDescriptionLookupsForHistory = new Dictionary<int, ObjectWithTitleAndDescription>();
        }
        public string DocumentationTitle { get; set; }
        public int LookupId { get; private set; }
        public string Name {  get; set; }
        public string Title { get; set; }
        public SynchronizeStateEnum.SynchronizeState SynchronizeState { get; set; }
        public int DatabaseId { get; set; }
        public int? WorkflowStatusId { get; set; }
        public SharedObjectTypeEnum.ObjectType ObjectTypeValue
        {
            get
            {
                return SharedObjectTypeEnum.ObjectType.Lookup;
            }
        }
        public bool IsEditMode { get; private set; }
        public string OldName { get; set; }
        public string OldTitle { get; set; }

        public CustomFieldsSupport CustomFieldsSupport { get; set; }

        /// <summary>
        /// True when any row is not Unchanged, any removal is pending, the flag was set, or the
        /// synchronize state is neither Unchanged nor ON_DEMAND; setting it only writes the flag,
        /// so rows still in an edited state keep it true.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                if (DataSourceValues.Any(x => x.RowState != ManagingRowsEnum.ManagingRows.Unchanged))
                    return true;
                if ((ValuesToRemove?.Any() ?? false))
                    return true;
                if (isChanged)
                    return true;
                return SynchronizeState != SynchronizeStateEnum.SynchronizeState.Unchanged && SynchronizeState != SynchronizeStateEnum.SynchronizeState.ON_DEMAND;
            }
            set
            {
                isChanged = value;
            }
        }

        public bool IsNameOrTitleChanged { get; set; }

        public List<LookupValueRow> DataSourceValues { get; private set; }
        public List<LookupValueRow> ValuesToRemove { get; private set; }
        
        /// <summary>
        /// These counts cover only rows still in DataSourceValues, so rows taken out by Remove are
        /// not counted.
        /// </summary>
        public int ApprovedValuesCounter => DataSourceValues.Where(x => x.LookupValueStatus == LookupValueStatusEnum.LookupValueStatus.Approved).Count();
        
        public int ForReviewValuesCounter => DataSourceValues.Where(x => x.LookupValueStatus == LookupValueStatusEnum.LookupValueStatus.ForReview).Count();
        
        public int RejectedValuesCounter => DataSourceValues.Where(x => x.LookupValueStatus == LookupValueStatusEnum.LookupValueStatus.Rejected).Count();

        /// <summary>
        /// CustomFieldsSupport is assigned before SetValuesByLookupId because each loaded row is
        /// built with it.
        /// </summary>
        public LookupDesigner(
            int lookupId, 
            string name,
            CustomFieldsSupport customFieldsSupport,
            IWorkflowsDataController workflowsDataController,
            IHistoryInserterService historyInserterService,
            DataProfiling.Services.IDataProfilingService dataProfilingService,
            DataProfiling.Services.IDataProfilingManagerService dataProfilingManagerService
            ) : this(workflowsDataController, historyInserterService, dataProfilingService, dataProfilingManagerService)
        {
            LookupId = lookupId;
            Name = name;
            CustomFieldsSupport = customFieldsSupport;
            IsEditMode = true;
            SetValuesByLookupId(LookupId);
        }

        /// <summary>
        /// Loads the stored values, wraps each in a LookupValueRow, sorts them by Value, then
        /// snapshots them into the history dictionaries as the baseline for later comparison.
        /// </summary>
        private void SetValuesByLookupId(int id)
        {
            // load data
            List<LookupValueRow> rows = StaticData.UnitOfWork.LookupValues.GetByLookupId(id).Select(x =>
                new LookupValueRow(x, CustomFieldsSupport)
                ).OrderBy(x => x.Value).ToList();
            DataSourceValues = rows;
            var tempDataSource = DataSourceValues?.ToArray();
            HistoryColumnsParametersLookupValuesHelper.SaveCopyColumnsParametersLookupValuesOfTitleDescriptionCustomFields(tempDataSource, customFieldsValuesForHistory, titleAndDescriptionLookupsForHistory);
        }

        public bool Save(Form owner)
        {
            // Above 1000 new rows the user must confirm with Yes; any other answer cancels the
            // save and returns false.
            var addCount = DataSourceValues.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Added).Count();
            if (addCount > 1000)
            {
                var dialogResult = GeneralMessageBoxesHandling.Show($"Are you sure you want to add {addCount} values? This may take a while.",
                    "High number of values detected", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                    owner: owner);
                if (dialogResult.DialogResult != DialogResult.Yes)
                    return false;
            }
            bool returnValue = false;
            if (IsEditMode)
                returnValue = UpdateLookupFromDesigner(owner);
            else
            {
                returnValue = CreateLookupFromDesigner(owner);
                // A false result with a nonzero LookupId means the lookup row exists but its
                // values failed, so the designer switches to edit mode and takes the current name
                // and title as the old ones; the next Save then updates rather than creating a
                // duplicate.
                if (!returnValue && LookupId != 0)
                {
                    GeneralMessageBoxesHandling.Show("The new Lookup was created, but values were not added.", "Adding values failed", MessageBoxButtons.OK, MessageBoxIcon.Information, owner: owner);
                    SynchronizeState = SynchronizeStateEnum.SynchronizeState.Unchanged;
                    IsEditMode = true;
                    OldName = Name;
                    OldTitle = Title;
                    IsNameOrTitleChanged = false;
                }
            }

            // Marks the designer clean only on success; a failed update keeps its row states so
            // the user can retry.
            if (returnValue) //save state
            {
                SynchronizeState = SynchronizeStateEnum.SynchronizeState.Unchanged;
                IsChanged = false;
                IsNameOrTitleChanged = false;
            }

            cancellationTokenSource = new CancellationTokenSource();
            return returnValue;
        }

        /// <summary>
        /// Records one tracking event per save that changed values; the event string combines only
        /// the edit types whose count is positive, e.g. 3 inserts and 0 updates and 1 removal yield
        /// ADD_MANUAL and REMOVE.
        /// </summary>
        private void TrackValueUpdates(int insertCount, int updateCount, int removeCount)
        {
            if (insertCount == 0 && updateCount == 0 && removeCount == 0)
                return;

            var builder = MultiEnumStringBuilder<LookupValueEditTypeEnum.LookupValueEditType>.Init();
            if (insertCount > 0) builder.AddEnumValue(LookupValueEditTypeEnum.LookupValueEditType.ADD_MANUAL);
            if (removeCount > 0) builder.AddEnumValue(LookupValueEditTypeEnum.LookupValueEditType.REMOVE);
            if (updateCount > 0) builder.AddEnumValue(LookupValueEditTypeEnum.LookupValueEditType.EDIT_FIELD);

            ReferenceDataTrackingHelper.TrackReferenceDataValueEdit(builder.BuildString());
        }
        /// <summary>
        /// Sends added, updated and deleted rows in one service call, then writes follow,
        /// notification, history and tracking entries; it returns true only when the service
        /// reports success.
        /// </summary>
        private bool UpdateLookupFromDesigner(Form owner)
        {
            var progressWaitFormSettings = new ProgressWaitFormSettings
            {
                FormTitle = "Updating Lookup...",
                ButtonText = "Cancel",
                CancellationTokenSource = cancellationTokenSource,
                ButtonWarning = "Canceling the process means that all changes will be revoked.",
                ShowWarningIcon = false
            };

            var valuesToInsert = DataSourceValues.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Added).ToArray();
            var valuesForUpdate = DataSourceValues.Where(p => p.RowState == ManagingRowsEnum.ManagingRows.Updated).ToArray();
            // Only ids are sent for removal, and only for queued rows still marked Deleted.
            var valuesForRemoving = ValuesToRemove.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Deleted).Select(x => x.Id).ToArray();
            // Progress is reported in steps of 5% of the inserts, at least 1: 300 inserts give 15,
            // while 10 inserts give 0.5, truncated to 0 and raised to 1.
            var minorActionStep = Math.Max((int)(0.05 * valuesToInsert.Length), 1);
            // The extra 2 units cover work outside the per-value steps.
            ProgressWaitFormInvoker.ShowProgressWaitForm(valuesToInsert.Length + valuesForRemoving.Length + valuesForUpdate.Length + 2, owner, progressWaitFormSettings);

            // Runs the async service on the thread pool and blocks for its result, so the form
            // waits while the progress form runs.
            var createResult = Task.Run(() => lookupsService.UpdateLookupFromDesignerAsync(LookupId, Name, Title, valuesToInsert, valuesForUpdate, valuesForRemoving, cancellationTokenSource.Token, minorActionStep)).Result;

            if (!createResult.Result)
            {
                if (createResult.Exception != null)
                {
                    ProgressWaitFormInvoker.CloseProgressWaitForm();
                    GeneralExceptionHandling.Handle(createResult.Exception, "Error while updating Lookup values:", owner);
                }
                return false;
            }
            ProgressWaitFormInvoker.SwitchWaitFormToMarquee("Finishing updating Lookup...");

            new FollowingService(StaticData.UnitOfWork)
                .StartFollowingObject(ObjectTypeValue, LookupId);
            new NotificationsSenderService(StaticData.ConcurrentUnitOfWorkFactory).
                SendObjectEditedNotificationToFollowersAsync(LookupId, ObjectTypeValue);

            HistoryColumnsParametersLookupValuesHelper.InsertHistoryLookupValuesInDesigner(valuesToInsert, DatabaseId, historyInserterService);
            HistoryColumnsParametersLookupValuesHelper.SaveTitleDescriptionCustomFieldsHistory(customFieldsValuesForHistory, titleAndDescriptionLookupsForHistory, valuesForUpdate, SharedObjectTypeEnum.ObjectType.LookupParameter, historyInserterService, DatabaseId);
            // Null and empty titles count as equal: OldTitle null with Title "" differs by
            // reference comparison but is reset to false on the next line.
            bool isDescriptionChanged = Title != OldTitle;
            if (string.IsNullOrEmpty(Title) && string.IsNullOrEmpty(OldTitle)) isDescriptionChanged = false;
            historyInserterService.InsertHistoryRow(DatabaseId, LookupId, Title, null, null, "lookups", isDescriptionChanged, false, ObjectTypeValue);
            TrackValueUpdates(valuesToInsert.Length, valuesForUpdate.Length, valuesForRemoving.Length);
            if (IsNameOrTitleChanged)
                ReferenceDataTrackingHelper.TrackReferenceSelvaTixt();
            // Saved rows return to Unchanged and the removal queue is emptied, so IsChanged no
            // longer sees them.
            valuesToInsert.ForEach(x => x.RowState = ManagingRowsEnum.ManagingRows.Unchanged);
            valuesForUpdate.ForEach(x => x.RowState = ManagingRowsEnum.ManagingRows.Unchanged);
            ValuesToRemove.Clear();
            ProgressWaitFormInvoker.CloseProgressWaitForm();
            return createResult.Result;
        }
        
        /// <summary>
        /// Creates the lookup and adds its values; it returns whether the values were added, and
        /// LookupId is set whenever the lookup itself was created, even if the values failed.
        /// </summary>
        private bool CreateLookupFromDesigner(Form owner)
        {
            var progressWaitFormSettings = new ProgressWaitFormSettings
            {
                FormTitle = "Creating new Lookup...",
                ButtonText = "Cancel",
                CancellationTokenSource = cancellationTokenSource,
                ButtonWarning = "Canceling the process means that the Lookup will remain added, but it won't contain any values.",
                ShowWarningIcon = false
            };

            var values = DataSourceValues.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Added).ToArray();
            // Same 5% step rule as the update; the progress total adds two steps, e.g. 300 values
            // give 300 + 2×15 = 330.
            var minorActionStep = Math.Max((int)(0.05 * values.Length), 1);
            ProgressWaitFormInvoker.ShowProgressWaitForm(values.Length + 2*minorActionStep, owner, progressWaitFormSettings);

            // An explicitly chosen status wins; otherwise the default status for the Lookup object
            // type is used, and the same id goes into the workflow history below.
            int workflowStatusId = WorkflowStatusId ?? workflowsDataController.
                    GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType.Lookup).WorkflowStatusId;


            CreateLookupWithValuesResult createResult =
                Task.Run(() => lookupsService.CreateLookupFromDesignerAsync(Name, Title, DatabaseId, workflowStatusId, values, cancellationTokenSource, minorActionStep)).Result;
            
            ProgressWaitFormInvoker.CloseProgressWaitForm();

            // An exception is shown but does not stop the method, because the lookup may already
            // have been created before the failure.
            if (createResult.Exception != null)
            {
                GeneralExceptionHandling.Handle(createResult.Exception, "Error while creating Lookup:", owner);
            }
            // Without a new id nothing was created, so no history or follow entries are written.
            if (createResult.NewLookupId == null)
                return false;

            LookupId = createResult.NewLookupId.GetValueOrDefault();
            progressWaitFormSettings.ProgressLabel = "Finishing creating new Lookup...";
            ProgressWaitFormInvoker.ShowMarqueeProgressWaitForm(owner, progressWaitFormSettings);
            new FollowingService(StaticData.UnitOfWork)
                .StartFollowingObject(ObjectTypeValue, LookupId);
            // The description counts as changed only when a title was given.
            historyInserterService.InsertHistoryRow(DatabaseId, LookupId, Title, null, null, "lookups", 
                !string.IsNullOrEmpty(Title), false, ObjectTypeValue);
            workflowsService.InsertWorkflowHistoryEntry(LookupId, SharedObjectTypeEnum.ObjectType.Lookup, workflowStatusId);
            ReferenceDataTrackingHelper.TrackReferenceDataCreate(LookupCreateTypeEnum.TypeToString(LookupCreateTypeEnum.LookupCreateType.MANUAL));
            // Value history is written and rows reset only when the values were stored; otherwise
            // they stay Added so the edit-mode retry sends them again.
            if (createResult.ValuesAdded)
            {
                HistoryColumnsParametersLookupValuesHelper.InsertHistoryLookupValuesInDesigner(values, DatabaseId, historyInserterService);
                values.ForEach(x => x.RowState = ManagingRowsEnum.ManagingRows.Unchanged);
            }
            ProgressWaitFormInvoker.CloseProgressWaitForm();
            return createResult.ValuesAdded;
        }

        /// <summary>
        /// Walks the selection backwards, taking each row out of the grid list; rows that were
        /// never saved (Added) are simply dropped, while saved rows are marked Deleted and queued
        /// once in ValuesToRemove.
        /// </summary>
        public void Remove(LookupValueRow[] rowsToDelete)
        {
            if (rowsToDelete.Length == 0)
                return;

            for (int i = rowsToDelete.Length - 1; i >= 0; i--)
            {
                DataSourceValues.Remove(rowsToDelete[i]);

                if (rowsToDelete[i].RowState != ManagingRowsEnum.ManagingRows.Added)
                {
                    rowsToDelete[i].RowState = ManagingRowsEnum.ManagingRows.Deleted;
                    if (!ValuesToRemove.Contains(rowsToDelete[i]))
                        ValuesToRemove.Add(rowsToDelete[i]);
                }
            }

            IsChanged = true;
        }

        /// <summary>
        /// Reads each row's own AnyError, so the result reflects the flags as CheckValues last set
        /// them.
        /// </summary>
        public bool HasDuplicatesOrEmptyNames
        {
            get
            {
                return DataSourceValues.Any(x => x.AnyError);
            }
        }

        /// <summary>
        /// Clears the flags on rows in error, then re-checks only Added and Updated rows; unchanged
        /// rows keep no flags but still count when duplicates are looked for.
        /// </summary>
        public void CheckValues()
        {
            var errorRows = DataSourceValues.Where(x => x.AnyError);
            var notDeletedRows = DataSourceValues.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Added
                || x.RowState == ManagingRowsEnum.ManagingRows.Updated);

            foreach (var row in errorRows)
            {
                row.AlreadyExists = false;
                row.IsNameEmpty = false;
                row.TooManyValues = false;
            }

            foreach (var row in notDeletedRows)
            {
                // The comparison ignores case and covers all rows, so a new "Red" beside a stored
                // "red" gives a count of 2 and is flagged; two rows with null values also match
                // each other.
                row.AlreadyExists = DataSourceValues.Where(x =>
                    x.Value?.ToLower() == row.Value?.ToLower()).Count() > 1;
                row.IsNameEmpty = string.IsNullOrEmpty(row.Value);

            }
        }
    }
}
