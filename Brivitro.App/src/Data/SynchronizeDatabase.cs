/*
 * Runs one database import from start to finish. Locally stored folder-like source structures are
 * merged into the database row, and the synchronization orchestrator runs. Then the stored object
 * rows go through id matching, change-history insertion, SQL parsing, automatic data lineage, row
 * counts and statistics, and reports usage, in that fixed order. Synchronize is the entry point
 * and calls SynchronizeObjects, which takes a short path when no stored row needs synchronizing.
 * Steps share state through SynchronizeParameters, its DatabaseRow table rows and a single
 * DataLineageCache. Cancellation arrives through the progress manager's TaskCanceled event and
 * reaches the steps through the cache's parsing flag and two static token sources.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Classes.Synchronize.ObjectRows;
using Brivitro.App.Data.EventArgsDef;
using Brivitro.App.Data.General;
using Brivitro.App.Data.General.DataLineage;
using Brivitro.App.Data.General.Results;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Enums;
using Brivitro.App.Forms;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.Helpers.FileImport;
using Brivitro.App.Licences;
using Brivitro.App.Tools;
using Brivitro.App.Tools.BasicImportStatistics;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.DataLineage.Tools;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Enums;
using Brivitro.Import.ImportRepositoryOperations;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Orchestration;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Import.Tracking.Models;
using Brivitro.Log.Execution;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Tracking.Helpers.Tracking;
using Parsers.Domain;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Brivitro.Import.Interfaces.ImportProgressStepEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.Data {
    
    /// <summary>
    /// One instance serves one import run. The constructor loads custom fields and resets the
    /// static cancellation sources, and SetBackgroundWorkerManager should be called before
    /// Synchronize so that cancel events from the progress manager reach the parsing, lineage and
    /// statistics steps.
    /// </summary>
    public class SynchronizeDatabase {
        #region Properties

        private const string PRODUCT = "SOURCE";
        /// <summary>
        /// Created once per instance with a null argument and handed to both the parse step and the
        /// lineage step. Its IsParsingCancelled flag is the only cancel signal the parse step
        /// reads, and GetDataLineage receives the same cache, so parse results can be reused when
        /// lineage is built.
        /// </summary>
        private readonly DataLineageCache dataLineageCache;

        /// <summary>
        /// Indicates that synchronization process cancellation has been requested. Static as it needs to be available for the cancellation within.
        /// </summary>
        private static CancellationTokenSource buildingLineageCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// This is static like the lineage source. The TaskImportStatistics cancel handler signals
        /// it, and the row-count/statistics step checks it.
        /// </summary>
        private static CancellationTokenSource extractingTableStatisticsCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Built over the shared App.StaticData unit of work. SetObjects passes it to
        /// FileImportHelper, and SynchronizeObjects uses it to copy temporary changes into change
        /// history when history saving is enabled.
        /// </summary>
        private readonly HistoryInserterService historyInserterService;

        protected DateTime serverTime;
        protected List<ObjectIdType> objectsIds;
        /// <summary>
        /// Set once in the constructor and used as the caption for every error passed to
        /// GeneralExceptionHandling in this class. The database name comes from ImportDatabaseRow
        /// and can be empty when that row is null.
        /// </summary>
        protected string errorMessageCaption;
        /// <summary>
        /// Reads through to SynchronizeParameters. Because the constructor replaces that object's
        /// CustomFieldsSupport, this returns the instance loaded there, not any value the caller
        /// set beforehand.
        /// </summary>
        public BaseCustomFieldsSupport CustomFieldsSupport {
            get {
                return this.SynchronizeParameters.CustomFieldsSupport;
            }
        }
        /// <summary>
        /// Null when SynchronizeParameters is null or has no manager. The steps here mostly take
        /// the manager as an argument instead, and they call it with ?. so that a null manager
        /// skips progress reporting.
        /// </summary>
        protected IImportProgressManager? ProgressManager {
            get {
                return this.SynchronizeParameters?.ImportProgressManager;
            }
        }
        /// <summary>
        /// Passed to SetObjects and to the repository's parser-detail updates. It stays null when
        /// the parameters carry no desktop handler.
        /// </summary>
        protected IExceptionHandler? ExceptionHandler {
            get {
                return this.SynchronizeParameters?.DesktopExceptionHandler;
            }
        }

        /// <summary>
        /// Null means no dialect is known. The parse step then reports "Nothing to parse" and
        /// returns before any object is parsed, which is what makes the later SqlDialect.Value call
        /// reachable only with a value.
        /// </summary>
        public SqlLanguage? SqlDialect {
            get {
                return this.SynchronizeParameters.SqlDialect;
            }
        }

        /// <summary>
        /// Assigned only in the constructor. The constructor also mutates this same object by
        /// replacing its CustomFieldsSupport, so the caller's instance sees that change.
        /// </summary>
        public SynchronizeParameters SynchronizeParameters { get; private set; }
        public SynchronizeDatabaseQuery SynchronizeDatabaseQuery { get; set; }

        public ImportRowsCollections ImportRowsCollections { get; set; }

        /// <summary>
        /// Derived from the locker on every read, so it can turn to Canceled partway through an
        /// import. It never yields Error; Synchronize sets Error separately when SynchronizeObjects
        /// returns false.
        /// </summary>
        public SynchConnectStateEnum.SynchConnectStateType SynchState {
            get {
                return this.SynchronizeParameters.DbSynchLocker.IsCanceled ? SynchConnectStateEnum.SynchConnectStateType.Canceled : SynchConnectStateEnum.SynchConnectStateType.Connected;
            }
        }

        public bool HasImportUsingCustomFields {
            get {
                return this.SynchronizeParameters.HasImportUsingCustomFields;
            }
        }

        /// <summary>
        /// Shared by every Parallel.ForEach in this class, so parsing and id matching never run on
        /// more workers than the helper's limit.
        /// </summary>
        private readonly ParallelOptions parallerOptions = new ParallelOptions() { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };

        #endregion

        #region Public methods
        /// <summary>
        /// Passes the custom-field flag through, so the support object decides what to return when
        /// custom fields are not used.
        /// </summary>
        public IEnumerable<SynchronizeCustomFieldData> GetCustomFieldsData() {
            return this.CustomFieldsSupport.GetCustomFieldSynchronizationData(HasImportUsingCustomFields);
        }

        /// <summary>
        /// Returns a new empty dictionary rather than null when the import does not use custom
        /// fields, so callers can enumerate the result without a null check.
        /// </summary>
        public Dictionary<int, string> GetFieldsColumnIndexesAndFieldTitles() {
            if(!HasImportUsingCustomFields) {
                return new Dictionary<int, string>();
            }
            return CustomFieldsSupport.GetFieldsColumnIndexesAndFieldTitles();
        }

        /// <summary>
        /// Same rule as above: an empty array, never null, when custom fields are not used.
        /// </summary>
        public IEnumerable<int> GetFieldsIds() {
            if(!HasImportUsingCustomFields) {
                return Array.Empty<int>();
            }
            return CustomFieldsSupport.GetOnlyFieldIds();
        }

        public SynchronizeDatabase(SynchronizeParameters synchronizeParameters, SynchronizeDatabaseQuery synchronizeDatabaseQuery) {
            SynchronizeParameters = synchronizeParameters;
            SynchronizeDatabaseQuery = synchronizeDatabaseQuery;

            // The fresh support object must be loaded before ImportRowsCollections is built at the
            // end of the constructor. That call reads both CustomFieldsSupport and
            // HasImportUsingCustomFields.
            this.SynchronizeParameters.CustomFieldsSupport = new CustomFieldsSupport();
            // Loads the licence's custom-field limit together with the ids of every custom field
            // listed in ObjectsCustomFields. The second argument is passed as false.
            this.SynchronizeParameters.CustomFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit(), false,
                synchronizeParameters.ObjectsCustomFields.AllCustomFields.Select(x => x.CustomFieldId));
            this.dataLineageCache = new DataLineageCache(null);
            errorMessageCaption = "Error while synchronizing database " + SynchronizeParameters?.ImportDatabaseRow?.Name;
            // These sources are static and get replaced on every construction. A cancel requested
            // on a previous import therefore cannot leak into this one, but only one
            // SynchronizeDatabase instance can drive cancellation at a time.
            buildingLineageCancellationTokenSource = new CancellationTokenSource();
            extractingTableStatisticsCancellationTokenSource = new CancellationTokenSource();
            // Constructed here rather than per step, so SetObjects and the history insert in
            // SynchronizeObjects use the same service.
            this.historyInserterService = new HistoryInserterService(App.StaticData.UnitOfWork);

            // Holds the imported column and parameter rows. SetRowsIdsAndSynchronizationState
            // later reads these to copy stored column and parameter ids onto them.
            ImportRowsCollections = new ImportRowsCollections(synchronizeParameters.DatabaseRow.Id, synchronizeParameters.DatabaseRow.HasMultipleSchemas, HasImportUsingCustomFields, CustomFieldsSupport);
        }

        /// <summary>
        /// Virtual so that a derived importer can add its own wiring. Without a call to this
        /// method, the TaskCanceled handler is never attached, and cancelling a task in the UI
        /// changes nothing in these steps.
        /// </summary>
        public virtual void SetBackgroundWorkerManager(BackgroundWorkerManager backgroundWorkerManager, IImportProgressManager progressManager) {
            if(progressManager != null) {
                // Unsubscribe first so that calling this again on the same manager never adds a
                // second handler. A second handler would run the cancel logic twice per event.
                progressManager.TaskCanceled -= ProgressManager_TaskCanceled;
                progressManager.TaskCanceled += ProgressManager_TaskCanceled;
            }
            // The query object gets the worker manager as well, independent of whether a progress
            // manager was supplied.
            SynchronizeDatabaseQuery.SetBackgroundWorkerManager(backgroundWorkerManager);
        }

        /// <summary>
        /// Three steps run in order. First, locally stored structures are merged into TableRows.
        /// Then FileImportHelper adds them to the synchronization. Finally the orchestrator runs
        /// over the query. The progress text is reported only after orchestration has returned, and
        /// the result reflects the locker at that moment.
        /// </summary>
        public SynchConnectStateEnum.SynchConnectStateType SetObjects(BackgroundWorkerManager backgroundWorkerManager, IImportProgressManager progressManager, IImportExceptionHandler exceptionHandler) {
            this.GetStructuresToSynchronize()?.ForEach(structure => {
                // Structures are added only when no row has the same name and location, so a
                // repeated call never duplicates them.
                if(!this.SynchronizeParameters.DatabaseRow.TableRows.Any(x => x.Name == structure.Name && x.Location == structure.Location)) {
                    this.SynchronizeParameters.DatabaseRow.TableRows.Add(structure);
                }
            });

            // Receives SynchronizeParameters after the merge above, so the structure rows just
            // added are visible to it. The final false argument is passed through unchanged.
            FileImportHelper.AddStructuresToSynchronize(this.SynchronizeParameters, this.SynchronizeParameters.NavigationDataLayerController, historyInserterService, BrivitroDesktop.SplashScreenManager, CustomFieldsSupport, exceptionHandler, false);
            // The import unit of work wraps the same DbContext as App.StaticData.UnitOfWork, so
            // the orchestrator's changes and this class's repository calls share one context.
            var databaseSynchronizationOrchestrator = new DatabaseSynchronizationOrchestrator(new ImportUnitOfWork(App.StaticData.UnitOfWork.DbContext), this.SynchronizeDatabaseQuery, progressManager);
            databaseSynchronizationOrchestrator.SynchronizeDatabase();
            backgroundWorkerManager.ReportProgress("Retrieving database's objects");

            return this.SynchState;
        }

        /// <summary>
        /// Returns null, not an empty list, both when there is no import database id and when
        /// neither query finds structures. SetObjects calls ForEach through ?., so null simply adds
        /// nothing.
        /// </summary>
        private List<StructureObjectRow>? GetStructuresToSynchronize() {
            if(this.SynchronizeParameters?.ImportDatabaseRow?.Id is null) {
                return null;
            }

            var structuresToSynchronize = new List<StructureObjectRow>();

            // The two queries split the folder-like source rows by subtype, and no row can appear
            // in both. The first keeps one subtype only, and the second excludes that subtype and
            // the bucket subtype. Bucket-subtype rows are returned by neither query.
            structuresToSynchronize.AddRange(GetDeltaLakeStructuresToSynchronize());
            structuresToSynchronize.AddRange(GetDataLakeStructuresToSynchronize());

            if(!structuresToSynchronize.Any()) {
                return null;
            }

            return structuresToSynchronize;
        }
        
        /// <summary>
        /// The owner form is passed on to error handling and to lineage. The final
        /// ConnectAndSynchronizeState is written only here, after all steps have finished or
        /// failed.
        /// </summary>
        public void Synchronize(BackgroundWorkerManager backgroundWorkerManager, IImportProgressManager progressManager, DateTime importStartTime, Form owner = null) {
            var result = SynchronizeObjects(backgroundWorkerManager, progressManager, this.SynchronizeParameters.ImportAutomaticLineage, importStartTime, owner);
            // A false result marks the database Error. Otherwise it takes the current connect
            // state, which can be Canceled.
            SynchronizeParameters.DatabaseRow.ConnectAndSynchronizeState = result ? this.SynchState : SynchConnectStateEnum.SynchConnectStateType.Error;
        }

        /// <summary>
        /// Returns false when the row has no id, when any step throws, or when lineage or reports
        /// usage reports failure. Cancellation and the short "nothing to synchronize" path both
        /// return true, and the caller then records the locker's state.
        /// </summary>
        private bool SynchronizeObjects(BackgroundWorkerManager backgroundWorkerManager, IImportProgressManager? progressManager, bool importAutomaticLineage, DateTime? importStartDate, Form owner = null) {
            if(!this.SynchronizeParameters.DatabaseRow.Id.HasValue) {
                return false;
            }

            // Because the method returns before the try when Id is empty, every later use of
            // DatabaseRow.Id.Value, including the one in finally, has a value.
            int databaseId = this.SynchronizeParameters.DatabaseRow.Id.Value;

            // The stopwatch is written to the execution log in finally, so the log entry appears
            // on success, failure and early return alike.
            Stopwatch spRoot = ExecutionLog.StartStopwatch();
            bool hasImportUsingCustomFields = DatabaseSupportFactory.GetDatabaseSupport(this.SynchronizeParameters.Type, false).HasImportUsingCustomFields;
            // History saving is read once here, so a change to the setting during the import does
            // not affect this run.
            bool saveHistory = HistoryProperties.SavingEnabled;
            bool hasParents = DatabaseSupportFactory.GetDatabaseSupport(SynchronizeParameters.Type, false).HasParentObjects;
            try {
                progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeObjectsBeginning);
                // SetObjects loads structures and runs the orchestrator. The returned state is
                // Canceled if the locker was cancelled, otherwise Connected.
                SynchronizeParameters.DatabaseRow.ConnectAndSynchronizeState = SetObjects(backgroundWorkerManager, progressManager, ExceptionHandler);
                // The dialect stored for this database in the repository is what
                // ShouldObjectBeParsed compares against. That value can differ from the SqlDialect
                // property used by the parser.
                string databaseSqlDialect = App.StaticData.UnitOfWork.Database.GetDatabaseSqlDialect(SynchronizeParameters.DatabaseRow.IdValue);
                // These are the parse candidates. A row qualifies when its state is not one
                // ignored during import, its type can be parsed, and the query object agrees it
                // should be parsed for the stored dialect and the full-import flag.
                var objectRows = SynchronizeParameters.DatabaseRow.TableRows.Where(x =>
                    !x.SynchronizeState.StateToIgnoreDuringImport() && x.ObjectTypeValue.IsObjectParsable()
                        && ShouldObjectBeParsed(x, databaseSqlDialect, SynchronizeParameters.FullImport)
                ).ToList();
                // With ParseSQL on, every parsable object is forced to be synchronized as
                // Modified, so its definition is re-parsed even when nothing else changed.
                if(SynchronizeParameters.DatabaseRow.ParseSQL == true) {
                    objectRows.ForEach(x => {
                        x.ToSynchronize = true;
                        x.SynchronizeState = SynchronizeStateEnum.SynchronizeState.Modified;
                    });
                }

                // Every row still marked as not synchronized. Only its ToSynchronize subset is
                // counted, and only that subset has ids matched further down.
                var allRows = SynchronizeParameters.DatabaseRow.TableRows.Where(x => x.IsNotSynchronized)?.ToList();
                var notLinkedTables = SynchronizeParameters.DatabaseRow.TableRows?.Where(x => x.IsNotSynchronized)?.ToList();
                // This count decides between the short path and the full path below. For example,
                // with five rows not yet synchronized of which two are flagged ToSynchronize, the
                // count is 2.
                SynchronizeParameters.SynchObjectsCount = notLinkedTables.Where(x => x.ToSynchronize).Count();

                // Only the first row is checked. The rule assumed here is that either all rows
                // already carry a DatabaseId or none do.
                if(allRows?.Count > 0 && !allRows.First().DatabaseId.HasValue) {
                    allRows.ForEach(x => x.DatabaseId = databaseId);
                }

                
                // Early path, taken only when no stored object row needs synchronizing. It runs
                // when the rows needing sync are not all StructureObjectRow instances (that
                // includes the case where there are none) and SynchObjectsCount is zero. In that
                // case only the optional row-count/statistics and reports-usage imports run, and
                // the method returns without parsing or lineage.
                if(!(allRows.Any() && !allRows.Any(x => x is not StructureObjectRow)) && SynchronizeParameters.SynchObjectsCount == 0) {
                    //If import is not required, but we want to import row counts - let's do it
                    if(SynchronizeParameters.ImportRowCountAndStatistics) {
                        progressManager?.UpdateProgressWhenImportNotRequiredAndImportStatistics();
                        //At this point all objects are with id, because repository is up to date
                        SetTableIds(SynchronizeParameters.DatabaseRow.TableRows.ToList());

                        // The statistics token is checked before any work starts. If a cancel came
                        // earlier, the step only records cancellation and turns statistics import
                        // off for the stored database.
                        if(extractingTableStatisticsCancellationTokenSource.IsCancellationRequested) {
                            CancelImportTableStatisticsStep(progressManager);
                        }
                        else {
                            // The token source itself is passed so that a cancel arriving while
                            // statistics are being gathered can be seen inside that step.
                            RowCountAndStatisticsResults.GetRowCountAndStatistics(SynchronizeParameters, progressManager, extractingTableStatisticsCancellationTokenSource);
                        }
                    }

                    if(SynchronizeParameters.ImportReportsUsage) {
                        progressManager?.UpdateProgressWhenImportNotRequiredAndImportReportsUsage();
                        // A reports-usage failure ends the import with false, which Synchronize
                        // records as Error.
                        if(!SynchronizeReportsUsage(SynchronizeParameters, progressManager, owner)) {
                            return false;
                        }
                    }

                    // Tracking "update not required" is sent only when neither optional import was
                    // asked for and the row is not already in Error.
                    if(!(SynchronizeParameters.ImportRowCountAndStatistics || SynchronizeParameters.ImportReportsUsage)
                        && SynchronizeParameters.DatabaseRow.ConnectAndSynchronizeState != SynchConnectStateEnum.SynchConnectStateType.Error) {
                        ImportTrackingHelper.TrackUpdateNotRequired(SynchronizeParameters.DatabaseRow, SynchronizeParameters.DatabaseRow.Type,
                            ConnectionTypeService.GetConnectionType(SynchronizeParameters.DatabaseRow),
                            SynchronizeParameters.DatabaseRow.SSHConnectionDetails?.UseSSH, SynchronizeParameters.ImportGuid,
                            SynchronizeParameters.UpdateId, SynchronizeParameters.ImportType);

                        progressManager?.UpdateProgressWhenImportNotRequired();
                    }

                    // On this path the finalizing message is shown whether or not the import runs
                    // from the command line, unlike the end of the full path.
                    this.SynchronizeDatabaseQuery?.ShowMessageOnFinalizingImport();
                    return true;
                }
                progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeObjectsStored);
                // Lazy sequence over the same row instances held in TableRows. It is evaluated
                // inside SetRowsIdsAndSynchronizationState, so ids set there land on the rows that
                // parsing and the parser-detail updates use later.
                var objects = allRows.Where(x => x.ToSynchronize);
                // Matches each row flagged ToSynchronize to its stored object, then copies stored
                // ids onto the imported column and parameter rows of matched objects. This happens
                // before parsing, so the ObjectIds grouped at the end of the method are stored
                // ids.
                SetRowsIdsAndSynchronizationState(objects, ImportRowsCollections.ColumnRows, ImportRowsCollections.ParameterRows);

                if(saveHistory) {
                    progressManager?.UpdateRowProgress(ImportProgressStep.StartSynchronizationHistory);
                    // Copies this database's temporary change rows for the current update id into
                    // change history.
                    historyInserterService.InsertTmpToChangesHistory(databaseId, SynchronizeParameters.UpdateId);
                }
                else {
                    //we need to adjust numbers of steps to show false progress
                    progressManager?.AddProgressSteps(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeHistory, 1);
                }
                // The history task is marked complete on both branches, so the progress total
                // stays consistent whether or not history was saved.
                progressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeHistory);
                progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeObjectsStarted);

                LineageLoggerManager.TextWriterWrapper textWriter = null;
                try {
                    // A header naming the connector type goes to the lineage log. The writer is
                    // released in finally even when writing fails, and any logging error is
                    // ignored.
                    textWriter = LineageLoggerManager.GetLogWriter();

                    //		LOG HEADER
                    textWriter.WriteLine("Connector: " + SharedDatabaseTypeEnum.TypeToString(SynchronizeParameters.Type));
                }
                catch {
                    //swallow: doesn't matter not to log
                }
                finally {
                    LineageLoggerManager.StopUsingLogWriter(textWriter);
                }

                // Only the parse candidates are passed here, not every row being synchronized.
                // Parsing fills the shared cache that lineage reads next.
                PerformParsingSqlStep(objectRows, progressManager);

                try {
                    // Parsing steps are collected during parsing by the schema-update container
                    // and written in one bulk insert. A failure here is ignored, so it cannot fail
                    // the import.
                    var schemaUpdateParsingSteps = SynchronizeParameters.ImportSchemaUpdateContainer.GetSchemaUpdateParsingSteps();
                    if(schemaUpdateParsingSteps != null && schemaUpdateParsingSteps.Any()) {
                        App.StaticData.UnitOfWork.SchemaUpdateParsingSteps.BulkInsert(schemaUpdateParsingSteps, false);
                    }
                }
                catch {
                    //swallow
                }

                // Because && binds tighter than ||, the interface-tables database type triggers
                // lineage only when the row is not local-structures-only. importAutomaticLineage
                // alone is always enough.
                if(importAutomaticLineage || Brivitro.Shared.Enums.SharedDatabaseTypeEnum.IsOneOfInterfaceTablesDatabaseType(SynchronizeParameters.Type) && !SynchronizeParameters.DatabaseRow.IsOnlyForLocalStructuresImport) {
                    // Without the advanced lineage licence functionality, this step is skipped
                    // silently, even when automatic lineage was requested.
                    if(Licences.Functionalities.HasFunctionality(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.AdvancedDataLineage)) {
                        // A failed lineage run ends the whole import with false. A lineage run
                        // cancelled before it starts returns true and lets the import continue.
                        if(!SynchronizeDataLineage(dataLineageCache, progressManager, owner)) {
                            return false;
                        }
                    }
                }
                // Runs whatever the automatic-lineage setting is, subject to its own licence,
                // import-row and cancellation checks.
                CreateAutomaticViewsDataLineage();

                try {
                    var schemaUpdateLineageSteps = SynchronizeParameters.ImportSchemaUpdateContainer.GetSchemaUpdateLineageSteps();
                    if(schemaUpdateLineageSteps != null && schemaUpdateLineageSteps.Any()) {
                        App.StaticData.UnitOfWork.SchemaUpdateLineageSteps.BulkInsert(schemaUpdateLineageSteps, false);
                    }
                }
                catch {
                    //swallow
                }

                // A cancel that arrived during lineage building is seen here, after lineage
                // returned. It marks both lineage tasks cancelled and persists
                // ImportAutomaticLineage as false.
                var buildingLineageCancellationToken = buildingLineageCancellationTokenSource.Token;
                if(buildingLineageCancellationToken.IsCancellationRequested) {
                    CancelBuildingLineageStep(progressManager);
                }
                else {
                    progressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeLineage);
                    progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeObjectsFinished);
                }

                // Rows created during this import may still have ObjectId 0. They are resolved
                // from the repository before statistics need their ids.
                if(SynchronizeParameters.DatabaseRow.TableRows.Any(x => x.ObjectId == 0)) {
                    SetTableIds(SynchronizeParameters.DatabaseRow.TableRows.ToList());
                }

                // Statistics run again on the full path, with the same token check as on the short
                // path.
                if(extractingTableStatisticsCancellationTokenSource.IsCancellationRequested) {
                    CancelImportTableStatisticsStep(progressManager);
                }
                else {
                    RowCountAndStatisticsResults.GetRowCountAndStatistics(SynchronizeParameters, progressManager, extractingTableStatisticsCancellationTokenSource);
                }

                //#Import reports usage
                if(!SynchronizeReportsUsage(SynchronizeParameters, progressManager, owner)) {
                    return false;
                }

                // An UpdateId of 0 skips recording object changes for this update.
                if(SynchronizeParameters.UpdateId != 0) {
                    App.StaticData.UnitOfWork.SchemaImportsAndChanges.UpdateObjectChanges(SynchronizeParameters.UpdateId);
                }

                // Parser version and dialect updates are batched per distinct (version, dialect)
                // pair, one repository call per group. The table-like objects are handled here and
                // the procedure-like objects below.
                objectRows.Where(x => (x.WasDefinitionParserVersionChanged || x.WasDefinitionParserSqlDialectChanged) && SharedObjectTypeEnum.IsTableLikeObject(x.ObjectTypeValue)).GroupBy(x => new { x.DefinitionParserVersion, x.DefinitionParserSqlDialect }, x => x.ObjectId, (key, values) => new { DefinitionParserVersion = key.DefinitionParserVersion, DefinitionParserSqlDialect = key.DefinitionParserSqlDialect, TableIds = values.ToList() }).ForEach(x => {
                    App.StaticData.UnitOfWork.Table.UpdateDefinitionParserDetails(x.DefinitionParserVersion, x.DefinitionParserSqlDialect, x.TableIds.ToArray(), ExceptionHandler);
                });

                objectRows.Where(x => (x.WasDefinitionParserVersionChanged || x.WasDefinitionParserSqlDialectChanged) && SharedObjectTypeEnum.IsProcedureLikeObject(x.ObjectTypeValue)).GroupBy(x => new { x.DefinitionParserVersion, x.DefinitionParserSqlDialect }, x => x.ObjectId, (key, values) => new { DefinitionParserVersion = key.DefinitionParserVersion, DefinitionParserSqlDialect = key.DefinitionParserSqlDialect, TableIds = values.ToList() }).ForEach(x => {
                    App.StaticData.UnitOfWork.Procedure.UpdateDefinitionParserDetails(x.DefinitionParserVersion, x.DefinitionParserSqlDialect, x.TableIds.ToArray(), ExceptionHandler);
                });
                // In command-line import, the data-flows cache is rebuilt synchronously before
                // exit. In the desktop app, the rebuild starts without being awaited.
                using var hangFireUnitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create()
                    .Value;
                // The unit of work comes from the concurrent factory, separate from
                // App.StaticData.UnitOfWork, and is disposed at the end of the enclosing block.
                if(App.StaticData.IsCmdImport) {
                    hangFireUnitOfWork.DataFlows.RecalculateDataFlowsCache();
                }
                else {
                    hangFireUnitOfWork.DataFlows.RecalculateDataFlowsCacheAsync(default);
                }

                // The finalizing message is shown only in the desktop app and only for rows not
                // limited to local structures.
                if(!App.StaticData.IsCmdImport && !SynchronizeParameters.DatabaseRow.IsOnlyForLocalStructuresImport) {
                    this.SynchronizeDatabaseQuery.ShowMessageOnFinalizingImport();
                }
            }
            catch(Exception ex) {
                // The progress error text contains the whole exception, including its stack trace,
                // since the exception is interpolated as a string.
                progressManager?.SetError($"Unable to synchronize objects: {ex}");
                // On a timeout, tracking also receives the most recently executed SQL files and
                // the repository and connection timeouts. Each timeout falls back to 0 when no
                // login info is present.
                if (ex.IsTimeout()) {
                    // Elapsed seconds since import start, formatted without decimals. For example,
                    // a start 125.6 s ago gives "126". "-1" means the start time is unknown.
                    string seconds = importStartDate == null ? "-1" : $"{(DateTime.UtcNow-importStartDate.Value).TotalSeconds:0}";
                    ImportTrackingHelper.TrackImportTimeout(
                    SynchronizeParameters.DatabaseRow, seconds, SynchronizeParameters.ImportGuid, SynchronizeParameters.UpdateId,
                     SynchronizeParameters.ImportType, ExecutionLog.LastExecutedSqlFiles?.queue?.ToList(), LastConnectionInfo.LoginInfo?.RepositoryTimeout ?? 0,
                     LastConnectionInfo.LoginInfo?.ConnectionTimeout ?? 0);
                }
                // The exception is shown or logged through the shared handler with this database's
                // caption, then false makes Synchronize record Error.
                GeneralExceptionHandling.Handle(ex, "Unable to synchronize objects", errorMessageCaption, owner);
                return false;
            } finally {
                try {
                    // The import staging tables are truncated on success, failure and early return
                    // alike. Errors here are ignored so they cannot hide the original result.
                    App.StaticData.UnitOfWork.ImportTables.TruncateImportTables(SynchronizeParameters.DatabaseRow.Id.Value,
                            SynchronizeParameters.UpdateId);
                    // The SSH connection is closed after the staging tables are truncated, inside
                    // the same try, so an error in either one is ignored.
                    SynchronizeParameters.DatabaseRow?.CloseSSHConnection();
                }
                catch {
                    //nothing to do
                }
                ExecutionLog.WriteExecutionLog(spRoot, "BRIVITRO.APP SYNCHRONIZATION", null, null, 2, 1, "ROOT SYNCHRONIZATION METHOD");
            }

            return true;
        }

        /// <summary>
        /// Returns an empty list, never null, when nothing matches. The query reads every
        /// folder-like object and then filters by source, this database's id and subtype.
        /// </summary>
        private List<StructureObjectRow> GetDeltaLakeStructuresToSynchronize() {
            var structures = new List<StructureObjectRow>();
            // Delta Lake containers only. The data-lake method below takes the other folder-like
            // source structures.
            var localStructures = App.StaticData.UnitOfWork.Table.GetObjectsByObjectType(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.FolderLike)).Where(x => x.Source == UserTypeEnum.UserType.Source.ToString() && x.DatabaseId == SynchronizeParameters.DatabaseRow.Id && (x.Subtype != SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.FolderLike, SharedObjectSubtypeEnum.ObjectSubtype.ExternalTable_AWSS3Bucket) && x.Subtype == SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.FolderLike, SharedObjectSubtypeEnum.ObjectSubtype.AzureStorageBlobContainer_DeltaLake)));

            if(!localStructures.Any()) {
                return structures;
            }

            // The stored rows are turned into StructureObjectRow instances carrying
            // synchronization states, for this database's id.
            structures = FileImportHelper.SetStructuresSynchronizationStatus(localStructures, SynchronizeParameters.DatabaseRow.Id.Value);
            return structures;
        }
        /// <summary>
        /// Same shape as the method above but for the remaining folder-like subtypes. It returns an
        /// empty list, never null.
        /// </summary>
        private List<StructureObjectRow> GetDataLakeStructuresToSynchronize() {
            var structures = new List<StructureObjectRow>();

            // Interface-tables database types never add data-lake structures.
            if(SharedDatabaseTypeEnum.IsOneOfInterfaceTablesDatabaseType(SynchronizeParameters.DatabaseRow?.Type)) {
                return structures;
            }

            var localStructures = App.StaticData.UnitOfWork.Table.GetObjectsByObjectType(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.FolderLike)).Where(x => x.Source == UserTypeEnum.UserType.Source.ToString() && x.DatabaseId == SynchronizeParameters.DatabaseRow.Id && (x.Subtype != SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.FolderLike, SharedObjectSubtypeEnum.ObjectSubtype.ExternalTable_AWSS3Bucket) && x.Subtype != SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.FolderLike, SharedObjectSubtypeEnum.ObjectSubtype.AzureStorageBlobContainer_DeltaLake)));

            if(!localStructures.Any()) {
                return structures;
            }

            structures = FileImportHelper.SetStructuresSynchronizationStatus(localStructures, SynchronizeParameters.DatabaseRow.Id.Value);
            return structures;
        }

        /// <summary>
        /// Two points can end the step as cancelled: before any parsing starts, and after
        /// RunParserForObjects returns. Either way CancelParsingStep runs, and the step is not
        /// marked complete.
        /// </summary>
        private void PerformParsingSqlStep(List<ObjectRow> objectsToParse, IImportProgressManager progressManager) {
            ParsingImportResult parsingImportResult = null;
            // Parsing is treated as cancelled both when the user cancelled the task and when the
            // database row does not have ParseSQL set to true. Both cases end in
            // CancelParsingStep, which also writes ParseSql back to the repository.
            if(progressManager != null && progressManager.IsTaskCancelled(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql) || SynchronizeParameters.DatabaseRow.ParseSQL != true) {
                dataLineageCache.CancelParsing();
            }
            if(dataLineageCache?.IsParsingCancelled ?? false) {
                CancelParsingStep(progressManager);
                return;
            }
            // Tracking gets a start event with the dialect text, or null when no dialect is set,
            // before the total steps are fixed.
            progressManager?.UpdateRowTrackingData(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql, new TrackingImportProgressSqlParsingStartedParameters(this.SqlDialect?.ToString()));
            // 103 is 100 per-percent steps from RunParserForObjects plus the Started and Finished
            // updates and completion. The parse loop advances one step per whole percent.
            progressManager?.SetTaskTotalSteps(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql, 103);

            progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeParsingSqlStarted);
            // With no dialect or no candidates, the task completes at once. This guard also means
            // RunParserForObjects always gets at least one row and a dialect with a value.
            if(this.SqlDialect == null || !objectsToParse.Any()) {
                progressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql);
                progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeParsingSqlFinished);
                progressManager?.UpdateRowDetails(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql, "Nothing to parse");
                return;
            }

            // The result carries success, error and cancel outcomes and is sent to tracking before
            // the cancel check that follows.
            parsingImportResult = RunParserForObjects(objectsToParse, dataLineageCache, progressManager);

            progressManager?.UpdateRowTrackingData(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql,
                new TrackingImportProgressSqlParsingEndedParameters(this.SqlDialect?.ToString(), parsingImportResult));

            if(dataLineageCache?.IsParsingCancelled ?? false) {
                CancelParsingStep(progressManager);
                return;
            }
            progressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql);
            progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeParsingSqlFinished);
        }

        /// <summary>
        /// Both callers reach this method only after IsParsingCancelled became true, so the
        /// ParseSql value written back is always false. If the database row has no id, or the
        /// stored database is missing, only the progress status changes.
        /// </summary>
        private void CancelParsingStep(IImportProgressManager progressManager) {
            progressManager?.SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql);
            if(this.SynchronizeParameters.DatabaseRow.Id.HasValue) {
                var database = App.StaticData.UnitOfWork.Database.Get(this.SynchronizeParameters.DatabaseRow.Id.Value);
                if(database == null) {
                    return;
                }
                // When cancelled, this turns SQL parsing off for the stored database, so later
                // imports will not parse until it is enabled again.
                database.ParseSql = !dataLineageCache.IsParsingCancelled;
                database.ModifiedBy = LoginStrategy.GetUserName();
                App.StaticData.UnitOfWork.Database.Update(database);
                App.StaticData.UnitOfWork.Save();
            }
        }

        /// <summary>
        /// Called after lineage returns when the token was cancelled. It marks both lineage tasks
        /// cancelled, then persists the setting only when the stored database can be loaded.
        /// </summary>
        private void CancelBuildingLineageStep(IImportProgressManager progressManager) {
            progressManager?.SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeBuildingLineage);
            progressManager?.SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeLineage);

            if(SynchronizeParameters.DatabaseRow.Id.HasValue) {
                var database = App.StaticData.UnitOfWork.Database.Get(this.SynchronizeParameters.DatabaseRow.Id.Value);
                if(database == null) {
                    return;
                }
                // Cancelling lineage building persists ImportAutomaticLineage = false for this
                // database, so later imports also skip automatic lineage.
                database.ImportAutomaticLineage = false;
                App.StaticData.UnitOfWork.Database.Update(database);
                App.StaticData.UnitOfWork.Save();
            }
        }

        /// <summary>
        /// Marks the task cancelled and turns off basic statistics for the stored database. The
        /// later statistics steps check the token again, so this method is reached only when
        /// cancellation was requested.
        /// </summary>
        private void CancelImportTableStatisticsStep(IImportProgressManager progressManager) {
            progressManager?.SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask.TaskImportReportsUsage);

            if(SynchronizeParameters.DatabaseRow.Id.HasValue) {
                var database = App.StaticData.UnitOfWork.Database.Get(this.SynchronizeParameters.DatabaseRow.Id.Value);
                if(database == null) {
                    return;
                }
                // Cancelling statistics persists ImportBasicStatistics = false for this database.
                database.ImportBasicStatistics = false;
                App.StaticData.UnitOfWork.Database.Update(database);
                App.StaticData.UnitOfWork.Save();
            }
        }

        /// <summary>
        /// Maps a cancelled task to its signal: parsing, lineage token, or statistics token. The
        /// task is then always marked cancelled in the progress manager.
        /// </summary>
        private void ProgressManager_TaskCanceled(object sender, EventArgs e) {
            // Events from a sender that is not an IImportProgressManager, or without task
            // arguments, are ignored entirely. Tasks without a case below are still marked
            // cancelled.
            var progressManager = sender as IImportProgressManager;
            if(progressManager == null || !(e is GenericEventArgs<ImportProgressTaskEnum.ImportProgressTask> taskEventArgs)) {
                return;
            }

            switch(taskEventArgs.Value) {
                case ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql:
                    // Parsing is cancelled through the shared cache flag, which both the parse
                    // loop and PerformParsingSqlStep read.
                    dataLineageCache?.CancelParsing();
                    break;
                case ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeBuildingLineage:
                case ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeLineage:
                    CancelDataLineageStep(progressManager);
                    break;
                case ImportProgressTaskEnum.ImportProgressTask.TaskImportStatistics:
                    // Cancels the static source. The statistics step reads it directly, and
                    // SynchronizeObjects reads it before starting that step.
                    extractingTableStatisticsCancellationTokenSource.Cancel();
                    break;
            }

            progressManager.SetStatusCanceled(taskEventArgs.Value);
        }

        /// <summary>
        /// Only signals and marks status. Persisting ImportAutomaticLineage = false happens later,
        /// when SynchronizeObjects finds the token cancelled after lineage returns.
        /// </summary>
        private void CancelDataLineageStep(IImportProgressManager progressManager) {
            // The token is shared with GetDataLineage, DataLineageSynchronizer and
            // CreateAutomaticViewsDataLineage, so one Cancel reaches all three.
            buildingLineageCancellationTokenSource.Cancel();
            progressManager?.SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeBuildingLineage);
            progressManager?.SetStatusCanceled(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeLineage);
        }

        /// <summary>
        /// Parses every row in parallel against the shared cache and records each row as success or
        /// error in one result. The result is returned as cancelled when the cache was already
        /// cancelled or a cancel arrives during the loop.
        /// </summary>
        private ParsingImportResult RunParserForObjects(IList<ObjectRow> objectRows, DataLineageCache dataLineageCache, IImportProgressManager? progressManager) {
            var result = new ParsingImportResult(objectRows);
            if(objectRows == null || dataLineageCache.IsParsingCancelled) {
                result.IsCanceled = true;
                return result;
            }
            var i = 0;
            int max;
            int progressChangedAt = 0;
            try {
                // max is at least 1 here, because PerformParsingSqlStep returns before calling
                // this method when the list is empty, so the percent division cannot divide by
                // zero.
                max = objectRows.Count;
                Parallel.ForEach(objectRows, parallerOptions, (obj, state) => {
                    // The task-cancel check runs at the start of every iteration. Once it sets the
                    // cache flag, objects already running skip recording their results.
                    if(progressManager?.IsTaskCancelled(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql) ?? false) {
                        result.IsCanceled = true;
                        dataLineageCache.CancelParsing();
                        // Break stops new iterations from starting, but the current object still
                        // runs. The IsParsingCancelled check below keeps a cancelled object from
                        // being recorded as success or error.
                        state.Break();
                    }
                    var start = DateTime.UtcNow;
                    // The counter i is incremented from parallel workers without synchronization,
                    // so the percent and the "i of max" text are approximate. As an example, with
                    // max = 200, the 3rd object gives 100*3/200 = 1 (integer division). That
                    // advances progress one step whenever the percent crosses a whole number.
                    var percent = (100 * ++i / max);
                    // Worked example: with max = 50, the first object gives 100*1/50 = 2. Steps is
                    // 2 - 0 = 2, so two progress updates are sent and progressChangedAt becomes 2.
                    var steps = percent - progressChangedAt;
                    if(progressChangedAt < percent) {
                        progressChangedAt = percent;
                        // This emits one progress step for each whole percent gained since the
                        // last report, so skipped percentages still add up to 100. With the 3
                        // extra steps set in SetTaskTotalSteps, the total is 103.
                        for(int j=0; j < steps; j++)
                            progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeParsingSqlStarted);
                    }

                    progressManager?.UpdateRowDetails(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql, $"{i} of {max} objects parsed");
                    // One object is added to the task's object count per iteration, including an
                    // iteration that then sees parsing cancelled.
                    progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.TaskSynchronizeParsingSql, 1);
                    // SqlDialect.Value is safe because PerformParsingSqlStep returns early when
                    // the dialect is null.
                    ParsingResultExtended data = dataLineageCache.GetParsedData(obj, this.SqlDialect.Value, true);
                    if(!dataLineageCache.IsParsingCancelled) {
                        // A parse counts as successful only with at least two parsing results.
                        // Null data, a null list, or fewer than two results are recorded as an
                        // error.
                        if(data?.ParsingResults == null || data.ParsingResults.Count < 2) {
                            result.Error(obj);
                        }
                        else {
                            result.Success(obj);
                        }

                        var end = DateTime.UtcNow;
                        // Each parsed object's timing and outcome are added as a schema-update
                        // step. SynchronizeObjects bulk-inserts these steps once parsing finishes.
                        DataLineageLogHelper.AddParsingResultToSchemaUpdateSteps(SynchronizeParameters, obj, SqlDialect, data, start, end);
                    }
                });
            }
            catch(OperationCanceledException) {
                result.IsCanceled = true;
            }

            return result;
        }

        /// <summary>
        /// Loads this database's stored tables, procedures and reports into lookup maps, and loads
        /// their stored columns and parameters once. Then, for each imported row, it finds the
        /// stored object and copies its id and stored column or parameter ids onto the import rows.
        /// </summary>
        private void SetRowsIdsAndSynchronizationState(IEnumerable<ObjectRow> objectRows, IEnumerable<ColumnRow> columnRows, IEnumerable<ParameterRow> parameterRows) {
            var databaseTablesObjects = App.StaticData.UnitOfWork.Table.GetTablesByDatabase(SynchronizeParameters.DatabaseRow.Id.Value);
            var tablesByName = new ConcurrentDictionary<string, BaseDataObject>();
            var tablesByExternalId = new ConcurrentDictionary<string, BaseDataObject>();

            // Lookup maps of stored objects, keyed by type plus external id and by type plus
            // schema plus name. When keys are duplicated, the last write wins, and with parallel
            // writes the order is not defined.
            Parallel.ForEach(databaseTablesObjects, parallerOptions, (tableByDatabase, state) => {
                // Null entries in the stored list are skipped, so every value put into the maps is
                // non-null.
                if(tableByDatabase == null) {
                    return;
                }

                if(!string.IsNullOrEmpty(tableByDatabase.ExternalId)) {
                    string tableIdentifier = GetObjectIdentifierWithExternalId(tableByDatabase);
                    tablesByExternalId[tableIdentifier] = tableByDatabase;
                }

                if(!string.IsNullOrEmpty(tableByDatabase.Name)) {
                    string tableIdentifier = GetObjectIdentifierWithName(tableByDatabase);
                    tablesByName[tableIdentifier] = tableByDatabase;
                }
            });

            // Procedures get the same pair of maps as tables, built from this database's stored
            // procedures.
            var proceduresByDatabase = App.StaticData.UnitOfWork.Procedure.GetProceduresByDatabase(SynchronizeParameters.DatabaseRow.Id.Value);
            var proceduresByName = new ConcurrentDictionary<string, BaseDataObject>();
            var proceduresByExternalId = new ConcurrentDictionary<string, BaseDataObject>();

            Parallel.ForEach(proceduresByDatabase, parallerOptions, (procedureByDatabase, state) => {
                if(procedureByDatabase == null) {
                    return;
                }

                if(!string.IsNullOrEmpty(procedureByDatabase.ExternalId)) {
                    string procedureIdentifier = GetObjectIdentifierWithExternalId(procedureByDatabase);
                    proceduresByExternalId[procedureIdentifier] = procedureByDatabase;
                }

                if(!string.IsNullOrEmpty(procedureByDatabase.Name)) {
                    string procedureIdentifier = GetObjectIdentifierWithName(procedureByDatabase);
                    proceduresByName[procedureIdentifier] = procedureByDatabase;
                }
            });

            // Reports use the same pair of maps, but their columns come from the report columns
            // loaded below.
            var reportsByDatabase = App.StaticData.UnitOfWork.Report.GetReportsByDatabase(SynchronizeParameters.DatabaseRow.Id.Value);
            var reportsByName = new ConcurrentDictionary<string, BaseDataObject>();
            var reportsByExternalId = new ConcurrentDictionary<string, BaseDataObject>();

            Parallel.ForEach(reportsByDatabase, parallerOptions, (reportByDatabase, state) => {
                if(reportByDatabase == null) {
                    return;
                }

                if(!string.IsNullOrEmpty(reportByDatabase.ExternalId)) {
                    string reportIdentifier = GetObjectIdentifierWithExternalId(reportByDatabase);
                    reportsByExternalId[reportIdentifier] = reportByDatabase;
                }

                if(!string.IsNullOrEmpty(reportByDatabase.Name)) {
                    string reportIdentifier = GetObjectIdentifierWithName(reportByDatabase);
                    reportsByName[reportIdentifier] = reportByDatabase;
                }
            });

            // Columns and parameters are loaded once as lists and filtered per object inside the
            // loop, rather than queried per object.
            var tablesColumnsByDatabase = App.StaticData.UnitOfWork.Column.GetTablesColumnsByDatabaseId(SynchronizeParameters.DatabaseRow.Id.Value, CustomFieldsSupport).ToList();
            var reportsColumnsByDatabase = App.StaticData.UnitOfWork.Column.GetReportsColumnsByDatabaseId(SynchronizeParameters.DatabaseRow.Id.Value, CustomFieldsSupport).ToList();

            var procedureParametersByDatabase = App.StaticData.UnitOfWork.Parameter.GetProcedureParametersByDatabaseId(SynchronizeParameters.DatabaseRow.Id.Value, CustomFieldsSupport).ToList();
            var reportsParametersByDatabase = App.StaticData.UnitOfWork.Parameter.GetReportsParametersByDatabaseId(SynchronizeParameters.DatabaseRow.Id.Value, CustomFieldsSupport).ToList();

            // Each imported object is matched by external id when it has one, otherwise by schema
            // and name. An object with no match keeps its ids and state unchanged.
            Parallel.ForEach(objectRows, parallerOptions, (objectRow, state) => {
                BaseDataObject objectByDatabase = null;
                if(SharedObjectTypeEnum.IsTableLikeObject(objectRow.ObjectTypeValue)) {
                    if(!string.IsNullOrEmpty(objectRow.ExternalId)) {
                        string objectIdentifier = GetObjectIdentifierWithExternalId(objectRow);
                        if(!tablesByExternalId.TryGetValue(objectIdentifier, out objectByDatabase)) {
                            return;
                        }

                        var tableByDatabaseId = tablesColumnsByDatabase.Where(x => x.TableId == objectByDatabase.Id);
                        // Import columns of a table matched by external id are chosen by table
                        // external id and table type, not by schema and name.
                        var tableColumns = columnRows.Where(x => string.Equals(x.TableExternalId, objectByDatabase.ExternalId) && string.Equals(x.TableType, objectByDatabase.ObjectType));
                        SetObjectColumnsIds(tableByDatabaseId.ToList(), tableColumns.ToList());
                    }
                    else {
                        string objectIdentifier = GetObjectIdentifierWithName(objectRow);
                        if(!tablesByName.TryGetValue(objectIdentifier, out objectByDatabase)) {
                            return;
                        }

                        var tableByDatabaseId = tablesColumnsByDatabase.Where(x => x.TableId == objectByDatabase.Id);
                        // For a name-matched table, import columns are chosen by table name,
                        // schema and type, all compared case-sensitively with string.Equals.
                        var tableColumns = columnRows.Where(x => string.Equals(x.TableName, objectByDatabase.Name) && string.Equals(x.TableSchema, objectByDatabase.Schema) && string.Equals(x.TableType, objectByDatabase.ObjectType));
                        SetObjectColumnsIds(tableByDatabaseId.ToList(), tableColumns.ToList());
                    }
                }
                else if(SharedObjectTypeEnum.IsProcedureLikeObject(objectRow.ObjectTypeValue)) {
                    if(!string.IsNullOrEmpty(objectRow.ExternalId)) {
                        string objectIdentifier = GetObjectIdentifierWithExternalId(objectRow);
                        if(!proceduresByExternalId.TryGetValue(objectIdentifier, out objectByDatabase)) {
                            return;
                        }

                        var procedureByDatabaseId = procedureParametersByDatabase.Where(x => x.ProcedureId == objectByDatabase.Id);
                        // Parameters of a procedure matched by external id are chosen by the
                        // object's external id alone, with no type check.
                        var procedureParameters = parameterRows.Where(x => string.Equals(x.ObjectExternalId, objectByDatabase.ExternalId));
                        SetObjectParametersIds(procedureByDatabaseId.ToList(), procedureParameters.ToList());
                    }
                    else {
                        string objectIdentifier = GetObjectIdentifierWithName(objectRow);
                        if(!proceduresByName.TryGetValue(objectIdentifier, out objectByDatabase)) {
                            return;
                        }

                        var procedureByDatabaseId = procedureParametersByDatabase.Where(x => x.ProcedureId == objectByDatabase.Id);
                        // For a name-matched procedure, parameters are chosen by procedure name
                        // and schema.
                        var procedureParameters = parameterRows.Where(x => string.Equals(x.ProcedureName, objectByDatabase.Name) && string.Equals(x.ProcedureSchema, objectByDatabase.Schema));
                        SetObjectParametersIds(procedureByDatabaseId.ToList(), procedureParameters.ToList());
                    }
                }
                else if(SharedObjectTypeEnum.IsReportLikeObject(objectRow.ObjectTypeValue)) {
                    if(!string.IsNullOrEmpty(objectRow.ExternalId)) {
                        string objectIdentifier = GetObjectIdentifierWithExternalId(objectRow);
                        if(!reportsByExternalId.TryGetValue(objectIdentifier, out objectByDatabase)) {
                            return;
                        }

                        var reportByDatabaseId = reportsColumnsByDatabase.Where(x => x.ReportId == objectByDatabase.Id);
                        // Report columns use the same external-id filter as tables, so report
                        // columns sit in the same import column collection as table columns.
                        var reportColumns = columnRows.Where(x => string.Equals(x.TableExternalId, objectByDatabase.ExternalId) && string.Equals(x.TableType, objectByDatabase.ObjectType));
                        SetObjectColumnsIds(reportByDatabaseId.ToList(), reportColumns.ToList());
                    }
                    else {
                        string objectIdentifier = GetObjectIdentifierWithName(objectRow);
                        if(!reportsByName.TryGetValue(objectIdentifier, out objectByDatabase)) {
                            return;
                        }

                        var reportByDatabaseId = reportsColumnsByDatabase.Where(x => x.ReportId == objectByDatabase.Id);
                        var reportColumns = columnRows.Where(x => string.Equals(x.TableName, objectByDatabase.Name) && string.Equals(x.TableSchema, objectByDatabase.Schema) && string.Equals(x.TableType, objectByDatabase.ObjectType));
                        SetObjectColumnsIds(reportByDatabaseId.ToList(), reportColumns.ToList());
                    }
                }
                else {
                    // Objects that are neither table-like, procedure-like nor report-like are left
                    // untouched.
                    return;
                }

                if(objectByDatabase != null) {
                    objectRow.ObjectId = objectByDatabase.Id;
                    // A matched object becomes Refreshed, unless it is Inactive, which is kept.
                    objectRow.SynchronizeState = objectRow.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Inactive ? SynchronizeStateEnum.SynchronizeState.Inactive : SynchronizeStateEnum.SynchronizeState.Refreshed;
                }
            });
        }

        private void SetTableIds(List<ObjectRow> objectRows) {
            // Stored tables are loaded once per call, and the parallel workers only read this
            // list.
            var tablesByDatabase = App.StaticData.UnitOfWork.Table.GetTablesByDatabase(SynchronizeParameters.DatabaseRow.Id.Value);
            Parallel.ForEach(objectRows, parallerOptions, (objectRow, state) => {
                // Only rows still at ObjectId 0 are resolved. A row with no match stays 0.
                if(objectRow?.ObjectId == null || objectRow.ObjectId != 0) {
                    return;
                }

                // This takes the first stored table whose external id matches, or whose schema and
                // name match.
                objectRow.ObjectId = tablesByDatabase?.Where(x => (!string.IsNullOrEmpty(x.ExternalId) && x.ExternalId == objectRow.ExternalId) || (x.Schema == objectRow.Schema && x.Name == objectRow.Name))?.Select(obj => obj.Id)?.FirstOrDefault() ?? 0;
            });

        }

        /// <summary>
        /// Returns null for any object that is neither an ObjectRow nor a BaseDataObject. A null
        /// key would fail the dictionary writes and lookups, so callers pass only those two types.
        /// </summary>
        private string GetObjectIdentifierWithExternalId(object row) {
            if(row is ObjectRow objectRow) {
                // Example key: "TABLE_abc" from type and external id. The same format must be
                // produced for import rows and stored objects, or lookups fail.
                return $"{objectRow.TypeAsString}_{objectRow.ExternalId}";
            }
            if(row is BaseDataObject dataObject) {
                return $"{dataObject.ObjectType}_{dataObject.ExternalId}";
            }

            return null;
        }

        /// <summary>
        /// Example key: "TABLE_sales_orders". A null schema formats as empty, so "TABLE__orders" is
        /// produced for a null and an empty schema alike, on both the import side and the stored
        /// side.
        /// </summary>
        private string GetObjectIdentifierWithName(object row) {
            if(row is ObjectRow objectRow) {
                return $"{objectRow.TypeAsString}_{objectRow.Schema}_{objectRow.Name}";
            }

            if(row is BaseDataObject dataObject) {
                return $"{dataObject.ObjectType}_{dataObject.Schema}_{dataObject.Name}";
            }

            return null;
        }

        /// <summary>
        /// Columns are matched by external id first, then by name. Names are compared
        /// case-sensitively, and a duplicate name keeps the id of the last column.
        /// </summary>
        private static void SetObjectColumnsIds(List<ColumnRow> repoColumnRows, List<ColumnRow> importColumnRows) {
            // Both maps use the default string comparer, so "Id" and "ID" are different keys.
            // Stored columns without an external id or a name are simply left out of that map.
            var externalIdsColumns = new Dictionary<string, int>();
            var namesColumns = new Dictionary<string, int>();

            foreach(var column in repoColumnRows) {
                if(column is null) {
                    continue;
                }

                if(column.ExternalId != null) {
                    externalIdsColumns[column.ExternalId] = column.Id;
                }
                if(column.Name != null) {
                    namesColumns[column.Name] = column.Id;
                }
            }

            foreach(var column in importColumnRows) {
                //first try to map by external id
                if(column.ExternalId != null && externalIdsColumns.TryGetValue(column.ExternalId, out int idByExternalId)) {
                    column.Id = idByExternalId;
                    continue;
                }
                //if external id is unavailable, try by name
                if(column.Name != null && namesColumns.TryGetValue(column.Name, out int idByName)) {
                    column.Id = idByName;
                }
            }
        }

        /// <summary>
        /// Parameters are matched by name only, and the last duplicate name wins.
        /// </summary>
        private static void SetObjectParametersIds(List<ParameterRow> repoParametersRows, List<ParameterRow> importParametersRows) {
            // Stored parameters with a null name are skipped. A later duplicate name overwrites
            // the earlier id.
            var namesParameters = new Dictionary<string, int>();
            foreach(var parameter in repoParametersRows) {
                if(parameter is null) {
                    continue;
                }

                if(parameter.Name != null) {
                    namesParameters[parameter.Name] = parameter.Id;
                }
            }

            foreach(var parameter in importParametersRows) {
                // Import parameters with no matching stored name keep their current id.
                if(parameter.Name != null && namesParameters.TryGetValue(parameter.Name, out int idByName)) {
                    parameter.Id = idByName;
                }
            }
        }

        /// <summary>
        /// Skipped when the licence lacks advanced lineage, when no import database id exists, or
        /// when lineage building was cancelled. The stored procedure call receives the DatabaseRow
        /// id.
        /// </summary>
        private void CreateAutomaticViewsDataLineage() {
            if(Licences.Functionalities.HasFunctionality(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.AdvancedDataLineage) && SynchronizeParameters?.ImportDatabaseRow?.Id != null && !buildingLineageCancellationTokenSource.Token.IsCancellationRequested) {
                App.StaticData.UnitOfWork.DataProcess.CreateAutomaticViewsDataLineage(SynchronizeParameters.DatabaseRow.Id.Value, null);
            }
        }

        /// <summary>
        /// Virtual so a derived importer can add command-line checks. The base version only asks
        /// the query object.
        /// </summary>
        public virtual bool PreCmdImportOperations() {
            return this.SynchronizeDatabaseQuery.PreCmdImportOperations();
        }

        /// <summary>
        /// Builds data process rows from the query using the shared parse cache, then links them to
        /// the database's objects. It returns true when cancelled before starting or when the query
        /// returns no rows. It returns false only on a synchronizer failure or an exception.
        /// </summary>
        public bool SynchronizeDataLineage(DataLineageCache dataLineageCache, IImportProgressManager? progressManager, Form owner) {
            Stopwatch spRoot = ExecutionLog.StartStopwatch();
            try {
                var token = buildingLineageCancellationTokenSource.Token;
                if(token.IsCancellationRequested) {
                    // If cancelled before starting, this returns true, so cancellation is not
                    // reported as a lineage failure.
                    return true;
                }

                progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeDataLineageStarted);

                // The lineage token is passed to the query, so a cancel during extraction can stop
                // it. A null result then takes the true return below.
                var dataProcessRows = this.SynchronizeDatabaseQuery.GetDataLineage(dataLineageCache, buildingLineageCancellationTokenSource.Token);

                progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeDataLineageStep2Started);

                if(dataProcessRows == null) {
                    return true;
                }

                // Interface-tables database types turn link filtering off. Every other type
                // filters data process links.
                var filterDataProcessLinks = !(SharedDatabaseTypeEnum.IsOneOfInterfaceTablesDatabaseType(SynchronizeParameters.Type));

                IEnumerable<ObjectRow> allObjects = SynchronizeParameters.DatabaseRow.TableRows;
                // For an existing database, stored objects not in this import are added as
                // Refreshed rows, so lineage can link to objects that did not change.
                if(!SynchronizeParameters.IsDbAdded && SynchronizeParameters.DatabaseRow?.Id != null) {
                    // Worked example: the import holds rows with ObjectId 1 and 2, and the stored
                    // database has 1, 2 and 3. ExceptBy keeps only 3, which is added as Refreshed.
                    // ExceptBy also yields each remaining ObjectId only once.
                    var objectsRows = App.StaticData.UnitOfWork.Table.GetObjectsByDatabaseExtended(SynchronizeParameters.DatabaseRow.Id.Value).Select(x => new ObjectRow(x, null, true, false)).ExceptBy(allObjects.Select(x => x.ObjectId), x => x.ObjectId).ToList();
                    objectsRows.ForEach(x => x.SynchronizeState = SynchronizeStateEnum.SynchronizeState.Refreshed);
                    allObjects = allObjects.Concat(objectsRows).ToList();
                }

                var synchronizer = new DataLineageSynchronizer(true, true, SynchronizeParameters.FullImport, App.StaticData.UnitOfWork, false, false, "");
                var result = synchronizer.Synchronize(dataProcessRows, SynchronizeParameters.DatabaseRow, allObjects, filterDataProcessLinks, buildingLineageCancellationTokenSource.Token, owner, progressManager);

                // Lineage log objects are filled before the success check, so a failed run is
                // logged too.
                DataLineageLogHelper.FillLogLineageObjects(result, SynchronizeParameters);

                if(!result.Success) {
                    return false;
                }

                // For the one database type named here, stored view column data types are filled
                // from the lineage just built.
                if(this.SynchronizeParameters.Type == SharedDatabaseTypeEnum.DatabaseType.SAPODP) {
                    App.StaticData.UnitOfWork.Table.PopulateViewColumnsDataTypesFromLineage(this.SynchronizeParameters.DatabaseRow.IdValue, owner);
                }
            }
            catch(Exception ex) {
                GeneralExceptionHandling.Handle(ex, "Unable to synchronize data lineage", errorMessageCaption, owner);
                return false;
            } finally {
                ExecutionLog.WriteExecutionLog(spRoot, "BRIVITRO.APP SYNCHRONIZATION SynchronizeDataLineage", null, null, 2, 1);
            }
            return true;
        }

        /// <summary>
        /// Merges three report object types into one list, fetches usage from the query starting at
        /// the last stored import date, and hands both to the synchronizer. Returns false only when
        /// an exception occurs.
        /// </summary>
        public bool SynchronizeReportsUsage(SynchronizeParameters synchronizationParameters, IImportProgressManager progressManager, Form owner) {
            bool canSynchronizeReportsUsage =
                DatabaseSupportFactory.GetDatabaseSupport(synchronizationParameters.Type, false).CanImportReportsUsage;

            // When the import was not requested or the connector cannot import usage, this counts
            // as success.
            if(!synchronizationParameters.ImportReportsUsage || !canSynchronizeReportsUsage) {
                return true;
            }

            Stopwatch spRoot = ExecutionLog.StartStopwatch();
            try {
                progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeReportsUsageStarted);
                // The database id comes from this instance's parameters, not from the
                // synchronizationParameters argument. That argument supplies only the type and the
                // usage flag.
                var databaseId = SynchronizeParameters.DatabaseId;

                // The last import date is passed both to the usage query and to the synchronizer.
                // It can be null.
                DateOnly? importFromDate = App.StaticData.UnitOfWork.ReportsUsageMetrics.GetLastReportsUsageImportDate(databaseId);
                var powerBiReports = App.StaticData.UnitOfWork.Report.GetReportsByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.PowerBIReport);
                var pbirReports = App.StaticData.UnitOfWork.Report.GetReportsByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.PBIRReport);
                var biSemanticModels = App.StaticData.UnitOfWork.Report.GetReportsByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.BISemanticModel);

                // The collection expression concatenates the three lists into a new list, so the
                // reports used for matching cover every report type fetched.
                List<BaseDataObject> reports = [.. powerBiReports, .. pbirReports, .. biSemanticModels];

                var usageData = this.SynchronizeDatabaseQuery.GetReportsUsage(importFromDate, reports);
                // Nothing is imported when there is no usage data, when both metrics and viewers
                // are empty, or when there are no stored reports. The step is still marked
                // complete.
                if(usageData == null || usageData.Metrics.IsNullOrEmpty() && usageData.Viewers.IsNullOrEmpty() || reports.IsNullOrEmpty()) {
                    progressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.TaskImportReportsUsage);
                    progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeReportsUsageFinished);
                    return true;
                }
                // The count is of distinct reports that have metrics, not of metric rows.
                int synchronizedReportsCount = usageData.Metrics.GroupBy(x => x.ReportExternalId).Count();
                progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.TaskImportReportsUsage, synchronizedReportsCount);
                progressManager?.UpdateRowProgress(ImportProgressStep.UpdateReportsParserStarted);

                var reportsUsageSynchronizer = new ReportsUsageSynchronizer();

                reportsUsageSynchronizer.Synchronize(usageData, reports, importFromDate, owner);

                progressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.TaskImportReportsUsage);
                progressManager?.UpdateRowProgress(ImportProgressStep.SynchronizeReportsUsageFinished);
            }
            catch(Exception ex) {
                GeneralExceptionHandling.Handle(ex, "Unable to synchronize reports usage", errorMessageCaption, owner);
                return false;
            }
            finally {
                ExecutionLog.WriteExecutionLog(spRoot, "BRIVITRO.APP SYNCHRONIZATION SynchronizeReportsUsage", null, null, 2, 1);
            }
            return true;
        }

        /// <summary>
        /// Protected so derived importers can reuse it. The decision itself belongs to the query
        /// object, which receives the stored dialect and the full-import flag.
        /// </summary>
        protected bool ShouldObjectBeParsed(ObjectRow objectToCheck, string sqlDialect, bool isFullReimport) {
            return this.SynchronizeDatabaseQuery.ShouldObjectBeParsed(objectToCheck, sqlDialect, isFullReimport);
        }

        
        #endregion
    }
}
