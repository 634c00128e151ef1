/*
 * Reads unique-constraint metadata from the source database query by query, stopping at the first
 * failed query. Each constraint object becomes a constraint row, kept once per Hash, and a column
 * row, kept for every object. Both sets are bulk-inserted into staging through the unit of work,
 * whether or not they are empty. A synchronization pass then runs for each set that is non-empty,
 * and the sum of the two counts is returned. Only the database id, update id, append-only flag and
 * user reach the passes; the product version and licence are read but not passed on.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.ImportRepositoryOperationsCommands;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Repository.EntityFrameworkModel.Models;
using EFCore.BulkExtensions;

namespace Brivitro.Import.Orchestration
{
    internal class UniqueConstraintsSynchronizer
    {
        IImportUnitOfWork ImportUnitOfWork { get; set; }
        ISynchronizeParameters SynchronizationParameters { get; set; }
        SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
        IImportProgressManager ImportProgressManager { get; set; }
        ParallelOptions ParallelOptions { get; set; }

        public UniqueConstraintsSynchronizer(IImportUnitOfWork importUnitOfWork, ISynchronizeParameters synchronizationParameters, SynchronizeDatabaseBase synchronizeDatabaseBase, IImportProgressManager progressManager, ParallelOptions parallelOptions)
        {
            ImportUnitOfWork = importUnitOfWork;
            SynchronizationParameters = synchronizationParameters;
            SynchronizeDatabaseQuery = synchronizeDatabaseBase;
            ImportProgressManager = progressManager;
            ParallelOptions = parallelOptions;
        }

        #region UniqueConstraints

        /// <summary>
        /// Returns 0 when no constraints are collected, since both passes are then skipped.
        /// </summary>
        public int SynchronizeUniqueConstraintsWithColumns(IEnumerable<Models.ObjectRow> objectsForSynch)
        {
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.RetrievingUniqueKeys);
    
            var databaseId = SynchronizationParameters.DatabaseId;
            var updateId = SynchronizationParameters.UpdateId;
            var product = SynchronizationParameters.ProductVersion;
            var licenseId = SynchronizationParameters.LicenseId;
            // A local-file import counts as append-only in both passes.
            var appendOnlyMode = SynchronizationParameters.AppendOnlyImport || SynchronizationParameters.IsLocalFileImport;
            var user = SynchronizationParameters.UserSynchronzing;

            var queryList = SynchronizeDatabaseQuery.Commands.UniqueConstraintsQuery();
            var synchronizationConstraints = new List<UniqueConstraintSynchronizationObject>();
            // Keyed by Hash, so several objects sharing one hash stage a single constraint row,
            // while the column bag takes a row for each of them. Example: three objects with the
            // same Hash stage one constraint row and three column rows.
            var constraintsToSynchronize = new ConcurrentDictionary<int, TmpImportUniqueConstraints>();
            var constraintsColumnsToSynchronize = new ConcurrentBag<TmpImportUniqueConstraintsColumns>();

            foreach (var queryItem in queryList)
            {
                var queryResult = SynchronizeDatabaseQuery.GetUniqueConstraints(queryItem, objectsForSynch);
                // Stops at the first failed query; constraints from the earlier queries are still
                // staged and synchronized.
                if (!queryResult.WasSuccesfull) break;
                synchronizationConstraints.AddRange(queryResult.SynchronizationConstraints);
            }

            Parallel.ForEach(
                synchronizationConstraints,
                ParallelOptions,
                (UniqueConstraintSynchronizationObject constraint) =>
                {
                    // For a repeated Hash, TryAdd keeps the first row added. Which object that is
                    // depends on thread scheduling in the parallel loop.
                    constraintsToSynchronize.TryAdd(constraint.Hash, SynchronizationItemConverters.ConvertUniqueConstraintToTmpImport(constraint, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId, SynchronizationParameters.CustomFieldsSupport));
                    constraintsColumnsToSynchronize.Add(SynchronizationItemConverters.ConvertUniqueConstraintToTmpImportColumns(constraint, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId));
                });

            // Both inserts run before any emptiness check, so they also run with empty sets.
            ImportUnitOfWork.Context.BulkInsert(constraintsToSynchronize.Values, ImportUnitOfWork.BulkConfig);
            ImportUnitOfWork.Context.BulkInsert(constraintsColumnsToSynchronize, ImportUnitOfWork.BulkConfig);

            var constraintsCount = 0;
            var constraintsColumnsCount = 0;

            // Each pass is guarded by its own set. A skipped pass leaves its count at 0 and
            // reports no progress step.
            if (!constraintsToSynchronize.IsEmpty)
            {
                ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportUniqueKeys);
                constraintsCount = SynchronizeUniqueConstraints(databaseId, updateId, appendOnlyMode, user);
            }

            if (!constraintsColumnsToSynchronize.IsEmpty)
            {
                ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportUniqueKeysColumns);
                constraintsColumnsCount = SynchronizeUniqueConstraintsColumns(databaseId, updateId, appendOnlyMode, user);
            }

            // The result adds constraint and column counts together. Example: 2 constraints and 5
            // column rows give 7.
            return constraintsCount + constraintsColumnsCount;
        }
        #endregion

        #region Private

        /// <summary>
        /// Creates a new command object for each call and passes back the count returned by the
        /// unique-constraints operation.
        /// </summary>
        private int SynchronizeUniqueConstraints(int databaseId, int updateId, bool appendOnlyMode, string user)
        {
            var tmpImportUniqueConstraintsOperationsCommands = new TmpImportUniqueConstraintsOperationsCommands();
            int constraintsCount = ImportUnitOfWork.TmpImportUniqueConstraintsOperations.SynchronizeUniqueConstraints(tmpImportUniqueConstraintsOperationsCommands, databaseId, updateId, appendOnlyMode, user);
            return constraintsCount;
        }

        /// <summary>
        /// The command type for this pass is referenced through the Interfaces namespace, unlike
        /// the header pass, and its count is returned unchanged.
        /// </summary>
        private int SynchronizeUniqueConstraintsColumns(int databaseId, int updateId, bool appendOnlyMode, string user)
        {
            var synchronizeUniqueConstraintsOperationsCommands = new Interfaces.TmpImportUniqueConstraintsColumnsOperationsCommands();
            int resulsCount = ImportUnitOfWork.TmpImportUniqueConstraintsColumnsOperations.SynchronizeUniqueConstraintColumns(synchronizeUniqueConstraintsOperationsCommands, databaseId, updateId, appendOnlyMode, user);
            return resulsCount;
        }

        #endregion
    }
}
