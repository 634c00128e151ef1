/*
 * Turns the objects chosen for this run into repository columns. SynchronizeColumns reads every
 * column query of the source through SynchronizeDatabaseQuery, converts each row into a
 * TmpImportColumns staging record, and bulk-inserts them through the unit of work's context. It
 * then calls TmpImportColumnsOperations.SynchronizeColumns twice with different command sets and
 * type lists. The dependencies are set once in the constructor and shared by all these steps.
 * ImportProgressManager may be null; progress updates are then skipped.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.ImportRepositoryOperationsCommands;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Import.Orchestration
{
    /// <summary>
    /// Pulls columns from the source database, stages them in one bulk insert, then merges them
    /// into the repository in two passes: columns of table-like objects, then columns of reports.
    /// </summary>
    internal class ColumnsSynchronizer
    {
        IImportUnitOfWork ImportUnitOfWork { get; set; }
        ISynchronizeParameters SynchronizationParameters { get; set; }
        SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
        IImportProgressManager ImportProgressManager { get; set; }
        ParallelOptions ParallelOptions { get; set; }

        public ColumnsSynchronizer(IImportUnitOfWork importUnitOfWork, ISynchronizeParameters synchronizationParameters, SynchronizeDatabaseBase synchronizeDatabaseQuery, IImportProgressManager progressManager, ParallelOptions parallelOptions)
        {
            ImportUnitOfWork = importUnitOfWork;
            SynchronizationParameters = synchronizationParameters;
            SynchronizeDatabaseQuery = synchronizeDatabaseQuery;
            ImportProgressManager = progressManager;
            ParallelOptions = parallelOptions;
        }

        #region Columns

        /// <summary>
        /// Returns the number of merged rows of both passes; 0 when no column was retrieved. The
        /// first failed query stops the remaining ones, but columns gathered before are imported.
        /// </summary>
        public int SynchronizeColumns(IEnumerable<Models.ObjectRow> objectsForSynch)
        {
            var databaseId = SynchronizationParameters.DatabaseId;
            var updateId = SynchronizationParameters.UpdateId;
            var product = SynchronizationParameters.ProductVersion;
            var licenseId = SynchronizationParameters.LicenseId;
            var brivitroProduct = SynchronizationParameters.Product;
            var isSavingHistoryEnabled = SynchronizationParameters.IsSavingHistoryEnabled;
            // Local file imports are treated as append-only too, and both merge passes get this
            // same flag.
            var appendOnlyMode = SynchronizationParameters.AppendOnlyImport || SynchronizationParameters.IsLocalFileImport;
            var user = SynchronizationParameters.UserSynchronzing;

            var queryList = SynchronizeDatabaseQuery.Commands.ColumnsQuery();
            var synchronizationColumns = new List<ColumnSynchronizationObject>();
            // Parallel.ForEach below adds from several threads, and concurrent adds to a List
            // could lose items or throw.
            var columnsToSynchronize = new ConcurrentBag<TmpImportColumns>();

            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.RetrievingColumns);
            foreach (var queryItem in queryList)
            {
                var queryResult = SynchronizeDatabaseQuery.GetColumns(queryItem, objectsForSynch);
                // The loop just ends here; this method raises no error for a failed query.
                if (!queryResult.WasSuccesfull) break;
                synchronizationColumns.AddRange(queryResult.SynchronizationColumns);
            }

            // Several threads add at once, so the staging order is not preserved.
            Parallel.ForEach(
                synchronizationColumns,
                ParallelOptions,
                (column) =>
                {
                    // Every column gets the same databaseId, updateId, custom fields support and
                    // object list, so the staged rows of one run share these ids.
                    columnsToSynchronize.Add(SynchronizationItemConverters.ConvertColumnObjectToTmpImport(column, databaseId, updateId, SynchronizationParameters.CustomFieldsSupport, objectsForSynch));
                });

            // Returning here also skips the bulk insert and both merge passes.
            if (columnsToSynchronize.IsEmpty)
                return 0;

            // Both merges run only after this insert has finished, so the staged rows already
            // exist when they start.
            ImportUnitOfWork.Context.BulkInsert(columnsToSynchronize, ImportUnitOfWork.BulkConfig);

            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportColumns);
            // The first pass uses the tables commands with the types stored in the tables table.
            var synchronizedItemsCount = ImportUnitOfWork.TmpImportColumnsOperations.SynchronizeColumns(new TmpImportTablesColumnsOperationsCommands(),
                SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable(), databaseId, updateId, licenseId, brivitroProduct, product, isSavingHistoryEnabled, appendOnlyMode, user);

            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportReportsColumns);
            // The second pass uses the reports commands and report types; for example, 120 merged
            // table columns plus 30 report columns return 150.
            synchronizedItemsCount += ImportUnitOfWork.TmpImportColumnsOperations.SynchronizeColumns(new TmpImportReportsColumnsOperationsCommands(),
                SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable(), databaseId, updateId, licenseId, brivitroProduct, product, isSavingHistoryEnabled, appendOnlyMode, user);

            return synchronizedItemsCount;
        }

        #endregion
    }
}
