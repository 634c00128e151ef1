/*
 * Adds an ObjectRow marked SynchronizeDelete to the imported row collection for each object the
 * repository reports as deleted for the current database. Candidates come first from one pass over
 * tables, procedures and reports with the combined filter. They then come from per-filter-type
 * passes over the types each repository table stores, with one repository call per object type. A
 * candidate is skipped when the collection already has a row of the same object type with the same
 * ExternalId, or, if it has no ExternalId, the same name and schema.
 */
using Brivitro.Helpers.Threading;
using Brivitro.Import.ImportRepositoryOperations;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Brivitro.Import.Orchestration
{
    internal class DeletedObjectsSynchronizer
    {
        private IImportUnitOfWork ImportUnitOfWork { get; set; }
        private ISynchronizeParameters SynchronizationParameters { get; set; }

        public DeletedObjectsSynchronizer(IImportUnitOfWork unitOfWork, ISynchronizeParameters synchronizeParameters)
        {
            ImportUnitOfWork = unitOfWork;
            SynchronizationParameters = synchronizeParameters;
        }

        public void AddDeletedObjects(ObservableCollection<ObjectRow> rows)
        {
            // With a blank combined filter this first pass is skipped, but the per-type passes
            // below still run.
            string filterString = SynchronizationParameters.Filter.GetFilterString(FilterObjectTypeEnum.FilterObjectType.All, "[schema]", "[name]");
            if (!string.IsNullOrWhiteSpace(filterString))
            {
                // This combined pass passes null where the per-type passes pass an object type
                // string.
                var deletedTables = ImportUnitOfWork.TablesOperations.GetDeletedTables(SynchronizationParameters.DatabaseId, null, filterString);
                var deletedProcedures = ImportUnitOfWork.ProceduresOperations.GetDeletedProcedures(SynchronizationParameters.DatabaseId, null, filterString);
                var deletedReports = ImportUnitOfWork.ReportsOperations.GetDeletedReports(SynchronizationParameters.DatabaseId, null, filterString);

                AddDeletedObjects(rows, deletedTables);
                AddDeletedObjects(rows, deletedProcedures);
                AddDeletedObjects(rows, deletedReports);
            }

            //This is an optimization. There are objects like aggregates, indexes, synonyms, simple object that are stored in 
            //tables table. And there are object types like views, scalar functions, table functions that are stored in reports
            //table. 
            foreach (var filterType in FilterObjectTypeEnum.FilterTypesStoredInTablesTable)
            {
                IEnumerable<BaseDatabaseObject> deletedObjects = GetDeletedObjects(SynchronizationParameters.Filter, filterType,
                    SynchronizationParameters.DatabaseId, ImportUnitOfWork.TablesOperations.GetDeletedTables);

                AddDeletedObjects(rows, deletedObjects);
            }

            foreach (var filterType in FilterObjectTypeEnum.FilterTypesStoredInReportsTable)
            {
                IEnumerable<BaseDatabaseObject> deletedObjects = GetDeletedObjects(SynchronizationParameters.Filter, filterType,
                    SynchronizationParameters.DatabaseId, ImportUnitOfWork.ReportsOperations.GetDeletedReports);

                AddDeletedObjects(rows, deletedObjects);
            }

            foreach (var filterType in FilterObjectTypeEnum.FilterTypesStoredInProceduresTable)
            {
                IEnumerable<BaseDatabaseObject> deletedObjects = GetDeletedObjects(SynchronizationParameters.Filter, filterType,
                    SynchronizationParameters.DatabaseId, ImportUnitOfWork.ProceduresOperations.GetDeletedProcedures);

                AddDeletedObjects(rows, deletedObjects);
            }
        }

        /// <summary>
        /// Builds the filter string for one filter type, then calls the given repository lookup
        /// once for each object type mapped to that filter type, passing the type's string name.
        /// The results are concatenated, and a filter type with no object types yields an empty
        /// list.
        /// </summary>
        private IEnumerable<BaseDatabaseObject> GetDeletedObjects(Import.ImportFilter.FilterRulesCollection filterRules, FilterObjectTypeEnum.FilterObjectType filterType,
            int databaseId, Func<int, string, string, IEnumerable<BaseDatabaseObject>> getDeletedObjects)
        {
            List<BaseDatabaseObject> deletedObjects = new List<BaseDatabaseObject>();
            string filterString = filterRules.GetFilterString(filterType, "[schema]", "[name]");

            foreach (var objectType in FilterObjectTypeEnum.GetObjectTypesForFilterType(filterType))
            {
                string objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
                var deleted = getDeletedObjects(databaseId, objectTypeString, filterString);
                deletedObjects.AddRange(deleted);
            }

            return deletedObjects;
        }

        /// <summary>
        /// Null input adds nothing. Each duplicate check scans rows linearly, and rows grows as
        /// candidates are added, so a second candidate for the same object within one call is also
        /// dropped. Null and empty schemas count as equal: a deleted object with Schema "" and Name
        /// Orders matches an existing row of the same type with Schema null and Name Orders, so it
        /// is not added.
        /// </summary>
        private void AddDeletedObjects(ObservableCollection<ObjectRow> rows, IEnumerable<BaseDatabaseObject> deletedObjects)
        {
            if(deletedObjects == null)
            {
                return;
            }

            // Each candidate is wrapped in a new ObjectRow that carries the delete state and the
            // current database name.
            foreach (ObjectRow deletedObject in deletedObjects.Select(x => new ObjectRow(x)
            {
                SynchronizeState = SynchronizeStateEnum.SynchronizeState.SynchronizeDelete,
                DatabaseName = SynchronizationParameters.DatabaseName
            }))
            {
                // ExternalId, when present, is the only identity key; name and schema are compared
                // only for objects without one.
                if (!string.IsNullOrWhiteSpace(deletedObject.ExternalId))
                {
                    if (!rows.Any(x => string.Equals(x.ExternalId, deletedObject.ExternalId) && x.ObjectTypeValue == deletedObject.ObjectTypeValue))
                    {
                        rows.Add(deletedObject);
                    }
                }
                else if (!rows.Any(x => string.Equals(x.Name, deletedObject.Name) && string.Equals(x.Schema ?? String.Empty, deletedObject.Schema ?? String.Empty) && x.ObjectTypeValue == deletedObject.ObjectTypeValue))
                {
                    rows.Add(deletedObject);
                }
            }
        }
    }
}
