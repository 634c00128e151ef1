/*
 * Imports catalog entities from an Apache Atlas connection into the synchronization pipeline as
 * objects, columns and data-lineage processes. Four lazily filled caches (Atlas entities, the
 * logical catalog model, process entity types, and catalog models grouped by parent type guid) are
 * each built on first access to their property and then reused by later steps. GetObjects and
 * GetColumns pass the entities and the logical model to a mapper chosen by the service type in
 * Param2. GetDataLineage matches process entities against table rows that were already imported,
 * using their external ids. Dependencies, relations, triggers, unique constraints and parameters
 * report success with no data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Helpers.Catalogs;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas;
using Brivitro.App.Helpers.Catalogs.ApacheAtlas.Enums;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.ApacheAtlasCatalog;
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Helpers.Catalogs.ApacheAtlas;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.ApacheAtlas
{
	public class SynchronizeApacheAtlas(SynchronizeParameters synchronizeParameters)
		: SynchronizeDatabaseQuery(synchronizeParameters),
			ISynchronizeDatabase
	{
		private readonly SynchronizeApacheAtlasQueryCommands commands = new SynchronizeApacheAtlasQueryCommands(synchronizeParameters);

		/// <summary>
		/// Backing fields for the lazy properties below, where null means not loaded yet; because
		/// the process-type and parent-guid fields are public, setting them to null makes the next
		/// property read rebuild them.
		/// </summary>
		private ConcurrentBag<CatalogModel> catalogObjectsLogicalModel;
		private ConcurrentBag<Entity> atlasObjects;
		public ConcurrentBag<EntityTypeModel> processesTypeModel;
		public Dictionary<string, List<CatalogModel>> parentGuidDictionary;

		public override SynchronizeApacheAtlasQueryCommands Commands => commands;

		public ConcurrentBag<CatalogModel> CatalogObjectsLogicalModel
		{
			get
			{
				if (catalogObjectsLogicalModel == null)
				{
					catalogObjectsLogicalModel = GetLogicalModel();
				}

				return catalogObjectsLogicalModel;
			}
		}

		public ConcurrentBag<Entity> AtlasObjects
		{
			get
			{
				if (atlasObjects == null)
				{
					atlasObjects = GetAtlasObjects();
				}

				return atlasObjects;
			}
		}
		public ConcurrentBag<EntityTypeModel> ProcessesTypeModel
		{
			get
			{
				if (processesTypeModel == null)
				{
					processesTypeModel = GetProcessTypeModel();
				}

				return processesTypeModel;
			}
		}

		public Dictionary<string, List<CatalogModel>> ParentGuidDictionary
		{
			get
			{
				if (parentGuidDictionary == null)
				{
					parentGuidDictionary = GetParentGuidDictionary();
				}

				return parentGuidDictionary;
			}
		}

		/// <summary>
		/// Returns an empty bag when no client can be created, so later steps see no entities
		/// instead of failing. The async call runs through Task.Run and then blocks, so its
		/// continuations do not need the caller's synchronization context.
		/// </summary>
		private ConcurrentBag<Entity> GetAtlasObjects()
		{
			var client = CommandsWithTimeout.ApacheAtlas(SynchronizeParameters.Connection);
			if (client == null)
			{
				return new ConcurrentBag<Entity>();
			}
			
			var serviceType = SynchronizeParameters.Param2;
			return new ConcurrentBag<Entity>(Task.Run(() => client.GetEntityModelAsync(serviceType)).GetAwaiter().GetResult());
		}
		
		/// <summary>
		/// The built-in mapping is used only when the Param2 service type is mapped by default and
		/// Param1 is empty. Otherwise, or when that mapping comes back empty, Param1 is parsed as
		/// catalog-model JSON: with a custom JSON in Param1, even a default-mapped type uses the
		/// JSON.
		/// </summary>
		private ConcurrentBag<CatalogModel> GetLogicalModel()
		{
			var model = new List<CatalogModel>();
			
			if (AtlasServiceTypesEnum.IsServiceTypeMappedByDefault(SynchronizeParameters.Param2) 
			    && SynchronizeParameters.Param1.IsNullOrEmpty())
			{
				model = AtlasServiceTypesEnum.GetModelByServiceTypeString(SynchronizeParameters.Param2);
			}
			
			if (model.IsNullOrEmpty())
			{
				model = CatalogsHelper.CatalogModelFromJson(SynchronizeParameters.Param1);
			}
			
			return new ConcurrentBag<CatalogModel>(model);
		}
		
		private ConcurrentBag<EntityTypeModel> GetProcessTypeModel()
		{
			var client = CommandsWithTimeout.ApacheAtlas(SynchronizeParameters.Connection);
			if (client == null)
			{
				return new ConcurrentBag<EntityTypeModel>();
			}
			
			// The service type here is read from ImportDatabaseRow.Param2, not from
			// SynchronizeParameters.Param2 as in GetAtlasObjects.
			var serviceType = SynchronizeParameters.ImportDatabaseRow.Param2;
			return new ConcurrentBag<EntityTypeModel>(Task.Run(() => client.GetProcessEntityTypeModelAsync(serviceType)).GetAwaiter().GetResult());
		}

		/// <summary>
		/// Groups logical-model entries by ParentExternalTypeGuid and leaves out entries whose guid
		/// is null or empty; for example, two entries with guid "A" and one with no guid give a
		/// single key "A" holding two entries.
		/// </summary>
		private Dictionary<string, List<CatalogModel>> GetParentGuidDictionary()
		{
			var dictionary = new Dictionary<string, List<CatalogModel>>();
			foreach (var item in CatalogObjectsLogicalModel)
			{
				if (!item.ParentExternalTypeGuid.IsNullOrEmpty())
				{
					if (!dictionary.ContainsKey(item.ParentExternalTypeGuid))
					{
						dictionary[item.ParentExternalTypeGuid] = new List<CatalogModel>();
					}
					
					dictionary[item.ParentExternalTypeGuid].Add(item);
				}
			}

			return dictionary;
		}
		
		/// <summary>
		/// These flags make CountObjects and GetObjects do their work once per instance; later
		/// calls still report success but add nothing.
		/// </summary>
		private bool CountObjectsExecuted { get; set; } = false;
		private bool GetObjectsExecuted { get; set; } = false;

		public override bool CountObjects(ImportQuery query)
		{
			if (CountObjectsExecuted)
			{
				return true;
			}

			// Records a count of one object, however many entities Atlas returns.
			ReadCount(SharedObjectTypeEnum.ObjectType.Object, 1);
			CountObjectsExecuted = true;
			return true;
		}

		public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
		{
			if (GetObjectsExecuted)
			{
				return new ObjectsSynchronizationResult(true, Array.Empty<ObjectSynchronizationObject>());
			}

			// The mapper receives IsObjectFilteredOut as a callback, so user name filters apply
			// while entities are turned into object rows.
			var objectsToSynchronize = AtlasServiceTypeMapperFactory
				.GetServiceTypeMapper(SynchronizeParameters.Param2)
				.GetObjectRows(AtlasObjects.ToList(), SynchronizeParameters, CustomFieldsSupport, IsObjectFilteredOut, ParentGuidDictionary, CatalogObjectsLogicalModel.ToList());

			GetObjectsExecuted = true;

			return new ObjectsSynchronizationResult(true, objectsToSynchronize);
		}

		/// <summary>
		/// Not guarded by a flag, so each call maps columns again from the cached entities and
		/// logical model.
		/// </summary>
		public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			var columnsToSynchronize = AtlasServiceTypeMapperFactory
				.GetServiceTypeMapper(SynchronizeParameters.Param2)
				.GetColumnRows(AtlasObjects.ToList(), SynchronizeParameters, CustomFieldsSupport, CatalogObjectsLogicalModel);
		
			return new ColumnsSynchronizationResult(true, columnsToSynchronize);
		}

		public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
		{
			var dataLineageRows = new List<DataProcessRow>();
			// A process is any entity whose TypeName equals the Name of one of the process type
			// models.
			var processes = AtlasObjects
				.Where(x => ProcessesTypeModel
					.Any(y => y.Name == x.TypeName))
				.ToList();
			
			// Lineage can only link to rows that are already in ImportDatabaseRow.TableRows;
			// entities that were not imported as tables are not matched.
			var objectRows = SynchronizeParameters.ImportDatabaseRow.TableRows;
			foreach (var process in processes)
			{
				if (cancellationToken.IsCancellationRequested)
				{
					break;
				}
				
				// These are deferred queries, so each enumeration below scans the table rows
				// again.
				var inflowObjectRows = objectRows.Where(x => process.Inputs.Any(y => y == x.ExternalId));
				var outflowObjectRows = objectRows.Where(x => process.Outputs.Any(y => y == x.ExternalId));

				if (outflowObjectRows.IsNullOrEmpty() || inflowObjectRows.IsNullOrEmpty()) //skip it when cannot find any input or output
				{
					continue;
				}

				// One process row is built per input object, with that input as its single inflow
				// and every output as an outflow; for example, 2 inputs and 3 outputs give two
				// process rows with three outflows each.
				foreach (var objectRow in inflowObjectRows)
				{
					var processRow = new DataProcessRow(new SynchronizationDataProcessObject(objectRow, "Default process"))
					{
						LineageSource = LineageSourceEnum.LineageSource.ApacheAtlas
					};

					var parentRow = new DataFlowRow(processRow, new SynchronizationDataFlowObject(objectRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)),
						ManagingRowsEnum.ManagingRows.Dependency)
					{
						LineageSource = processRow.LineageSource
					};
					processRow.InflowRows.Add(parentRow);

					foreach (var outputRow in outflowObjectRows)
					{
						var childDataFlow = new DataFlowRow(processRow, new SynchronizationDataFlowObject(outputRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)),
							ManagingRowsEnum.ManagingRows.Dependency)
						{
							LineageSource = processRow.LineageSource
						};
						processRow.OutflowRows.Add(childDataFlow);
					}
					
					dataLineageRows.Add(processRow);
					// Progress advances once per process row created, not once per Atlas process
					// entity.
					ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.ReadObjects, 1);
				}
			}

			return dataLineageRows;
		}

		/// <summary>
		/// Atlas supplies none of these kinds of data, so each method returns a successful result
		/// with nothing in it.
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
		
		/// <summary>
		/// Object types with no matching filter type are never filtered out; for the others, the
		/// entity's "name" attribute is checked against the filters in the synchronization
		/// parameters.
		/// </summary>
		private bool IsObjectFilteredOut(Entity entityModel,
			SharedObjectTypeEnum.ObjectType objectType)
		{
			var filterType = FilterObjectTypeEnum.GetFilterObjectTypeForObjectType(objectType);
			if (filterType is null)
			{
				return false;
			}
			
			var name = ApacheAtlasAttributesHelper.GetAttributeByName(entityModel.Attributes, "name");
			
            return SynchronizeParameters.IsObjectFilteredOut(name, filterType.Value);
		}
	}
}
