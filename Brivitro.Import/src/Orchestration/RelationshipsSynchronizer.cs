/*
 * Reads relationship metadata from the source database query by query, stopping at the first
 * failed query. Each relationship is turned into a header row, kept once per Hash, and a column
 * row, kept for every object. Both sets are bulk-inserted into staging through the unit of work's
 * context. Each set then gets its own synchronization pass, but only if that set is non-empty. The
 * counts from the two passes are added together and returned, so the result mixes header and
 * column counts.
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
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using EFCore.BulkExtensions;

namespace Brivitro.Import.Orchestration
{
    internal class RelationshipsSynchronizer
    {
        IImportUnitOfWork ImportUnitOfWork { get; set; }
        ISynchronizeParameters SynchronizationParameters { get; set; }
        SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
        IImportProgressManager ImportProgressManager { get; set; }
        ParallelOptions ParallelOptions { get; set; }

        public RelationshipsSynchronizer(IImportUnitOfWork importUnitOfWork, ISynchronizeParameters synchronizationParameters, SynchronizeDatabaseBase synchronizeDatabaseQuery, IImportProgressManager progressManager, ParallelOptions parallelOptions)
        {
            ImportUnitOfWork = importUnitOfWork;
            SynchronizationParameters = synchronizationParameters;
            SynchronizeDatabaseQuery = synchronizeDatabaseQuery;
            ImportProgressManager = progressManager;
            ParallelOptions = parallelOptions;
        }

        #region Relationships

        /// <summary>
        /// Returns 0 when nothing is collected, since both passes are skipped in that case.
        /// </summary>
        public int SynchronizeRelationshipsWithColumns(IEnumerable<Models.ObjectRow> objectsForSynch)
        {
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.RetrievingRelationships);
    
            var databaseId = SynchronizationParameters.DatabaseId;
            var updateId = SynchronizationParameters.UpdateId;
            // A local-file import counts as append-only for both passes.
            var appendOnlyMode = SynchronizationParameters.AppendOnlyImport || SynchronizationParameters.IsLocalFileImport;
            var user = SynchronizationParameters.UserSynchronzing;

            var queryList = SynchronizeDatabaseQuery.Commands.RelationsQuery();
            var synchronizationRelations = new List<RelationSynchronizationObject>();
            // Keyed by Hash, so objects sharing a hash give a single header row. Example: two
            // objects with the same Hash give one TmpImportRelations row and two
            // TmpImportRelationsColumns rows.
            var relationshipsToSynchronize = new ConcurrentDictionary<int, TmpImportRelations>();
            var relationshipsToSynchronizeColumns = new ConcurrentBag<TmpImportRelationsColumns>();

            foreach (var queryItem in queryList)
            {
                var queryResult = SynchronizeDatabaseQuery.GetRelations(queryItem, objectsForSynch);
                // A failed query stops the loop; relations from the queries before it are still
                // synchronized.
                if (!queryResult.WasSuccessful) break;
                synchronizationRelations.AddRange(queryResult.SynchronizationRelations);
            }

            Parallel.ForEach(
                synchronizationRelations,
                ParallelOptions,
                (RelationSynchronizationObject relationship) =>
                {
                    // TryAdd keeps whichever converted row for a given Hash is added first. Under
                    // the parallel loop it is not fixed which object's row that is.
                    relationshipsToSynchronize.TryAdd(relationship.Hash, SynchronizationItemConverters.ConvertRelationshipToTmpImport(relationship, SynchronizationParameters.ImportDatabaseRow, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId, SynchronizationParameters.CustomFieldsSupport));
                    relationshipsToSynchronizeColumns.Add(SynchronizationItemConverters.ConvertRelationshipToTmpImportColumn(relationship, SynchronizationParameters.ImportDatabaseRow, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId));
                });

            // Both inserts run even when the sets are empty; the emptiness checks come only
            // afterwards.
            ImportUnitOfWork.Context.BulkInsert(relationshipsToSynchronize.Values, ImportUnitOfWork.BulkConfig);
            ImportUnitOfWork.Context.BulkInsert(relationshipsToSynchronizeColumns, ImportUnitOfWork.BulkConfig);

            var relationshipsCount = 0;
            var relationshipsColumnsCount = 0;

            // Each pass is guarded by its own set, so a count stays 0 when its set had nothing
            // staged.
            if (!relationshipsToSynchronize.IsEmpty)
            {
                ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportRelationships);
                relationshipsCount = SynchronizeRelationships(databaseId, updateId, appendOnlyMode, user);
            }

            if (!relationshipsToSynchronizeColumns.IsEmpty)
            {
                ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportRelationshipsColumns);
                relationshipsColumnsCount = SynchronizeRelationshipsColumns(databaseId, updateId, appendOnlyMode, user);
            }

            // Example: 4 relationships synchronized plus 6 column rows gives 10.
            return relationshipsCount + relationshipsColumnsCount;
        }

        #endregion

        #region Private

        /// <summary>
        /// Builds a fresh command object for each call and returns whatever count the relationships
        /// operation reports.
        /// </summary>
        private int SynchronizeRelationships(int databaseId, int updateId, bool appendOnlyMode, string user)
        {
            var tmpImportTablesRelationshipsOperationsCommands = new TmpImportRelationshipsOperationsCommands();
            int relationshipsCount = ImportUnitOfWork.TmpImportRelationshipsOperations.SynchronizationRelationships(tmpImportTablesRelationshipsOperationsCommands, databaseId, updateId, appendOnlyMode, user);
            return relationshipsCount;
        }

        /// <summary>
        /// Same pattern as the header pass, using the columns operation and its own command type.
        /// </summary>
        private int SynchronizeRelationshipsColumns(int databaseId, int updateId, bool appendOnlyMode, string user)
        {
            var synchronizeRelationshipsOperationsCommands = new TmpImportRelationshipsColumnsOperationsCommands();
            int synchronizedCount = ImportUnitOfWork.TmpImportRelationshipsColumnsOperations.SynchronizeRelationshipsColumns(synchronizeRelationshipsOperationsCommands, databaseId, updateId, appendOnlyMode, user);
            return synchronizedCount;
        }

        #endregion
    }
}
