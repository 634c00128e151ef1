/*
 * Imports a Purview data map into the application's object, column and lineage synchronization,
 * starting from one root entity given by GUID and type name. GetObjects runs breadth-first
 * discovery: each pass loads the queued entities, reads their relationship attributes and queues
 * newly found table-like entities, until a pass queues nothing new. Each discovered entity keeps
 * the column, child and lineage-input GUIDs found on it in its queue entry. GetColumns and
 * GetDataLineage read those entries later, so GetObjects must run first to fill the shared queue.
 * Classification descriptions and repository table objects are cached in concurrent dictionaries
 * shared by all worker threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Azure.Analytics.Purview.DataMap;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.Purview.PurviewImportModels;
using Brivitro.App.Extensions;
using Brivitro.App.Helpers.Catalogs;
using Brivitro.App.Helpers.Catalogs.Purview.Enums;
using Brivitro.App.Licences;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Helpers.Catalogs.Purview;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Import.Models.Purview;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;

namespace Brivitro.App.Data.Purview
{
    /// <summary>
    /// Purview-backed synchronizer; only objects, columns and data lineage produce data, and the
    /// remaining synchronization steps report success with nothing.
    /// </summary>
    public class SynchronizePurview : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        private readonly SynchronizePurviewQueryCommands commands;
        private PurviewConnectionObject purviewConnectionObject;
        /// <summary>
        /// Catalog model that maps Purview type names to application object types, built lazily by
        /// GetLogicalModel.
        /// </summary>
        private ConcurrentBag<CatalogModel> purviewModel;
        private ConcurrentBag<ObjectRow> tableRows;
        /// <summary>
        /// Discovery queue of entities with their collected related GUIDs, shared by the object,
        /// column and lineage steps.
        /// </summary>
        private ConcurrentBag<ObjectImportStructure> purviewGuidWithType;

        public override SynchronizePurviewQueryCommands Commands => commands;

        private string ImportedService => SynchronizeParameters.ImportDatabaseRow.Param6;
        /// <summary>
        /// The root entity's type name and GUID come from the import row's Param7 and Param8.
        /// </summary>
        private string MainObjectType => SynchronizeParameters.ImportDatabaseRow.Param7;
        private string DatabaseGuid => SynchronizeParameters.ImportDatabaseRow.Param8;

        /// <summary>
        /// Classification type name to description, filled on demand and passed as a snapshot to
        /// every object and column built.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> classificationCache = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Table objects cached by internal object id and by external GUID, so lineage lookups do
        /// not reread the same table.
        /// </summary>
        private readonly ConcurrentDictionary<int, TableObject> objectIdTableObjectCache = new ConcurrentDictionary<int, TableObject>();
        private readonly ConcurrentDictionary<string, TableObject> objectExternalIdTableObjectCache = new ConcurrentDictionary<string, TableObject>();

        public SynchronizePurview(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizePurviewQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// Relationship attribute keys that carry lineage; a new list is built on every access.
        /// </summary>
        private static List<string> LineageTags => new() { "inputToProcesses", "input", "outputFromProcesses", "output" };

        /// <summary>
        /// The type sets are rebuilt on every access from the shared type enumeration.
        /// </summary>
        private static ConcurrentBag<SharedObjectTypeEnum.ObjectType> ColumnLikeObjectTypes =>
            new(SharedObjectTypeEnum.GetTypesStoredInColumnsTable());

        private static ConcurrentBag<SharedObjectTypeEnum.ObjectType> TableLikeObjectTypes =>
            new(SharedObjectTypeEnum.GetTypesStoredInTablesTable());

        #region Cache

        /// <summary>
        /// Connection is created once, on first use, from the synchronization connection.
        /// </summary>
        public PurviewConnectionObject PurviewConnectionObject =>
            purviewConnectionObject ??= CommandsWithTimeout.Purview(SynchronizeParameters.Connection);

        public ConcurrentBag<CatalogModel> PurviewModels => purviewModel ??= GetLogicalModel();

        /// <summary>
        /// Copy of the table rows known to the synchronization, taken at first access and not
        /// refreshed after that.
        /// </summary>
        public ConcurrentBag<ObjectRow> TablesRows =>
            tableRows ??= new ConcurrentBag<ObjectRow>(SynchronizeParameters.TableRows);

        public ConcurrentBag<ObjectImportStructure> PurviewGuidWithType
        {
            get
            {
                if (purviewGuidWithType == null)
                {
                    purviewGuidWithType = new ConcurrentBag<ObjectImportStructure>();
                    // Discovery is seeded with the root entity, which is never imported itself.
                    purviewGuidWithType.Add(new ObjectImportStructure(DatabaseGuid, MainObjectType));
                }

                return purviewGuidWithType;
            }
        }
        #endregion

        /// <summary>
        /// Uses the built-in model for the service type in Param2 only when that type has a default
        /// mapping and Param1 is empty; otherwise, or when the default model is empty, the JSON in
        /// Param1 is parsed. With Param1 empty and a service type that has no default, the JSON
        /// parse receives the empty Param1.
        /// </summary>
        private ConcurrentBag<CatalogModel> GetLogicalModel()
        {
            List<CatalogModel> catalogModels = new List<CatalogModel>();

            if (PurviewServiceTypeEnum.IsServiceTypeMappedByDefault(SynchronizeParameters.Param2)
                && SynchronizeParameters.Param1.IsNullOrEmpty())
            {
                catalogModels = PurviewServiceTypeEnum.GetModelByServiceTypeString(SynchronizeParameters.Param2);
            }

            if (catalogModels.IsNullOrEmpty())
            {
                catalogModels = CatalogsHelper.CatalogModelFromJson(SynchronizeParameters.Param1);
            }

            return new ConcurrentBag<CatalogModel>(catalogModels);
        }

        /// <summary>
        /// Keys containing "input", here "inputToProcesses" and "input"; these mark entities that
        /// feed into the current one.
        /// </summary>
        private List<string> GetTagsOfLineageIn()
        {
            return LineageTags.Where(tag => tag.Contains("input")).ToList();
        }

        private List<string> GetTagsOfLineageOut()
        {
            return LineageTags.Where(tag => tag.Contains("output")).ToList();
        }

        private bool CountObjectsExecuted { get; set; }
        private bool GetObjectsExecuted { get; set; }

        /// <summary>
        /// Counting is not done for Purview; the method only records that it ran and always reports
        /// success.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            if (CountObjectsExecuted)
            {
                return true;
            }

            CountObjectsExecuted = true;
            return true;
        }

        /// <summary>
        /// Discovery runs once per instance; a later call returns a successful empty result so
        /// objects are not reported twice.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            if (GetObjectsExecuted)
            {
                return new ObjectsSynchronizationResult(true, Array.Empty<ObjectSynchronizationObject>());
            }

            // Custom field definitions must be loaded before any object is built, because each
            // object receives GetCustomFieldsData.
            base.CustomFieldsSupport.LoadCustomFields(Licence.GetCustomFieldsLimit(), loadDefinitionValues: true);
            ConcurrentBag<ObjectSynchronizationObject> objectSynchronizationObjects = new ConcurrentBag<ObjectSynchronizationObject>();
            ConcurrentBag<string> ignoredObjectsGuid = new ConcurrentBag<string>();

            // Both branches run the same pass-until-stable loop, either in parallel or
            // sequentially depending on configuration.
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                var parallelOptions = new ParallelOptions()
                    { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
                do
                {
                    ConcurrentBag<ObjectImportStructure> relatedObjects = new ConcurrentBag<ObjectImportStructure>();
                    Parallel.ForEach(PurviewGuidWithType, parallelOptions, entity =>
                    {
                        // Entities already turned into objects are skipped in later passes; the
                        // root and ignored entities never become objects, so they are reloaded on
                        // every pass.
                        if (objectSynchronizationObjects.Any(obj => obj.ExternalId.Contains(entity.Guid)))
                        {
                            return;
                        }

                        AddObject(entity, objectSynchronizationObjects, relatedObjects, ignoredObjectsGuid);
                    });

                    // Only adds entries not already queued, so the loop can reach a state where no
                    // new entries appear and the loop ends.
                    PurviewGuidWithType.AddRangeWithoutDuplicates(relatedObjects);
                } while (ShouldContinueProcessing(objectSynchronizationObjects.Count, ignoredObjectsGuid.Count));
            }
            else
            {
                do
                {
                    ConcurrentBag<ObjectImportStructure> relatedObjects = new ConcurrentBag<ObjectImportStructure>();
                    // Sequential variant of the same pass, used when parallel lineage import is
                    // blocked.
                    foreach (var entity in PurviewGuidWithType)
                    {
                        if (!objectSynchronizationObjects.Any(obj => obj.ExternalId.Contains(entity.Guid)))
                        {
                            AddObject(entity, objectSynchronizationObjects, relatedObjects, ignoredObjectsGuid);
                        }
                    }

                    PurviewGuidWithType.AddRangeWithoutDuplicates(relatedObjects);
                } while (ShouldContinueProcessing(objectSynchronizationObjects.Count, ignoredObjectsGuid.Count));
            }

            // Set only after the loop finishes, so the early return above applies only to
            // completed runs.
            GetObjectsExecuted = true;
            return new ObjectsSynchronizationResult(true, objectSynchronizationObjects);
        }

        private void AddObject(ObjectImportStructure objectImportStructure, ConcurrentBag<ObjectSynchronizationObject> objectSynchronizationObjects, ConcurrentBag<ObjectImportStructure> relatedObjectGuids, ConcurrentBag<string> ignoredObjectsGuid)
        {
            var mappedModel = PurviewModels.FirstOrDefault(obj => obj.ExternalName == objectImportStructure.ObjectType);

            // An entity is processed only if its type is mapped to a table-like type, or if it is
            // unmapped but has the root's type name; everything else, such as column types, is
            // handled through its parent.
            if (mappedModel != null)
            {
                // Not an object
                if (!TableLikeObjectTypes.Contains(mappedModel.ObjectTypeValue))
                {
                    return;
                }
            }
            else if (objectImportStructure.ObjectType != MainObjectType)
            {
                return;
            }

            // Relationship entries can carry an empty GUID; these are dropped before any remote
            // call.
            if (string.IsNullOrEmpty(objectImportStructure.Guid))
            {
                return;
            }

            // Fetches the full entity remotely; entities that could not be loaded, or that were
            // excluded earlier, go no further.
            var detailedEntity = GetEntityByGuid(objectImportStructure.Guid);
            if (detailedEntity?.Entity?.Guid == null || ignoredObjectsGuid.Contains(detailedEntity.Entity.Guid))
            {
                return;
            }

            // Child types are catalog models whose parent type GUID equals this entity's mapped
            // type GUID; for an unmapped root this usually yields nothing, since the comparison is
            // against null.
            var childrenTypeNames = PurviewModels?.Where(model =>
                    model.ParentExternalTypeGuid != null && model.ParentExternalTypeGuid.Equals(mappedModel?.ExternalTypeGuid))
                .Select(model => model.ExternalName);
            // Relationships are expanded before the import checks, so an excluded or root entity
            // still contributes its related entities to the next pass.
            AddObjectGuidForImport(detailedEntity.Entity, objectImportStructure, relatedObjectGuids, childrenTypeNames);

            // The root is only a starting point for discovery and is never emitted as an object.
            if (objectImportStructure.ObjectType == MainObjectType || mappedModel == null)
            {
                return;
            }

            // Entities excluded by the model or by name filters are remembered as ignored, which
            // stops them being reprocessed.
            if (!mappedModel.IsImported || IsObjectFilteredOut(PurviewAttributesHelper.GetAttribute(detailedEntity.Entity.Attributes, "name"), mappedModel.ObjectTypeValue))
            {
                ignoredObjectsGuid.Add(detailedEntity.Entity.Guid);
                return;
            }

            // Exact GUID check; another thread may already have built this object during the same
            // pass.
            if (!objectSynchronizationObjects.Any(obj => obj.ExternalId == detailedEntity.Entity.Guid))
            {
                // Child entities are fetched one by one and passed in as extra attribute sources;
                // children that fail to load are skipped.
                IEnumerable<AtlasEntity> attributeEntities = objectImportStructure.ChildrenObjectGuids.Select(obj => GetEntityByGuid(obj.Guid)?.Entity).Where(childEntity => childEntity != null);
                GetClassification(detailedEntity.Entity);
                // The classification cache is snapshotted here, so the object sees every
                // description cached so far, not only its own.
                objectSynchronizationObjects.Add(new ObjectSynchronizationPurviewObject(detailedEntity.Entity, attributeEntities.ToList(), mappedModel, PurviewModels.ToList(), SynchronizeParameters.DatabaseName, classificationCache.ToDictionary(), GetCustomFieldsData()));
            }
        }

        /// <summary>
        /// Walks every queued entity, root included, and builds columns from the column GUIDs
        /// gathered during discovery.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            ConcurrentBag<ColumnSynchronizationObject> synchronizationColumns = new ConcurrentBag<ColumnSynchronizationObject>();

            _ = new ConcurrentBag<ObjectRow>(SynchronizeParameters.TableRows);

            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                var parallelOptions = new ParallelOptions()
                    { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
                Parallel.ForEach(PurviewGuidWithType, parallelOptions, importedObject =>
                {
                    AddColumn(importedObject, synchronizationColumns);
                });
            }
            else
            {
                foreach (var importedObject in PurviewGuidWithType)
                {
                    AddColumn(importedObject, synchronizationColumns);
                }
            }

            return new ColumnsSynchronizationResult(true, synchronizationColumns);
        }

        /// <summary>
        /// Returns at once when the synchronization is cancelled, leaving any columns already
        /// collected in the result.
        /// </summary>
        private void AddColumn(ObjectImportStructure importedObject, ConcurrentBag<ColumnSynchronizationObject> synchronizationColumns)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return;
            }

            // Column GUIDs come from AddObjectGuidForImport, which only adds a GUID not already
            // listed for this entity.
            foreach (var column in importedObject.ColumnGuids)
            {
                if (string.IsNullOrWhiteSpace(column.Guid))
                {
                    continue;
                }

                // The column entity is fetched before the import check, so every listed column
                // costs one remote call.
                AtlasEntityWithExtInfo detailedEntity = PurviewConnectionHelper.GetEntity(column.Guid, PurviewConnectionObject);

                if (!PurviewModels.FirstOrDefault(obj => obj.ExternalName == column.ObjectType).IsImported)
                {
                    continue;
                }

                // The owning table row is matched by its external id containing the entity GUID;
                // the match does not depend on the column, so when it is missing no column of this
                // entity can be added and the method returns.
                var objectRow = TablesRows.FirstOrDefault(obj => obj.ExternalId.Contains(importedObject.Guid));
                if (objectRow == null)
                {
                    return;
                }

                GetClassification(detailedEntity.Entity);
                // The column's model is looked up again by the fetched entity's type name rather
                // than by the queued type name.
                synchronizationColumns.Add(new ColumnSynchronizationPurviewObject(detailedEntity.Entity, objectRow, PurviewModels.FirstOrDefault(x => x.ExternalName == detailedEntity.Entity.TypeName), SynchronizeParameters.DatabaseName, classificationCache.ToDictionary(), GetCustomFieldsData()));
            }
        }

        /// <summary>
        /// Builds one process per lineage input of every queued entity; a cancellation seen at the
        /// start, or between items in the sequential branch, yields an empty list.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return new List<DataProcessRow>();
            }

            var lineageProcesses = new ConcurrentBag<DataProcessRow>();
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                ParallelOptions parallelOptions = new ParallelOptions()
                    { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
                // Reads the backing field directly, so it depends on the queue already having been
                // built by GetObjects or GetColumns.
                Parallel.ForEach(purviewGuidWithType, parallelOptions, importedObject =>
                {
                    lineageProcesses.AddRange(GetDataProcessRows(importedObject));
                });
            }
            else
            {
                foreach (var importedObject in purviewGuidWithType)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new List<DataProcessRow>();
                    }

                    lineageProcesses.AddRange(GetDataProcessRows(importedObject));
                }
            }

            return lineageProcesses.ToList();
        }
        
        /// <summary>
        /// Emits nothing for entities that have no table row in this synchronization, such as the
        /// root or entities that were filtered out.
        /// </summary>
        private List<DataProcessRow> GetDataProcessRows(ObjectImportStructure objectImportStructure)
        {
            List<DataProcessRow> dataProcessRows = new List<DataProcessRow>();
            var tableObject = TablesRows.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.ExternalId) && x.ExternalId.Contains(objectImportStructure.Guid));
            if (tableObject == null)
            {
                return dataProcessRows;
            }

            // All processes created for one entity share this process object, named after its
            // table row.
            var processObject = new SynchronizationDataProcessObject(tableObject, "Default process");
            // Inputs come from the "inputToProcesses" and "input" relationship keys; an input with
            // no matching table, in this run or in the repository, is skipped.
            foreach (var inputEntity in objectImportStructure.LineageInputGuids)
            {
                TableObject destinationObject = FindDestinationObjectForLineageByGuid(inputEntity.Guid);

                if (destinationObject == null)
                {
                    continue;
                }

                DataProcessRow processRow = new DataProcessRow(processObject)
                {
                    LineageSource = LineageSourceEnum.LineageSource.Catalog_Purview
                };

                // Each process has exactly one inflow and one outflow: the inflow row points at
                // the current table marked Outflow, and the outflow row points at the input's
                // table marked Inflow.
                DataFlowRow inputFlow = new DataFlowRow(processRow, new SynchronizationDataFlowObject(tableObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.DoNotChange)
                {
                    LineageSource = processRow.LineageSource
                };

                DataFlowRow outputFlow = new DataFlowRow(processRow, new SynchronizationDataFlowObject(destinationObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.DoNotChange)
                {
                    LineageSource = processRow.LineageSource
                };
                processRow.InflowRows.Add(inputFlow);
                processRow.OutflowRows.Add(outputFlow);

                dataProcessRows.Add(processRow);
                // Progress advances by one per process row created, so an entity with three
                // resolved inputs adds three.
                ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.DataLineage, 1);
            }

            return dataProcessRows;
        }

        /// <summary>
        /// A missing name, or an object type that has no filter category, is never filtered out;
        /// otherwise the decision is left to the synchronization parameters.
        /// </summary>
        private bool IsObjectFilteredOut(string entityName, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (string.IsNullOrWhiteSpace(entityName))
            {
                return false;
            }


            var filteredObjectType = FilterObjectTypeEnum.GetFilterObjectTypeForObjectType(objectType);
            if (!filteredObjectType.HasValue)
            {
                return false;
            }

            return SynchronizeParameters.IsObjectFilteredOut(entityName, filteredObjectType.Value);
        }

        /// <summary>
        /// Sorts the entity's relationship targets into lineage inputs, children, table-like
        /// entities queued for the next pass, and columns; the order of the checks decides which
        /// bucket a GUID falls into.
        /// </summary>
        private void AddObjectGuidForImport(AtlasEntity entity, ObjectImportStructure targetObject, ConcurrentBag<ObjectImportStructure> relatedObjectGuids, IEnumerable<string> childrenTypeNames)
        {
            if (entity == null)
            {
                return;
            }

            // Each relationship value is a JSON string holding either one object or an array of
            // objects; values without "guid" in their text carry no target and are skipped.
            foreach (var item in entity.RelationshipAttributes)
            {
                string value = item.Value.ToString();
                if (!string.IsNullOrEmpty(value) && value.Contains("guid"))
                {
                    List<RelationshipModel> relationshipModelList;
                    // For example, a value starting with "[{" is read as an array, and a value
                    // starting with "{" is wrapped as a list of one.
                    if (!value.StartsWith("[{"))
                    {
                        relationshipModelList = new List<RelationshipModel> { JsonConvert.DeserializeObject<RelationshipModel>(value) };
                    }
                    else
                    {
                        relationshipModelList = JsonConvert.DeserializeObject<List<RelationshipModel>>(value);
                    }

                    foreach (var model in relationshipModelList)
                    {
                        if (model.Guid == null)
                        {
                            continue;
                        }

                        var tagType = item.Key.ToString();

                        // Lineage inputs are recorded before the type lookup, so they do not need
                        // a mapped type.
                        if (GetTagsOfLineageIn().Contains(tagType))
                        {
                            targetObject.LineageInputGuids.Add(new RelatedObject(model.Guid, model.TypeName));
                            continue;
                        }

                        var mappedModel = PurviewModels.FirstOrDefault(x =>
                            x.ExternalName == model.TypeName);

                        if (mappedModel == null)
                        {
                            continue;
                        }

                        // The child check runs before the table-like check, so a table-like type
                        // declared as a child of this entity is attached as a child rather than
                        // queued.
                        if (childrenTypeNames != null && childrenTypeNames.Contains(mappedModel.ExternalName) &&
                            !targetObject.ChildrenObjectGuids.Any(ro => ro.Guid == model.Guid))
                        {
                            targetObject.ChildrenObjectGuids.Add(new RelatedObject(model.Guid, model.TypeName));
                            continue;
                        }

                        // Table-like targets are queued for the next pass even if they were seen
                        // before; duplicates are removed when the pass ends.
                        if (TableLikeObjectTypes.Contains(mappedModel.ObjectTypeValue))
                        {
                            relatedObjectGuids.Add(new ObjectImportStructure(model.Guid, model.TypeName));
                        }
                        else if (ColumnLikeObjectTypes.Contains(mappedModel.ObjectTypeValue)
                                 && (targetObject.ColumnGuids.Any(x => x.Guid.Equals(model.Guid)) == false))
                        {
                            targetObject.ColumnGuids.Add(new RelatedObject(model.Guid, model.TypeName));
                        }
                    }
                }
            }
        }

        private AtlasEntityWithExtInfo GetEntityByGuid(string guid)
        {
            return PurviewConnectionHelper.GetEntity(guid, PurviewConnectionObject);
        }

        /// <summary>
        /// Looks first among this run's table rows, cached by object id, then in the external-GUID
        /// cache, and finally queries the repository by external id; it returns null when none of
        /// these matches.
        /// </summary>
        private TableObject FindDestinationObjectForLineageByGuid(string guid)
        {
            using (IConcurrentUnitOfWork unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                // Matching is by substring of the external id, the same rule used for objects and
                // columns.
                ObjectRow objectRow = TablesRows?.FirstOrDefault(x => x.ExternalId.Contains(guid));

                if (objectRow != null)
                {
                    // The table object is read through a unit of work that lives only for this
                    // call, and the cache keeps the first value stored for each id.
                    return objectIdTableObjectCache.GetOrAdd(objectRow.ObjectId, unitOfWork.Table.GetDataById(objectRow.ObjectId));
                }

                if (objectExternalIdTableObjectCache.TryGetValue(guid, out var tableObject))
                {
                    return tableObject;
                }

                // Repository lookups find tables from earlier imports; only hits are cached, so a
                // GUID with no table is queried again each time.
                Tables table = unitOfWork.Table.Query().FirstOrDefault(x => x.ExternalId.Contains(guid));
                return table != null ? objectExternalIdTableObjectCache.GetOrAdd(guid, unitOfWork.Table.GetDataById(table.Id)) : null;
            }
        }

        /// <summary>
        /// Ensures every classification on the entity has its description cached; two threads may
        /// both fetch the same definition, and TryAdd keeps whichever arrives first.
        /// </summary>
        private void GetClassification(AtlasEntity entity)
        {
            foreach (AtlasClassification atlasClassification in entity.Classifications)
            {
                if (!classificationCache.TryGetValue(atlasClassification.TypeName, out string value))
                {
                    AtlasClassificationDef classification = PurviewConnectionHelper.GetClassification(atlasClassification.TypeName, PurviewConnectionObject);
                    classificationCache.TryAdd(atlasClassification.TypeName, classification.Description);
                }
            }
        }

        // Queue size seen at the last check; the queue starts with the single root entry.
        private int lastQueuedCount = 1;

        private bool ShouldContinueProcessing(int objectSynchronizationObjectsCount, int ignoredObjectsGuidCount)
        {
            // Loop stops once a pass queues no new entries, so every queued entry has been
            // processed at least once.
            int queuedCount = PurviewGuidWithType.Count;
            // Example: the root pass queues three tables, so the count goes from 1 to 4 and
            // looping continues; if the next pass adds nothing, 4 is not greater than 4 and the
            // loop stops.
            bool queueGrew = queuedCount > lastQueuedCount;
            lastQueuedCount = queuedCount;
            return queueGrew;
        }

        #region Not supported

        /// <summary>
        /// Not provided by Purview; these steps return success with no data so the synchronization
        /// can continue.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }
        #endregion

    }
}
