/*
 * Collects parameter metadata from the source database by running each parameter query in turn,
 * stopping at the first failure. The results are converted in parallel into TmpImportParameters
 * rows and bulk-inserted through the unit of work's context and bulk config. Two synchronization
 * passes then run with the same database, update, licence and product values. The first pass
 * covers object types kept in the procedures table, and the second covers those kept in the
 * reports table. The collected objects are returned, not a count, so callers get the raw source
 * rows even after the passes have run.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.ImportRepositoryOperationsCommands;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Import.Orchestration
{
    internal class ParametersSynchronizer
    {
        IImportUnitOfWork ImportUnitOfWork { get; set; }
        ISynchronizeParameters SynchronizationParameters { get; set; }
        SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
        IImportProgressManager ImportProgressManager { get; set; }
        /// <summary>
        /// Limits how many threads the conversion loop uses.
        /// </summary>
        ParallelOptions ParallelOptions { get; set; }

        public ParametersSynchronizer(IImportUnitOfWork importUnitOfWork, ISynchronizeParameters synchronizationParameters, SynchronizeDatabaseBase synchronizeDatabaseQuery, IImportProgressManager progressManager, ParallelOptions parallelOptions)
        {
            ImportUnitOfWork = importUnitOfWork;
            SynchronizationParameters = synchronizationParameters;
            SynchronizeDatabaseQuery = synchronizeDatabaseQuery;
            ImportProgressManager = progressManager;
            ParallelOptions = parallelOptions;
        }

        #region Parameters

        public List<ParameterSynchronizationObject> SynchronizeParameters(IEnumerable<Models.ObjectRow> objectsForSynch)
        {
            var databaseId = SynchronizationParameters.DatabaseId;
            var updateId = SynchronizationParameters.UpdateId;
            var product = SynchronizationParameters.ProductVersion;
            var licenseId = SynchronizationParameters.LicenseId;
            var brivitroProduct = SynchronizationParameters.Product;
            var isSavingHistoryEnabled = SynchronizationParameters.IsSavingHistoryEnabled;
            // A local-file import is treated the same as an append-only import for both
            // synchronization passes.
            var appendOnlyMode = SynchronizationParameters.AppendOnlyImport || SynchronizationParameters.IsLocalFileImport;
            var user = SynchronizationParameters.UserSynchronzing;

            var queryList = SynchronizeDatabaseQuery.Commands.ParametersQuery(true);
            var synchronizationParameters = new List<ParameterSynchronizationObject>();
            // Concurrent because Parallel.ForEach adds from several threads at once. The bag keeps
            // no order, so staged rows are not in query order.
            var parametersToSynchronize = new ConcurrentBag<TmpImportParameters>();

            // The progress manager may be null, so each progress update is skipped rather than
            // failing.
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.RetrievingParameters);
            foreach (var queryItem in queryList)
            {
                var queryResult = SynchronizeDatabaseQuery.GetParameters(queryItem, objectsForSynch, SynchronizationParameters.ShouldSynchronizeParameters);
                // A failed query ends the loop and later queries are not run, but rows from
                // earlier queries are kept. Example: with three queries where the second fails,
                // only the first query's parameters go on.
                if (!queryResult.WasSuccesfull) break;
                synchronizationParameters.AddRange(queryResult.SynchronizationParameters);
            }

            Parallel.ForEach(
                synchronizationParameters,
                ParallelOptions,
                (parameter) =>
                {
                    // Each collected parameter adds exactly one staging row.
                    parametersToSynchronize.Add(SynchronizationItemConverters.ConvertParameterObjectToTmpImport(parameter, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId, SynchronizationParameters.CustomFieldsSupport, objectsForSynch));
                });

            // Because of the one-to-one conversion, an empty bag means the collected list is empty
            // too. Neither the insert nor the passes run, and the empty list is returned.
            if (parametersToSynchronize.IsEmpty)
                return synchronizationParameters;

            ImportUnitOfWork.Context.BulkInsert(parametersToSynchronize, ImportUnitOfWork.BulkConfig);

            var tmpImportProceduresParametersOperationsCommands = new TmpImportProceduresParametersOperationsCommands();
            var proceduresSynchronizedTypes = SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable();
            // No progress step is reported before this pass, so the RetrievingParameters step
            // stays shown while the procedures pass runs.
            ImportUnitOfWork.TmpImportParametersOperations.SynchronizeParameters(tmpImportProceduresParametersOperationsCommands, proceduresSynchronizedTypes, databaseId, updateId, licenseId, brivitroProduct, product, isSavingHistoryEnabled, appendOnlyMode, user);

            var tmpImportReportsParametersOperationsCommands = new TmpImportReportsParametersOperationsCommands();
            var reportsSynchronizedTypes = SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable();
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportReportsParameters);
            ImportUnitOfWork.TmpImportParametersOperations.SynchronizeParameters(tmpImportReportsParametersOperationsCommands, reportsSynchronizedTypes, databaseId, updateId, licenseId, brivitroProduct, product, isSavingHistoryEnabled, appendOnlyMode, user);
            // Returns the list gathered from the source, whatever the two passes did with the
            // staged rows.
            return synchronizationParameters;
        }

        #endregion
    }
}
