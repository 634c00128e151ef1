/*
 * Runs a full metadata import for one database. It reads the server time, gathers object
 * descriptions from every object query, and turns them into ObjectRow entries appended to the
 * shared TableRows collection. Those rows are then passed to a chain of synchronizers. Objects,
 * deleted objects and linked sources are handled together in one transaction, and parameters,
 * columns, triggers, unique constraints, relationships, ignored objects and, when enabled,
 * dependencies each follow in their own transaction. All synchronizers are built from the same
 * unit of work, parameters and query object. A failing step rolls back only its own transaction
 * and rethrows, so steps already committed stay in the database.
 */
using Brivitro.Helpers.Threading;
using Brivitro.Import.ImportRepositoryOperations;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Object;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using EFCore.BulkExtensions;
using Parsers.Extensions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Import.Orchestration
{
    /// <summary>
    /// Every step runs under ReadUncommitted through the one unit of work set by the constructor.
    /// The rows being worked on live in SynchronizationParameters.TableRows, not in fields of this
    /// class.
    /// </summary>
    public class DatabaseSynchronizationOrchestrator
    {
        public IImportUnitOfWork ImportUnitOfWork { get; set; }
        public SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
        /// <summary>
        /// Read through SynchronizeDatabaseQuery on every access, so assigning a new query object
        /// changes what this returns, while the synchronizers keep the parameters they were given
        /// in InitSynchronizers.
        /// </summary>
        private ISynchronizeParameters SynchronizationParameters => SynchronizeDatabaseQuery.SynchronizeParameters;
        private ObjectsSynchronizer ObjectsSynchronizer { get; set; }
        private DeletedObjectsSynchronizer DeletedObjectsSynchronizer { get; set; }
        private ParametersSynchronizer ParametersSynchronizer { get; set; }
        private ColumnsSynchronizer ColumnsSynchronizer { get; set; }
        private TriggersSynchronizer TriggersSynchronizer { get; set; }
        private UniqueConstraintsSynchronizer UniqueConstraintsSynchronizer { get; set; }
        private RelationshipsSynchronizer RelationshipsSynchronizer { get; set; }
        private LinkedSourcesSynchronizer LinkedSourcesSynchronizer { get; set; }
        private DependenciesSynchronizer DependenciesSynchronizer { get; set; }
        private IImportProgressManager ImportProgressManager { get; set; }
        private ParallelOptions parallelOptions;

        /// <summary>
        /// Created on first read from ThreadingHelper's degree of parallelism and then reused, so
        /// the synchronizers, the Parallel.ForEach over objects and the PLINQ filter all share the
        /// same limit.
        /// </summary>
        private ParallelOptions ParallelOptions
        {
            get
            {
                if (parallelOptions == null)
                {
                    parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
                }

                return parallelOptions;
            }
        }

        /// <summary>
        /// Wraps the given context in a new ImportUnitOfWork; the other constructor reuses a unit
        /// of work supplied by the caller.
        /// </summary>
        public DatabaseSynchronizationOrchestrator(RepositoryDbContext context, SynchronizeDatabaseBase synchronizeDatabase, IImportProgressManager importProgressManager)
        {
            var importUnitOfWork = new ImportUnitOfWork(context);
            ImportUnitOfWork = importUnitOfWork;
            ImportProgressManager = importProgressManager;
            SynchronizeDatabaseQuery = synchronizeDatabase;
            InitSynchronizers(importUnitOfWork, synchronizeDatabase.SynchronizeParameters, synchronizeDatabase, importProgressManager, ParallelOptions);
        }

        public DatabaseSynchronizationOrchestrator(IImportUnitOfWork importUnitOfWork, SynchronizeDatabaseBase synchronizeDatabase, IImportProgressManager importProgressManager)
        {
            ImportUnitOfWork = importUnitOfWork;
            ImportProgressManager = importProgressManager;
            SynchronizeDatabaseQuery = synchronizeDatabase;
            InitSynchronizers(importUnitOfWork, synchronizeDatabase.SynchronizeParameters, synchronizeDatabase, importProgressManager, ParallelOptions);
        }

        /// <summary>
        /// Public, and each call replaces all nine synchronizers. DeletedObjectsSynchronizer gets
        /// only the unit of work and parameters, and LinkedSourcesSynchronizer gets no
        /// ParallelOptions.
        /// </summary>
        public void InitSynchronizers(IImportUnitOfWork importUnitOfWork, ISynchronizeParameters synchronizeParameters, SynchronizeDatabaseBase synchronizeDatabase, IImportProgressManager importProgressManager, ParallelOptions parallelOptions)
        {
            ObjectsSynchronizer = new ObjectsSynchronizer(importUnitOfWork, synchronizeParameters, synchronizeDatabase, importProgressManager, parallelOptions);
            DeletedObjectsSynchronizer = new DeletedObjectsSynchronizer(importUnitOfWork, synchronizeParameters);
            ParametersSynchronizer = new ParametersSynchronizer(importUnitOfWork, synchronizeParameters, synchronizeDatabase, importProgressManager, parallelOptions);
            ColumnsSynchronizer = new ColumnsSynchronizer(importUnitOfWork, synchronizeParameters, synchronizeDatabase, importProgressManager, parallelOptions);
            TriggersSynchronizer = new TriggersSynchronizer(importUnitOfWork, synchronizeParameters, synchronizeDatabase, importProgressManager, parallelOptions);
            UniqueConstraintsSynchronizer = new UniqueConstraintsSynchronizer(importUnitOfWork, synchronizeParameters, synchronizeDatabase, importProgressManager, parallelOptions);
            RelationshipsSynchronizer = new RelationshipsSynchronizer(importUnitOfWork, synchronizeParameters, synchronizeDatabase, importProgressManager, parallelOptions);
            LinkedSourcesSynchronizer = new LinkedSourcesSynchronizer(importUnitOfWork, synchronizeParameters, synchronizeDatabase, importProgressManager);
            DependenciesSynchronizer = new DependenciesSynchronizer(importUnitOfWork, synchronizeParameters, synchronizeDatabase, importProgressManager, parallelOptions);
        }

        /// <summary>
        /// Method synchronizes the database metadata.
        /// </summary>
        public bool SynchronizeDatabase()
        {
            // A null time ends the run with false before anything is read or written, whether the
            // query returned null or GetServerTime caught an exception.
            var serverTime = GetServerTime();
            if (serverTime == null)
            {
                return false;
            }

            List<ImportQuery> commands = SynchronizeDatabaseQuery.Commands.GetObjectsQuery();

            var success = true;
            var synchronizationObjects = new List<ObjectSynchronizationObject>();
            foreach (ImportQuery command in commands)
            {
                // Each call receives the objects gathered by earlier commands. The first
                // unsuccessful result stops the loop and makes the method return false, discarding
                // what was gathered, so no row is written unless every object query succeeded.
                var objectResult = SynchronizeDatabaseQuery.GetObjects(command, synchronizationObjects);
                if (!objectResult.WasSuccesfull)
                {
                    success = false;
                    break;
                }
                synchronizationObjects.AddRange(objectResult.SynchronizationObjects);
            }
            
            if(!success)
            {
                return false;
            }

            // Rows are built in parallel into a ConcurrentBag, so their order does not follow
            // synchronizationObjects. Custom fields support is passed only when
            // HasImportUsingCustomFields is set; otherwise null is passed.
            ConcurrentBag<ObjectRow> objectRows = new ConcurrentBag<ObjectRow>();
            Parallel.ForEach(synchronizationObjects, ParallelOptions, objectRow =>
            {
                objectRows.Add(ObjectRowFactory.CreateObjectRow(objectRow, SynchronizationParameters.DatabaseId,
                       SynchronizationParameters.ImportDatabaseRow.HasMultipleSchemas, SynchronizationParameters.ImportDatabaseRow.Type, 
                       SynchronizationParameters.HasImportUsingCustomFields ? SynchronizationParameters.CustomFieldsSupport : null));
            });

            // The new rows are appended to the shared TableRows collection, which may already hold
            // rows; deleted objects join this same collection during the objects transaction.
            SynchronizationParameters.TableRows.AddRangeIfNotNull(objectRows);
            
            // Must run first: it sets the ToSynchronize flags that the next line filters on, and
            // it synchronizes the objects before their parameters, columns and other details are
            // handled.
            SynchronizeObjectsInTransaction(SynchronizationParameters.TableRows, serverTime);

            // Only rows flagged ToSynchronize go on; PLINQ without AsOrdered does not guarantee
            // that the list keeps TableRows order.
            var objectsForSynch = SynchronizationParameters.TableRows.AsParallel().WithDegreeOfParallelism(ParallelOptions.MaxDegreeOfParallelism).Where(x => x.ToSynchronize).ToList();

            // Each following step commits separately. If one throws, its own work is rolled back,
            // the exception leaves this method, and the remaining steps and progress updates are
            // skipped.
            SynchronizeParametersInTransaction(objectsForSynch);
            SynchroizeColumnsInTransaction(objectsForSynch);
            SynchroizeTriggersInTransaction(objectsForSynch);
            SynchronizeUniqueConstraintsInTransaction(objectsForSynch);
            SynchronizeRelationshipsInTransaction(objectsForSynch);
            SynchronizeIgnoredObjectsInTransaction(objectsForSynch);
            // Dependencies take no row list here and run only when ImportDependencies is set.
            if (SynchronizationParameters.ImportDependencies)
            {
                SynchronizeDependenciesInTransaction();
            }

            // Progress is marked done only after every step above has finished without an
            // exception; the null-conditional calls allow running without a progress manager.
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SchemaLoadingDone);
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SchemaExtractionDone);
            ImportProgressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.SchemaLoading);
            ImportProgressManager?.MarkRowProgressAsComplete(ImportProgressTaskEnum.ImportProgressTask.SchemaExtraction);

            return true;
        }

        /// <summary>
        /// Any exception from the query is passed to the import exception handler with a message
        /// and becomes null, which SynchronizeDatabase treats as failure.
        /// </summary>
        public DateTime? GetServerTime()
        {
            try
            {
                return SynchronizeDatabaseQuery.GetServerTime();
            }
            catch (Exception e)
            {
                SynchronizationParameters.ImportExceptionHandler.Handle(e, "Error while retrieving database's time");
                return null;
            }
        }

        /// <summary>
        /// Groups the object-level work in one ReadUncommitted transaction; any exception rolls all
        /// of it back and is rethrown to SynchronizeDatabase.
        /// </summary>
        private void SynchronizeObjectsInTransaction(ObservableCollection<ObjectRow> tableRows, DateTime? serverTime)
        {
            ImportUnitOfWork.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                ObjectsSynchronizer.SetObjectsProperties();
                // Deleted objects are added to tableRows before SetToSynchronizeFlag runs, so the
                // flags are set over both imported and deleted rows.
                DeletedObjectsSynchronizer.AddDeletedObjects(tableRows);
                ObjectsSynchronizer.SetToSynchronizeFlag(tableRows);
                // Linked sources are synchronized before AssignLinkedSourcesToObjects, which reads
                // ImportDatabaseRow.LinkedSourceRows.
                LinkedSourcesSynchronizer.SynchronizeLinkedSources();
                SynchronizeDatabaseQuery.AssignLinkedSourcesToObjects(tableRows, SynchronizationParameters.ImportDatabaseRow.LinkedSourceRows);
                // Tables, reports and procedures are synchronized in that order, each given the
                // server time read at the start of the run.
                ObjectsSynchronizer.SynchronizeTables(tableRows, serverTime);
                ObjectsSynchronizer.SynchronizeReports(tableRows, serverTime);
                ObjectsSynchronizer.SynchronizeProcedures(tableRows, serverTime);
                ObjectsSynchronizer.GetObjectsDetails();
                ImportUnitOfWork.CommitTransaction();
            }
            catch (Exception)
            {
                ImportUnitOfWork.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// The parameter definitions returned by ParametersSynchronizer feed
        /// UpdateProceduresDefinitions, so both run in one transaction and are rolled back
        /// together.
        /// </summary>
        private void SynchronizeParametersInTransaction(List<ObjectRow> objectsForSynch)
        {
            ImportUnitOfWork.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                var parameterDefinitions = ParametersSynchronizer.SynchronizeParameters(objectsForSynch);
                ObjectsSynchronizer.UpdateProceduresDefinitions(objectsForSynch, parameterDefinitions);
                ImportUnitOfWork.CommitTransaction();
            }
            catch (Exception)
            {
                ImportUnitOfWork.RollbackTransaction();
                throw;
            }
        }

        private void SynchroizeColumnsInTransaction(List<ObjectRow> objectsForSynch)
        {
            ImportUnitOfWork.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                ColumnsSynchronizer.SynchronizeColumns(objectsForSynch);
                ImportUnitOfWork.CommitTransaction();
            }
            catch (Exception)
            {
                ImportUnitOfWork.RollbackTransaction();
                throw;
            }
        }

        private void SynchroizeTriggersInTransaction(List<ObjectRow> objectsForSynch)
        {
            ImportUnitOfWork.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                TriggersSynchronizer.SynchronizeTriggers(objectsForSynch);
                ImportUnitOfWork.CommitTransaction();
            }
            catch (Exception)
            {
                ImportUnitOfWork.RollbackTransaction();
                throw;
            }
        }

        private void SynchronizeUniqueConstraintsInTransaction(List<ObjectRow> objectsForSynch)
        {
            ImportUnitOfWork.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                UniqueConstraintsSynchronizer.SynchronizeUniqueConstraintsWithColumns(objectsForSynch);
                ImportUnitOfWork.CommitTransaction();
            }
            catch (Exception)
            {
                ImportUnitOfWork.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Synchronizes table's and view's relationships with columns
        /// </summary>
        private void SynchronizeRelationshipsInTransaction(List<ObjectRow> objectsForSynch)
        {
            ImportUnitOfWork.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                RelationshipsSynchronizer.SynchronizeRelationshipsWithColumns(objectsForSynch);
                ImportUnitOfWork.CommitTransaction();
            }
            catch (Exception)
            {
                ImportUnitOfWork.RollbackTransaction();
                throw;
            }
        }

        private void SynchronizeIgnoredObjectsInTransaction(List<ObjectRow> objectsForSynch)
        {
            ImportUnitOfWork.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                ObjectsSynchronizer.SynchronizeIgnoredObjects(objectsForSynch);
                ImportUnitOfWork.CommitTransaction();
            }
            catch (Exception)
            {
                ImportUnitOfWork.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Unlike the other steps it takes no row list; DependenciesSynchronizer runs its own
        /// dependency queries.
        /// </summary>
        private void SynchronizeDependenciesInTransaction()
        {
            ImportUnitOfWork.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                DependenciesSynchronizer.SynchronizeDependencies();
                ImportUnitOfWork.CommitTransaction();
            }
            catch (Exception)
            {
                ImportUnitOfWork.RollbackTransaction();
                throw;
            }
        }
    }
}
