/*
 * Loads the database's dependency records by running every dependency query and converting each
 * record into a TmpImportDependencies entity tagged with the current update id. The entities are
 * then bulk-inserted. TmpImportDependenciesOperations is then asked to synchronize and afterwards
 * to delete dependencies, and the count from the synchronize step is returned.
 */
using Brivitro.Import.ImportRepositoryOperations;
using Brivitro.Import.ImportRepositoryOperationsCommands;
using Brivitro.Import.Interfaces;
using Brivitro.Import.SynchronizeModels.Base;
using System.Threading.Tasks;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Tools;
using Parsers.Extensions;
using System.Collections.Concurrent;
using System.Collections.Generic;
using EFCore.BulkExtensions;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Import.Orchestration
{
    internal class DependenciesSynchronizer
    {
        private IImportUnitOfWork ImportUnitOfWork { get; set; }
        private ISynchronizeParameters SynchronizationParameters { get; set; }
        private SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
        private IImportProgressManager ImportProgressManager { get; set; }
        private ParallelOptions ParallelOptions { get; set; }

        public DependenciesSynchronizer(IImportUnitOfWork importUnitOfWork, ISynchronizeParameters synchronizationParameters, SynchronizeDatabaseBase synchronizeDatabaseQuery, IImportProgressManager progressManager, ParallelOptions parallelOptions)
        {
            ImportUnitOfWork = importUnitOfWork;
            SynchronizationParameters = synchronizationParameters;
            SynchronizeDatabaseQuery = synchronizeDatabaseQuery;
            ImportProgressManager = progressManager;
            ParallelOptions = parallelOptions;
        }

        /// <summary>
        /// Method synchronizes the database's dependencies.
        /// </summary>
        public int SynchronizeDependencies()
        {
            // Progress is reported before any query runs, so this step appears even when nothing
            // is found.
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.RetrievingDependencies);

            IEnumerable<string> commands = SynchronizeDatabaseQuery.Commands.DependenciesQuery();

            var synchronizationDependencies = new List<Brivitro.Model.Data.Dependencies.DependencySynchronizationObject>();
            var dependenciesToSynchronize = new ConcurrentBag<Repository.EntityFrameworkModel.Models.TmpImportDependencies>();

            foreach (string command in commands)
            {
                // A failed result ends the loop; dependencies gathered from earlier commands are
                // still converted and inserted.
                var dependencyResult = SynchronizeDatabaseQuery.GetDependencies(command);
                if (!dependencyResult.WasSuccesfull)
                {
                    break;
                }
                else
                {
                    synchronizationDependencies.AddRange(dependencyResult.SynchronizationDependencies);
                }
            }

            // Conversion runs in parallel into a ConcurrentBag, so the insert order does not
            // follow the query order.
            Parallel.ForEach(synchronizationDependencies, ParallelOptions, dependency =>
            {
                dependenciesToSynchronize.Add(SynchronizationItemConverters.ConvertDependencyToTmpImport(dependency, SynchronizationParameters.UpdateId));
            });

            // With nothing to insert it returns 0 before touching DependenciesCount, the bulk
            // insert or the repository.
            if (dependenciesToSynchronize.IsEmpty) return 0;

            SynchronizationParameters.DependenciesCount = dependenciesToSynchronize.Count;
            // DependenciesCount is set from the converted entities before insertion, which uses
            // the unit of work's bulk settings.
            ImportUnitOfWork.Context.BulkInsert(dependenciesToSynchronize, ImportUnitOfWork.BulkConfig);

            TmpImportDependenciesOperationsCommands createTmpImportDependenciesOperationsCommands = new TmpImportDependenciesOperationsCommands();
            // The same commands object and the current login's user name are passed to the
            // repository, which returns the count this method reports.
            var countSynchronized = ImportUnitOfWork.TmpImportDependenciesOperations.SynchronizeDependencies(createTmpImportDependenciesOperationsCommands,
                SynchronizationParameters, LoginStrategy.GetUserName());

            foreach (string databaseName in SynchronizationParameters.ImportDatabaseRow.Names)
            {
                ImportUnitOfWork.TmpImportDependenciesOperations.DeleteDependencies(createTmpImportDependenciesOperationsCommands, SynchronizationParameters);
            }

            return countSynchronized;
        }
    }
}
