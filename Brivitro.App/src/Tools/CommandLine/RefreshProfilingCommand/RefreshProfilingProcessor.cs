/*
 * Refreshes the stored data-profiling results of one documented database when a command-line
 * refresh-profiling command runs. ProcessInternal validates the command, prepares the repository
 * and calls Initialization to load the documentation row. ProcessRefreshProfiling then copies the
 * source connection into that row, sets the shared timeout, checks that profiling is allowed and
 * connects. DatabaseRefreshProfiling collects the columns to profile, saves a row count per table,
 * profiles each column in memory and then writes column data, values, profiles and history in
 * bulk. Problems add to a running count that ProcessInternal returns, with zero meaning success,
 * and refreshProfilingStatistics gathers the counters that become the logged summary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autofac;
using AutoMapper;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.DataProfiling.Exceptions;
using Brivitro.App.DataProfiling.Models;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Databases;
using Brivitro.App.Licences;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Commands;
using Brivitro.DataSources.Factories;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Mapper;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using static Brivitro.DataSources.Common.Enums.ProfilingDatabaseTypeEnum;
using static Brivitro.DataSources.Factories.CommandsFactory;

namespace Brivitro.App.Tools.CommandLine.RefreshProfilingCommand
{
    internal class RefreshProfilingProcessor : ProcessorBase
    {
        /// <summary>
        /// Summary text produced by refreshProfilingStatistics after a refresh completes; the
        /// finally block of ProcessInternal logs it only when it is non-empty.
        /// </summary>
        private string summary;
        /// <summary>
        /// Cleared at the start of ProcessRefreshProfiling, then incremented while columns are
        /// collected (total and skipped) and while they are profiled (errors and updates per
        /// profiling type).
        /// </summary>
        private readonly RefreshProfilingStatistics refreshProfilingStatistics;
        private readonly IColumnProfilingTypeConverter columnProfilingTypeConverter;
        /// <summary>
        /// Backing field for ProfilingClearMethods; it stays null until that property is first
        /// read.
        /// </summary>
        private Dictionary<ProfilingType, Action<ColumnNavigationObject>> profilingClearMethods;
        /// <summary>
        /// Its token is passed to every row-count and column-profiling call; this class never calls
        /// Cancel on it.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Shared progress object; DatabaseRefreshProfiling calls Init on it and then hands it to
        /// each column profiling call.
        /// </summary>
        private readonly ProfilingProgress profilingProgress = new ProfilingProgress();
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingDeletingService dataProfilingRemoveService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        private readonly ITablesStatsService tablesStatsService;
        private readonly IColumnProfileService columnProfileService;
        private readonly IColumnValuesService columnValuesService;
        private readonly IMapper mapper;
        private readonly IColumnsProfilingHistoryService columnsProfilingHistoryService;
        /// <summary>
        /// Created only when the developing-version config value is set; every use goes through the
        /// null-conditional operator, so timing calls are skipped otherwise.
        /// </summary>
        private readonly ProfilingPerformanceLog profilingPerformanceLog;


        /// <summary>
        /// All repository services share StaticData.UnitOfWork, and the deleting service is built
        /// from the same column profile, table stats and column values services that the bulk save
        /// later uses.
        /// </summary>
        public RefreshProfilingProcessor(Tools.Log log, string commandsFilePath)
            : base(log, commandsFilePath)
        {
            refreshProfilingStatistics = new RefreshProfilingStatistics();
            columnProfilingTypeConverter = BrivitroDesktopController.Container.Resolve<IColumnProfilingTypeConverter>();
            // The same performance log is also assigned to the static DataProfiler, so this
            // class's timings and the profiler's go into one log.
            if (ConfigHelper.GetIsDevelopingVersionConfigValue())
            {
                profilingPerformanceLog = new ProfilingPerformanceLog();
                DataProfiler.ProfilingPerformanceLog = profilingPerformanceLog;
            }

            // This instance is passed both to dataProfilingService and to every
            // ColumnNavigationObject, and its ProfilingEnabled and ProfilingNoSave flags decide
            // whether a refresh runs.
            dataProfilingManagerService = new DataProfilingManagerService();
            dataProfilingService = new DataProfilingService(StaticData.UnitOfWork, dataProfilingManagerService, columnProfilingTypeConverter);
            tablesStatsService = new TablesStatsService(StaticData.UnitOfWork);
            columnProfileService = new ColumnProfileService(StaticData.UnitOfWork);
            columnValuesService = new ColumnValuesService(StaticData.UnitOfWork);
            dataProfilingRemoveService = new DataProfilingDeletingService(StaticData.UnitOfWork, columnProfileService, tablesStatsService, columnValuesService);
            new AutoMapper.Mapper(new MapperConfiguration(cfg =>
            {
                cfg.AddProfile<MapperProfile>();
                cfg.AddProfile<StewardHubProfile>();
                cfg.AddProfile<DatabaseMapperProfile>();
                cfg.AddProfile<IgnoredObjectsMapper>();
            }));
            columnsProfilingHistoryService = new ColumnsProfilingHistoryService(StaticData.UnitOfWork);
        }

        /// <summary>
        /// EnsureInitialized builds the map on first access and stores it in the field, so later
        /// reads return the same dictionary.
        /// </summary>
        private Dictionary<ProfilingType, Action<ColumnNavigationObject>> ProfilingClearMethods =>
            LazyInitializer.EnsureInitialized(ref profilingClearMethods, GetProfilingClearMethods);

        /// <summary>
        /// Maps each profiling type to the routine that removes that kind of stored profiling for
        /// one column. Full removes everything, while Values and Distribution remove only their own
        /// section. DataProfiler chooses from this map when a selected type is blocked.
        /// </summary>
        private Dictionary<ProfilingType, Action<ColumnNavigationObject>> GetProfilingClearMethods()
            => new Dictionary<ProfilingType, Action<ColumnNavigationObject>>
            {
                { ProfilingType.Full, dataProfilingRemoveService.RemoveAllProfilingForSingleColumn },
                { ProfilingType.Values, dataProfilingRemoveService.RemoveValueSectionProfilingForSingleColumn },
                { ProfilingType.Distribution, dataProfilingRemoveService.RemoveDistributionProfilingForSingleColumn }
            };

        /// <summary>
        /// Returns the number of problems found, where 0 means success. A command of the wrong type
        /// or a disabled command returns 1 before the try block, so no elapsed time or final status
        /// is logged for it.
        /// </summary>
        protected override int ProcessInternal(CommandBase command, IExceptionHandler exceptionHandler, string importFileGeneratedVersion, Form owner = null)
        {
            int handlingResultsCount = 0;
            RefreshProfiling refreshProfilingCommand = (command as RefreshProfiling);

            if (refreshProfilingCommand == null)
            {
                Log.Write("Command is not valid.");
                return 1;
            }
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            if (command.IsEnabled == false)
            {
                Log.Write("Command is not enabled.");
                return 1;
            }
            // Handle receives true as its third argument for failures during repository setup and
            // Initialization, and false once ProcessRefreshProfiling has started.
            bool throwExceptions = true;
            try
            {
                // A failed repository initialization counts one problem, and no lookup or
                // profiling runs.
                if (InitializeRepository(command as RepositoryDocumentationCommandBase, null) == false)
                {
                    handlingResultsCount++;
                }
                else
                {
                    Initialization(refreshProfilingCommand, ref handlingResultsCount);

                    // Initialization has already counted its own failure, and this adds one more.
                    // For example, a command without RepositoryDocumentationId gets 1 from
                    // Initialization, becomes 2 here and returns 2.
                    if (handlingResultsCount != 0)
                    {
                        handlingResultsCount++;
                    }
                    else
                    {
                        throwExceptions = false;
                        ProcessRefreshProfiling(refreshProfilingCommand, exceptionHandler, ref handlingResultsCount);
                        // Results stored during profiling are counted and cleared here. The
                        // finally block repeats this step, so at that point it only sees results
                        // stored afterwards, such as the one stored by the catch block.
                        handlingResultsCount += LogHandlingResults(GeneralHandlingSupport.StoredHandlingResults);
                        GeneralHandlingSupport.ClearStoredHandlingResults();
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions thrown inside ProcessRefreshProfiling, such as a failed repository
                // connection, arrive here and count as one problem.
                GeneralHandlingSupport.StoreResult(
                    GeneralExceptionHandling.Handle(exception, HandlingMethodEnumeration.HandlingMethod.PrepareHandlingDesktop, throwExceptions, owner));

                handlingResultsCount++;
            }
            finally
            {
                // Runs after the catch block, so the result that catch stored is logged and its
                // count added before the final status is chosen.
                handlingResultsCount += LogHandlingResults(GeneralHandlingSupport.StoredHandlingResults);
                GeneralHandlingSupport.ClearStoredHandlingResults();

                stopwatch.Stop();

                Log.WriteSimple(string.Empty);
                // The hh part is the hours component of the TimeSpan, so 83 seconds prints as
                // 00:01:23, and whole days are not shown.
                Log.WriteSimple($"Elapsed time: {stopwatch.Elapsed.ToString(@"hh\:mm\:ss")}.");

                // Set only when ProcessRefreshProfiling reached the end of a profiling run.
                if (string.IsNullOrEmpty(summary) == false)
                {
                    Log.WriteSimple(summary);
                }

                if (handlingResultsCount > 0)
                {
                    Log.Write("Profiling refresh failed.");
                }
                else
                {
                    Log.Write("Profiling refresh successfully.");
                }
            }

            return handlingResultsCount;
        }

        /// <summary>
        /// Needs RepositoryDocumentationId to be set. It loads that documentation into
        /// RepositoryDatabaseRow, and a row with no Id means the documentation was not found. A
        /// missing id or a missing row adds one problem; success only logs the source and
        /// repository names.
        /// </summary>
        private void Initialization(RefreshProfiling importCommand, ref int handlingResultsCount)
        {
            if (importCommand?.RepositoryDocumentationId != null)
            {
                // The id is cast to int because it is nullable; a lookup that finds nothing leaves
                // the wrapped row's Id null, which the next check detects.
                importCommand.RepositoryDatabaseRow = new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById((int)importCommand.RepositoryDocumentationId));
                if (importCommand.RepositoryDatabaseRow?.Id != null)
                {
                    Log.Write("Refresh profiling: "
                      + importCommand.SourceDatabaseConnection.GetDatabaseFull()
                      + " => "
                      + importCommand.RepositoryConnection.GetDatabaseFull());
                }
                else
                {
                    Log.Write(
                        "Unable to refresh profiling.",
                        "The documentation to refresh profiling "
                        + $"(ID: {importCommand?.RepositoryDocumentationId}) "
                        + "not found in "
                        + importCommand.RepositoryConnection.GetDatabaseFull() + ".",
                        "Refresh profiling failed.");
                    handlingResultsCount++;
                }
            }
            else
            {
                Log.Write("Unable to refresh profiling.",
                          "The documentation to refresh profiling (\"RepositoryDocumentationId\" element in command file) is not set.");
                handlingResultsCount++;
            }
        }

        /// <summary>
        /// Steps run in this order: clear statistics, make sure a database row exists, copy in the
        /// source connection settings, set the timeout, refresh the profiling switches, confirm
        /// profiling is enabled, connect, profile and build the summary. The finally block always
        /// closes the row's connection, and it discards any close error so that error cannot
        /// replace the original exception.
        /// </summary>
        private void ProcessRefreshProfiling(RefreshProfiling command, IExceptionHandler exceptionHandler, ref int handlingResultsCount)
        {
            try
            {
                refreshProfilingStatistics.Clear();

                // The row is normally set by Initialization; this fallback reloads it by id, or
                // creates an empty row when no id exists.
                if (command?.RepositoryDatabaseRow == null)
                {
                    if (command.RepositoryDocumentationId != null)
                        command.RepositoryDatabaseRow = new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById((int)command.RepositoryDocumentationId));
                    else
                        command.RepositoryDatabaseRow = new DatabaseRow();
                }

                // A false result counts one problem and skips profiling, but the finally block
                // still closes the connection.
                if (command.SourceDatabaseConnection.SetDataInDatabaseRow(command.RepositoryDatabaseRow, exceptionHandler) == false)
                {
                    handlingResultsCount++;
                    return;
                }

                command.RepositoryDatabaseRow.SSHConnectionDetailsJson = command.SourceDatabaseConnection.SSHConnection;

                // CommandsWithTimeout is static, so this value also applies to the command set
                // that DatabaseRefreshProfiling builds from CommandsWithTimeout.Timeout.
                if (command.SourceDatabaseConnection.Timeout != null)
                {
                    CommandsWithTimeout.Timeout = (int)command.SourceDatabaseConnection.Timeout;
                }
                else
                {
                    CommandsWithTimeout.SetNotToUseTimeout();
                }

                dataProfilingService.RefreshDataProfilingKillerSwitchMode();

                // Disabled profiling is not thrown. Its exception is stored with LogInErrorLog and
                // counted once, and ProfilingNoSave selects between the disabled exception and the
                // saving-disabled exception.
                if (dataProfilingManagerService.ProfilingEnabled == false)
                {
                    Exception profilingDisabledException;

                    if (dataProfilingManagerService.ProfilingNoSave == false)
                    {
                        profilingDisabledException = new DataProfilingDisabledException();
                    }
                    else
                    {
                        profilingDisabledException = new DataProfilingSavingDisabledException();
                    }
                    GeneralHandlingSupport.StoreResult(
                       GeneralExceptionHandling.Handle(
                           profilingDisabledException,
                           HandlingMethodEnumeration.HandlingMethod.LogInErrorLog,
                           true));

                    handlingResultsCount++;
                }
                else
                {
                    // A failed connection throws, preferably with the connection's own exception,
                    // and ProcessInternal's catch counts it as one problem.
                    ConnectionResult databaseConnection = command.RepositoryDatabaseRow.TryConnection(exceptionHandler);
                    if (!databaseConnection.IsSuccess)
                    {
                        if (databaseConnection.Exception != null)
                        {
                            throw databaseConnection.Exception;
                        }

                        throw new Exception($"Could not connect to the database {command.RepositoryDatabaseRow.Name}.");
                    }

                    DatabaseRefreshProfiling(command);
                    summary = refreshProfilingStatistics.GenerateSummary();
                }
            }
            finally
            {
                try
                {
                    command?.RepositoryDatabaseRow?.CloseConnection();
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Works in two phases. The first loops over the tables, saving row counts and profiling
        /// each column in memory; exceptions for one column or table are logged and skipped so the
        /// others continue. The second makes four separate bulk saves. Failures in either phase are
        /// only logged and never add to the count that ProcessInternal returns.
        /// </summary>
        private void DatabaseRefreshProfiling(RefreshProfiling command)
        {
            // The returned documentation object's DatabaseId selects which tables and columns are
            // collected.
            var database = GetDatabase(command);
            var databaseType = GetProfilingDatabaseTypeEnum(command.RepositoryDatabaseRow.Type, command.RepositoryDatabaseRow.IsCustomConnector);
            // The database type and connection data come from the repository row, and the timeout
            // comes from the static value set in ProcessRefreshProfiling. This single command set
            // serves the row counts and every column profiling call below.
            var commandsSet = GetDbConnectionCommands(databaseType, ConnectionDataHelper.Get(databaseType, command.RepositoryDatabaseRow), CommandsWithTimeout.Timeout,
                command.RepositoryDatabaseRow?.Connection);
            commandsSet.KeepAndUseOneConnectionInProfiling();
            profilingProgress.Init();
            var dictionaryOfTableNavigationObjects = GetTablesWithColumnsProfiledData(database.DatabaseId);
            // A plain SynchronizationContext makes awaited continuations run on the thread pool,
            // so the blocking GetResult and Result calls below do not wait on a context that the
            // blocked thread itself would need to run.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            foreach (var tableDictionary in dictionaryOfTableNavigationObjects)
            {
                try
                {
                    var tableNavigationObject = tableDictionary.Key;

                    profilingPerformanceLog?.MeasuredOperationStarted();
                    // Blocks until both row counts are read and stored, because the no-rows check
                    // below depends on RowsCount.
                    SaveRowsCountToRepositoryAsync(tableNavigationObject, commandsSet, cancellationTokenSource.Token).GetAwaiter().GetResult();
                    profilingPerformanceLog?.TableProfilingEnded();

                    var objectTypeText = "Object";
                    // The label falls back to "Object" unless ObjectTypeValue holds a
                    // SharedObjectTypeEnum.ObjectType.
                    if (tableNavigationObject.ObjectTypeValue is SharedObjectTypeEnum.ObjectType)
                    {
                        objectTypeText = SharedObjectTypeEnum.TypeToTextString(tableNavigationObject.ObjectTypeValue);
                    }

                    // A null or zero row count skips every column of the table. Those columns
                    // still stay in the collected map, so the bulk saves after the loop still
                    // include them.
                    if (tableNavigationObject.RowsCount == null || tableNavigationObject.RowsCount == 0)
                    {
                        string resultLine = $"{objectTypeText}: {tableNavigationObject.DisplayName}, no rows, " +
                            $"profiling of columns aborted";
                        Log.Write(resultLine);
                        continue;
                    }

                    foreach (var columnDictionary in tableDictionary.Value)
                    {
                        try
                        {
                            string resultLine = $"{objectTypeText}: {tableNavigationObject.DisplayName}, " +
                                $"Column: {columnDictionary.Value.DisplayName}, " +
                                $"Profiling type: {columnDictionary.Value.ProfilingType}";
                            if (columnDictionary.Value.DistributionProfiledWithQueryFilter || columnDictionary.Value.ValuesProfiledWithQueryFilter)
                            {
                                resultLine += " (profiling with query filter)";
                            }

                            Log.Write(resultLine);

                            profilingPerformanceLog?.ColumnProfilingStarted(columnDictionary.Value);
                            profilingPerformanceLog?.MeasuredOperationStarted();

                            // Result blocks on the async call, and a failure inside it arrives
                            // wrapped in an AggregateException, whose message is what the column
                            // catch logs.
                            var columnProfilingResult = DataProfiler.GetColumnProfiledDataModelAsync(
                                columnDictionary.Value,
                                commandsSet,
                                databaseType,
                                cancellationTokenSource,
                                profilingProgress,
                                columnDictionary.Value.ProfilingType).Result;

                            // The profiler reports problems through flags on the column object,
                            // not by throwing. The error is counted, but the result is still
                            // applied and the column is still counted as updated.
                            if (columnDictionary.Value.ErrorOccurred)
                            {
                                refreshProfilingStatistics.ErrorCounter++;
                                Log.Write($"Error occurred: {columnDictionary.Value.ErrorMessage}");

                                profilingPerformanceLog?.LogErrorInColumnProfiling(columnDictionary.Value.ColumnId, columnDictionary.Value.ErrorMessage);
                            }

                            // Only the in-memory column object changes here; the repository is
                            // written in the bulk saves after the loop.
                            columnDictionary.Value.UpdateProfilingData(columnProfilingResult, columnDictionary.Value.ProfilingType);

                            profilingPerformanceLog?.GetColumnProfilingEnded();
                            profilingPerformanceLog?.MeasuredOperationStarted();

                            CountUpdatedProfiledColumn(columnDictionary.Value);

                            profilingPerformanceLog?.SaveProfiledDataEnded();
                        }
                        catch (Exception ex)
                        {
                            Log.Write($"Unhandled exception for column occurred: {ex.Message}");
                        }
                        finally
                        {
                            // Ends the column's timing entry even when profiling threw.
                            profilingPerformanceLog?.ColumnProfilingEnded(columnDictionary.Value.ColumnId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write($"Unhandled exception for table occurred: {ex.Message}");
                }
            }



            profilingPerformanceLog?.MeasuredOperationStarted();
            // Flattens every table's column map, including the maps of tables skipped for having
            // no rows or for throwing. The query is deferred, so each query built from it
            // enumerates the maps again.
            var columnNavigationObjects = dictionaryOfTableNavigationObjects.SelectMany(outerKeyValuePair => outerKeyValuePair.Value.Values);
            var columns = columnNavigationObjects.Select(columnNaigationObject => columnNaigationObject.Column).ToList();
            // Only Full and Values columns get their stored values and profiles replaced;
            // Distribution columns take part only in the column update and the history save.
            var columnIdsWithCanceledProfiling = columnNavigationObjects.Where(columnNavigationObject => columnNavigationObject.ProfilingType is ProfilingType.Full or ProfilingType.Values).ToList();
            var columnIdsWithCanceledProfilingIds = columnIdsWithCanceledProfiling.Select(columnNavigationObject => columnNavigationObject.ColumnId).ToList();
            var columnProfilingHistories = columnNavigationObjects.Select(columnNavigationObject => columnNavigationObject.Column).ToList();
            profilingPerformanceLog?.SaveProfiledDataEnded();

            try
            {
                profilingPerformanceLog?.MeasuredOperationStarted();
                // Each bulk save has its own try block, so a failure is logged and the later saves
                // still run.
                dataProfilingService.UpdateColumnsByProfilingData(columns);
                profilingPerformanceLog?.SaveProfiledDataEnded();
            }
            catch (Exception ex)
            {
                Log.Write($"Unhandled exception for saving profiled data to columns table: {ex.Message}");
            }

            try
            {
                profilingPerformanceLog?.MeasuredOperationStarted();
                // Existing value rows for these column ids are deleted before the new ones are
                // inserted; the column profiles below follow the same order.
                if (columnIdsWithCanceledProfilingIds.IsNullOrEmpty() == false)
                {
                    columnValuesService.DeleteColumnListValues(columnIdsWithCanceledProfilingIds);
                }

                if (columnIdsWithCanceledProfiling.IsNullOrEmpty() == false)
                {
                    columnValuesService.InsertColumnValues(columnIdsWithCanceledProfiling);
                }
                profilingPerformanceLog?.SaveProfiledDataEnded();
            }
            catch (Exception ex)
            {
                Log.Write($"Unhandled exception for saving column values: {ex.Message}");
            }

            try
            {
                profilingPerformanceLog?.MeasuredOperationStarted();
                if (columnIdsWithCanceledProfilingIds.IsNullOrEmpty() == false)
                {
                    columnProfileService.DeleteColumnProfiles(columnIdsWithCanceledProfilingIds);
                }

                if (columnIdsWithCanceledProfiling.IsNullOrEmpty() == false)
                {
                    columnProfileService.InsertColumnProfiles(columnIdsWithCanceledProfiling);
                }
                profilingPerformanceLog?.SaveProfiledDataEnded();

            }
            catch (Exception ex)
            {
                Log.Write($"Unhandled exception for saving column profiles: {ex.Message}");
            }

            try
            {
                profilingPerformanceLog?.MeasuredOperationStarted();
                // History is saved for every collected column, whatever its profiling type.
                columnsProfilingHistoryService.SaveFullProfilingHistory(columnProfilingHistories);
                profilingPerformanceLog?.SaveProfilingHistoryEnded();
            }
            catch (Exception ex)
            {
                Log.Write($"Unhanded exception for saving columns profiling history: {ex.Message}");
            }

            // Writes the collected timings to the command log only in developing-version mode.
            profilingPerformanceLog?.LogColumnProfilingData(Log);
            profilingPerformanceLog?.LogMeasuredOperations(Log);
        }

        /// <summary>
        /// Returns null when the repository row has no Id.
        /// </summary>
        private DocumentationObject GetDatabase(RefreshProfiling command)
        {
            return command.RepositoryDatabaseRow.Id is null ? null : StaticData.UnitOfWork.Database.GetDataById(command.RepositoryDatabaseRow.Id.GetValueOrDefault());
        }


        /// <summary>
        /// Builds a map from each table to its columns, keyed by column id, that will actually be
        /// profiled. Every profiling-data row adds to the total counter. A row with no profiling
        /// type, a blocked type or the CannotBeProfiled flag adds to the skipped counter instead of
        /// entering the map. For example, five columns where two have no type and one cannot be
        /// profiled give total +5, skipped +3 and two map entries.
        /// </summary>
        private Dictionary<TableNavigationObject, Dictionary<int, ColumnNavigationObject>> GetTablesWithColumnsProfiledData(int databaseId)
        {
            var tableNavigationObjects = GetTableNavigationObjectsFromDatabase(databaseId);
            var dictionaryTableColumns = new Dictionary<TableNavigationObject, Dictionary<int, ColumnNavigationObject>>();

            CustomFieldsSupport customFieldsSupport = new CustomFieldsSupport();
            // Custom fields are loaded once, within the licence limit, and shared by every
            // column's container.
            customFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit());
            
            var classificatorCustomFields = ClassificationDisablingColumnsHelper.ReturnClassificatorFields();

            foreach (var tableNavigationObject in tableNavigationObjects)
            {
                dictionaryTableColumns.AddOrGet(tableNavigationObject, _ => new Dictionary<int, ColumnNavigationObject>());
                var columnProfileData = dataProfilingService.SelectColumnsProfilingData(tableNavigationObject.Id);

                foreach (var columnProfilingData in columnProfileData)
                {
                    refreshProfilingStatistics.TotalColumnCounter++;
                    var columnNavigationObject = new ColumnNavigationObject(tableNavigationObject, columnProfilingData, columnProfilingData.ColumnId, null, databaseId, dataProfilingManagerService);
                    // A null type means the column has no profiling selected, so it is skipped
                    // before any custom-field work.
                    var profilingType = columnProfilingTypeConverter.GetColumnProfilingType(columnNavigationObject.Column);

                    if (profilingType == null)
                    {
                        refreshProfilingStatistics.SkippedColumnCounter++;
                        continue;
                    }

                    // Custom fields are attached first so the classification check that follows
                    // sees them on the column object.
                    columnNavigationObject.CustomFields = new DataProcessing.CustomFields.CustomFieldContainer(customFieldsSupport);
                    columnNavigationObject.CustomFields.RetrieveCustomFields(columnNavigationObject.Column);
                    ClassificationDisablingColumnsHelper.CheckProfilingDistributionOrValuesIsDisabledInClassification(columnNavigationObject, classificatorCustomFields);

                    // Stored profiling is cleared using the originally selected type, before the
                    // effective type is worked out; this is also the first read of
                    // ProfilingClearMethods.
                    ClearProfilingIfSelectedProfilingTypeIsBlocked(profilingType.GetValueOrDefault(), columnNavigationObject);

                    // The effective type is chosen from the selected type and the column's
                    // disabled settings, and a null result skips the column.
                    var requiredProfilingType = DataProfiler.CheckProfilingTypeWithDisabled(profilingType.GetValueOrDefault(), columnNavigationObject);

                    if (requiredProfilingType == null || columnNavigationObject.CannotBeProfiled)
                    {
                        refreshProfilingStatistics.SkippedColumnCounter++;
                    }
                    else
                    {
                        columnNavigationObject.ProfilingType = requiredProfilingType.GetValueOrDefault();
                        dictionaryTableColumns[tableNavigationObject].AddOrGet(
                            columnNavigationObject.ColumnId, _ => columnNavigationObject);
                    }
                }
            }

            return dictionaryTableColumns;
        }

        /// <summary>
        /// Loads the database's tables and views. Rows whose ObjectType string has no matching enum
        /// value are dropped without a message.
        /// </summary>
        private List<TableNavigationObject> GetTableNavigationObjectsFromDatabase(int databaseId)
        {
            var tableDB = StaticData.UnitOfWork.Table;
            var tableNavigationObjects = new List<TableNavigationObject>();

            var tables = tableDB.GetTablesAndViewsWithSchemaByDatabase(databaseId, false);

            foreach (var tableWithSchemaByDatabase in tables)
            {
                var objectTypeEnum = Shared.Enums.SharedObjectTypeEnum.StringToType(tableWithSchemaByDatabase.ObjectType);

                if (objectTypeEnum != null)
                {
                    var objectTypeValue = (Shared.Enums.SharedObjectTypeEnum.ObjectType)objectTypeEnum;

                    var tableSimpleData = new TableSimpleData(
                                tableWithSchemaByDatabase.Id,
                                tableWithSchemaByDatabase.Name,
                                tableWithSchemaByDatabase.Title,
                                tableWithSchemaByDatabase.Schema,
                                tableWithSchemaByDatabase.StatsWhereFilter,
                                objectTypeValue,
                                SharedObjectSubtypeEnum.StringToType(objectTypeValue, tableWithSchemaByDatabase.Subtype));

                    tableNavigationObjects.Add(new TableNavigationObject(tableSimpleData));
                }
            }

            return tableNavigationObjects;
        }


        /// <summary>
        /// Passes the lazily built clear-method map to DataProfiler, which picks the removal
        /// routine when the selected type is blocked.
        /// </summary>
        private void ClearProfilingIfSelectedProfilingTypeIsBlocked(
            ProfilingType profilingType,
            ColumnNavigationObject navColumn)
        {
            DataProfiler.ClearProfilingDataIfSelectedProfilingTypeIsBlocked(profilingType, navColumn, ProfilingClearMethods);
        }

        /// <summary>
        /// Only bumps the per-type counters used in the summary; repository writes happen in bulk
        /// after all tables are profiled.
        /// </summary>
        private void CountUpdatedProfiledColumn(ColumnNavigationObject columnNavigationObject)
        {
            var column = columnNavigationObject?.Column;
            if (column == null) return;

            // A profiling type other than these three changes no counter.
            switch (columnNavigationObject.ProfilingType)
            {
                case ProfilingType.Values:
                    refreshProfilingStatistics.UpdatedValuesProfiledColumnCounter++;
                    break;
                case ProfilingType.Distribution:
                    refreshProfilingStatistics.UpdatedDistributionProfiledColumnCounter++;
                    break;
                case ProfilingType.Full:
                    refreshProfilingStatistics.UpdatedFullProfiledColumnCounter++;
                    break;
            }
        }

        /// <summary>
        /// Called with a blocking wait from the table loop. RowsCount takes the possibly filtered
        /// count, and the total count is read second. For example, a filter with 40 matching rows
        /// out of 100 gives RowsCount 40, total 100 and filtered 40; with no filter, RowsCount is
        /// the plain count and filtered is null.
        /// </summary>
        private async Task SaveRowsCountToRepositoryAsync(TableNavigationObject tableNavigationObject, CommandsSet commandsSet, CancellationToken cancellationToken)
        {
            tableNavigationObject.RowsCount = tableNavigationObject.ProfilingRowsCountFiltered = await DataProfiler.GetTableRowCounterAsync(tableNavigationObject, cancellationToken,
                commandsSet);
            tableNavigationObject.ProfilingRowsCountTotal = await DataProfiler.GetTableTotalRowCounterAsync(tableNavigationObject, cancellationToken,
                commandsSet);
            // The filtered count is kept only when a non-blank StatsWhereFilter exists; otherwise
            // it is reset to null.
            tableNavigationObject.ProfilingRowsCountFiltered = string.IsNullOrWhiteSpace(tableNavigationObject.StatsWhereFilter) ? null : tableNavigationObject.RowsCount;

            // The same three values are written twice: once to update the table's profiling data
            // and once as a newly inserted statistics record.
            tablesStatsService.UpdateTableProfiling(
                tableNavigationObject.TableId,
                tableNavigationObject.ProfilingRowsCountTotal,
                tableNavigationObject.ProfilingRowsCountFiltered,
                tableNavigationObject.StatsWhereFilter);

            tablesStatsService.InsertTablesStatsProfiling(
                tableNavigationObject.TableId,
                tableNavigationObject.ProfilingRowsCountTotal,
                tableNavigationObject.ProfilingRowsCountFiltered,
                tableNavigationObject.StatsWhereFilter);
        }
    }
}
