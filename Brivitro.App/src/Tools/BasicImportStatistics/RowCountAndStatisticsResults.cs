/*
 * Collects per-table row counts and query and update timestamps from a source database and stores
 * them as basic statistics for the tables the import already knows. The entry method runs both
 * fetches at once through database commands and waits for both. It then matches each row count to
 * a known table and its timestamps in parallel. Matched items are saved, then used to update the
 * tables' statistics, with progress reported at each stage. Cancellation is checked before each
 * fetch and again after both finish, and a cancelled run stores nothing.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.DatabasesSupport;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Commands;
using Brivitro.DataSources.Common.Enums;
using Brivitro.DataSources.Factories;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.BasicStatistics;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Tools.BasicImportStatistics;
internal static class RowCountAndStatisticsResults
{
    /// <summary>
    /// Does nothing unless statistics import is requested and the database type's support says it
    /// can import them. Every progress call is skipped when progressManager is null.
    /// </summary>
    public static void GetRowCountAndStatistics(SynchronizeParameters synchronizationParameters, IImportProgressManager progressManager, CancellationTokenSource cancellationTokenSource)
    {
        var databaseSupport = DatabaseSupportFactory.GetDatabaseSupport(synchronizationParameters.Type, false);

        if (!synchronizationParameters.ImportRowCountAndStatistics || !databaseSupport.CanImportRowCountAndStatistics)
        {
            return;
        }

        progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.GetRowCount);


        // Task.Run given a task-returning lambda unwraps the inner task, so WaitAll waits for the
        // real queries. A fault in either query surfaces from WaitAll as an AggregateException.
        var rowCountForObjectTask = Task.Run(() => GetRowCountForObjectAsync(synchronizationParameters, progressManager, cancellationTokenSource));
        var queryTimeStampsForObjectTask = Task.Run(() => GetQueryTimeStampsForObjectAsync(synchronizationParameters, progressManager, cancellationTokenSource));
        Task.WaitAll(rowCountForObjectTask, queryTimeStampsForObjectTask);    

        // A helper that saw cancellation returns a null result, which becomes an empty list so the
        // matching step never gets null.
        List<RowCountData> rowCountForObjectResult = rowCountForObjectTask.Result?.ToList() ?? new List<RowCountData>();
        List<QueryTimeStampsData> queryTimeStampsForObjectResult = queryTimeStampsForObjectTask.Result?.ToList() ?? new List<QueryTimeStampsData>();

        // Checked again because cancellation can arrive while the queries run. The statistics task
        // is then marked complete with the cancelled step, and nothing is saved.
        if (cancellationTokenSource.Token.IsCancellationRequested)
        {
            progressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.TableStatistics);
            progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.GetRowCountCancelled);
            return;
        }

        var itemsToSynchronize = GetObjectsStatisticsSynchronization(rowCountForObjectResult, queryTimeStampsForObjectResult, synchronizationParameters);

        // Row counts are saved first, then the same items update the tables' statistics for this
        // database.
        InsertBasicStatisticsForObject(itemsToSynchronize);

        UpdateTablesStatistics(synchronizationParameters.DatabaseId, itemsToSynchronize);

        progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.TableStatistics, itemsToSynchronize.Count());
        progressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.TableStatistics);
        progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.GetRowCountCompleted);
    }

    /// <summary>
    /// If cancellation was already requested, it reports the cancelled step and returns a completed
    /// task with a null result. Otherwise it builds a command set for the profiling type over the
    /// existing connection and starts the row count query for the named database.
    /// </summary>
    private static Task<IEnumerable<RowCountData>> GetRowCountForObjectAsync(SynchronizeParameters synchronizationParameters, IImportProgressManager progressManager, CancellationTokenSource cancellationTokenSource)
    {
        if (cancellationTokenSource.Token.IsCancellationRequested)
        {
            progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.GetRowCountCancelled);
            return Task.FromResult<IEnumerable<RowCountData>>(null);
        }

        ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(synchronizationParameters.Type);
        
        var commands = CommandsFactory.GetDbConnectionCommands(profilingType, ConnectionDataHelper.Get(profilingType, synchronizationParameters.DatabaseRow), CommandsWithTimeout.Timeout, synchronizationParameters.Connection);
        return commands.BasicStatistics.CountRows(synchronizationParameters.DatabaseName, cancellationTokenSource.Token);
    }

    private static void InsertBasicStatisticsForObject(IEnumerable<ObjectForBasicStatistics> itemsToSynchronize) =>
        StaticData.UnitOfWork.BasicStatistics.SaveTableRowCountToRepository(itemsToSynchronize);

    /// <summary>
    /// A table row with an external id matches only an equal external id, and one without matches
    /// on equal schema and name; timestamps match the same way. Example: a table row with no
    /// external id, schema S and name T matches a count row with schema S and name T. Counts with
    /// no table, or whose table has ObjectId 0, are dropped.
    /// </summary>
    private static IEnumerable<ObjectForBasicStatistics> GetObjectsStatisticsSynchronization(List<RowCountData> tableCountRows, List<QueryTimeStampsData> queryTimeStampData, SynchronizeParameters synchronizationParameters)
    {
        // The parallel loop adds from several threads, so a ConcurrentBag is used, and the output
        // order is not the input order.
        ConcurrentBag<ObjectForBasicStatistics> result = new ConcurrentBag<ObjectForBasicStatistics>();

        var options = new ParallelOptions() { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };

        Parallel.ForEach(tableCountRows, options, (obj, state) =>
        {
            // Scans all table rows for each count row, so work grows with the product of both list
            // sizes.
            ObjectRow objectRow = synchronizationParameters.TableRows.FirstOrDefault(x => (x.ExternalId != null && x.ExternalId.Equals(obj.ExternalId)) ||
                                                                                           (x.ExternalId == null && x.Name == obj.Name && x.Schema == obj.Schema));
            QueryTimeStampsData queryTimeStampsData = queryTimeStampData.FirstOrDefault(x => (x.ExternalId != null && x.ExternalId.Equals(obj.ExternalId)) ||
                                                                                  (x.ExternalId == null && x.Schema == obj.Schema && x.Name == obj.Name));

            if (objectRow != null && objectRow.ObjectId != 0) 
            {
                // The source is always Dictionary and the filter fields stay null. StatsDatetime
                // is read per item, so items from one run can differ slightly in time. Timestamp
                // fields stay null when no timestamp row matched.
                result.Add(new ObjectForBasicStatistics
                    {
                        TableId = objectRow.ObjectId,
                        StatSource = ObjectStatsSourceEnum.ValueToString(ObjectStatsSourceEnum.ObjectStatsSource.Dictionary),
                        RowCount = obj.RowCount,
                        StatsRowCountFiltered = null,
                        StatsDatetime = DateTime.UtcNow,
                        SourceId = null,
                        StatsWhereFilter = null,
                        LastQueryDateTime = queryTimeStampsData?.LastQueryDateTime,
                        NumberOfUserQueries = queryTimeStampsData?.NumberOfUserQueries,
                        LastUserUpdate = queryTimeStampsData?.LastUserUpdate,
                        NumberOfUserUpdates = queryTimeStampsData?.NumberOfUserUpdates,
                        LastLoadTime = queryTimeStampsData?.LastLoadTime
                    }
                );
            }
        });

        return result;
    }

    /// <summary>
    /// Cancellation is handled as in the row count helper. The imported version falls back to 0
    /// when no version update is recorded.
    /// </summary>
    private static Task<IEnumerable<QueryTimeStampsData>> GetQueryTimeStampsForObjectAsync(SynchronizeParameters synchronizationParameters, IImportProgressManager progressManager, CancellationTokenSource cancellationTokenSource)
    {
        if (cancellationTokenSource.Token.IsCancellationRequested)
        {
            progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.GetRowCountCancelled);
            return Task.FromResult<IEnumerable<QueryTimeStampsData>>(null);
        }

        ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(synchronizationParameters.Type);
        CommandsSet commands = CommandsFactory.GetDbConnectionCommands(profilingType, ConnectionDataHelper.Get(profilingType, synchronizationParameters.DatabaseRow), CommandsWithTimeout.Timeout, synchronizationParameters.Connection);
        int importedVersion = synchronizationParameters.ImportDatabaseRow.DatabaseVersionUpdate?.Version ?? default(int);

        return commands.BasicStatistics.ObjectQueryTimestamps(synchronizationParameters.DatabaseName, importedVersion, cancellationTokenSource.Token, null);
    }

    private static void UpdateTablesStatistics(int databaseId, IEnumerable<ObjectForBasicStatistics> itemsToSynchronize)
    {
        StaticData.UnitOfWork.BasicStatistics.UpdateTablesStatisticsInRepository(databaseId, itemsToSynchronize);
    }
}
