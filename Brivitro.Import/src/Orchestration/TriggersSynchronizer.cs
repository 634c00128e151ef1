/*
 * Reads trigger metadata from the source database query by query, keeping the results of queries
 * that succeed until one fails. The collected triggers are converted in parallel into
 * TmpImportTriggers rows, one per trigger, and gathered in a concurrent bag. When there are none,
 * the method returns 0 without inserting anything. Otherwise the rows are bulk-inserted through
 * the unit of work's context. A single synchronization pass then runs with the database, update,
 * licence, product and history settings, and its count is returned.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.ImportRepositoryOperationsCommands;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Import.Orchestration
{
    internal class TriggersSynchronizer
    {
        IImportUnitOfWork ImportUnitOfWork { get; set; }
        ISynchronizeParameters SynchronizationParameters { get; set; }
        SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
        IImportProgressManager ImportProgressManager { get; set; }
        ParallelOptions ParallelOptions { get; set; }

        public TriggersSynchronizer(IImportUnitOfWork importUnitOfWork, ISynchronizeParameters synchronizationParameters, SynchronizeDatabaseBase synchronizeDatabaseBase, IImportProgressManager progressManager, ParallelOptions parallelOptions)
        {
            ImportUnitOfWork = importUnitOfWork;
            SynchronizationParameters = synchronizationParameters;
            SynchronizeDatabaseQuery = synchronizeDatabaseBase;
            ImportProgressManager = progressManager;
            ParallelOptions = parallelOptions;
        }

        #region Triggers

        public int SynchronizeTriggers(IEnumerable<Models.ObjectRow> objectsForSynch)
        {
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.RetrievingTriggers);
    
            var databaseId = SynchronizationParameters.DatabaseId;
            var updateId = SynchronizationParameters.UpdateId;
            var product = SynchronizationParameters.ProductVersion;
            var licenseId = SynchronizationParameters.LicenseId;
            var brivitroProduct = SynchronizationParameters.Product;
            var isSavingHistoryEnabled = SynchronizationParameters.IsSavingHistoryEnabled;
            // A local-file import is handled as append-only.
            var appendOnlyMode = SynchronizationParameters.AppendOnlyImport || SynchronizationParameters.IsLocalFileImport;
            var user = SynchronizationParameters.UserSynchronzing;

            var queryList = SynchronizeDatabaseQuery.Commands.TriggersQuery();
            var synchronizationTriggers = new List<TriggerSynchronizationObject>();
            // A concurrent bag is used because the parallel loop adds from several threads; rows
            // come out in no fixed order.
            var triggersToSynchronize = new ConcurrentBag<TmpImportTriggers>();

            foreach (var queryItem in queryList)
            {
                var queryResult = SynchronizeDatabaseQuery.GetTriggers(queryItem, objectsForSynch);
                // A failed query stops the loop here. Triggers from the queries before it still go
                // through, and later queries are never run.
                if (!queryResult.WasSuccessful) break;
                synchronizationTriggers.AddRange(queryResult.SynchronizationTriggers);
            }

            Parallel.ForEach(
                synchronizationTriggers,
                ParallelOptions,
                (TriggerSynchronizationObject trigger) =>
                {
                    // The objects being synchronized are passed to the converter along with the
                    // ids and the custom-field support value.
                    triggersToSynchronize.Add(SynchronizationItemConverters.ConvertTriggerObjectToTmpImport(trigger, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId, SynchronizationParameters.CustomFieldsSupport, objectsForSynch));
                });

            // Each trigger adds exactly one row, so this is true only when no triggers were
            // collected. In that case neither the insert nor the ImportTriggers progress step
            // happens.
            if (triggersToSynchronize.IsEmpty)
                return 0;

            ImportUnitOfWork.Context.BulkInsert(triggersToSynchronize, ImportUnitOfWork.BulkConfig);

            var tmpImportTableTriggersOperationsCommands = new TmpImportTablesTriggersOperationsCommands();
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportTriggers);
            // The progress step switches to ImportTriggers only after the staging insert has
            // finished.
            var synchronizedItemsCount = ImportUnitOfWork.TmpImportTriggersOperations.SynchronizeTriggers(tmpImportTableTriggersOperationsCommands, databaseId, updateId, licenseId, brivitroProduct, product, isSavingHistoryEnabled, appendOnlyMode, user);
        
            // The count comes from the synchronization pass, not from the number of triggers
            // collected.
            return synchronizedItemsCount;
        }
        #endregion
    }
}
