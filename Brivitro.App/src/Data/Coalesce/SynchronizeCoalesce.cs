/*
 * Feeds a Coalesce workspace into the import pipeline, reporting each workspace node as a data
 * lineage process object together with its columns. Nodes and environments are fetched lazily
 * through one shared client and cached for the instance's lifetime. GetLinkedSources fills
 * linkedSourcesList, which GetLinkedSourcesForObjects needs in order to match nodes to existing
 * tables and collect them in sourceTables. GetDataLineage then hands those tables and the nodes to
 * DataLineageProcessor, so calling it before GetLinkedSourcesForObjects yields lineage with no
 * source tables.
 */
using Brivitro.App.Data.Coalesce.Processors;
using Brivitro.CoalesceConnector;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.UserControls.DataLineage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Brivitro.App.Data.Coalesce
{
	public class SynchronizeCoalesce : SynchronizeDatabaseQuery, ISynchronizeDatabase
	{
		private readonly SynchronizeCoalesceQueryCommands commands;
		public override SynchronizeCoalesceQueryCommands Commands => commands;
		CoalesceObjectsClient client;
		/// <summary>
		/// Created from the connection on first access; every later request reuses the same client.
		/// </summary>
		private CoalesceObjectsClient Client
		{
			get
			{
				if (client == null)
				{
					client = CommandsWithTimeout.Coalesce(SynchronizeParameters.Connection);
				}
				return client;
			}
		}

		NodeResponse nodesResponse;
		/// <summary>
		/// Requests the nodes of the workspace named by ServiceName with details and blocks on the
		/// async call; a failed request throws to whichever member touched this property first.
		/// </summary>
		private NodeResponse NodesResponse
		{
			get
			{
				if (nodesResponse == null)
				{
					nodesResponse = Client.FetchDataAsync<NodeResponse>($"workspaces/{SynchronizeParameters.ServiceName}/nodes?detail=true")
						.GetAwaiter()
						.GetResult();
				}
				return nodesResponse;
			}
		}
		EnvironmentResponse environments;
		/// <summary>
		/// Fetched and cached in the same blocking way as NodesResponse, but for all environments
		/// rather than one workspace.
		/// </summary>
		private EnvironmentResponse Environments
		{
			get
			{
				if (environments == null)
				{
					environments = Client.FetchDataAsync<EnvironmentResponse>($"environments?detail=true")
						.GetAwaiter()
						.GetResult();
				}
				return environments;
			}
		}
		/// <summary>
		/// Appended to an environment's ConnectionAccount to form a host, so an account "acct"
		/// becomes "acct.snowflakecomputing.com".
		/// </summary>
		private const string SNOWFLAKE_DOMAIN_TEMPLATE = ".snowflakecomputing.com";
		
		/// <summary>
		/// Appended to by GetLinkedSources without being cleared, so it holds every row added
		/// across calls.
		/// </summary>
		private readonly List<LinkedSourceRow> linkedSourcesList = new List<LinkedSourceRow>();
		/// <summary>
		/// Filled only by GetLinkedSourcesForObjects and read by GetDataLineage.
		/// </summary>
		private readonly List<TableObject> sourceTables = new();
		public SynchronizeCoalesce(Classes.Synchronize.SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
		{
			this.commands = new SynchronizeCoalesceQueryCommands(synchronizeParameters);
		}

		public override bool CountObjects(ImportQuery query)
		{
			try
			{
				// Counts every fetched node, including those GetObjects later skips for a non-GUID
				// id or a name filter.
				ReadCount(SharedObjectTypeEnum.ObjectType.DataLineageProcess, NodesResponse.Data.Count);
				return true;
			}
			catch (Exception ex)
			{
				ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
				return false;
			}
		}
		

		public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
		{
			var objects = new List<ObjectSynchronizationObject>();
			try
			{
				foreach (var node in NodesResponse.Data)
				{
					// Only nodes with a GUID id whose name passes the CoalesceProcess filter
					// become objects; GetColumns applies the same test so columns line up with
					// these objects.
					if (!Guid.TryParse(node.Id, out var nodeGuid) || 
						SynchronizeParameters.IsObjectFilteredOut(node.Name, FilterObjectTypeEnum.FilterObjectType.CoalesceProcess))
					{
						continue;
					}

					var coalesceProcessObject = new ObjectSynchronizationForCoalesceObject(node, GetCustomFieldsData(), SynchronizeParameters.DatabaseName);
					objects.Add(coalesceProcessObject);
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
				return new ObjectsSynchronizationResult(false);
			}
			return new ObjectsSynchronizationResult(true, objects);
		}
		public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			var columns = new List<ColumnSynchronizationObject>();
			
			// A null node list gives a failed result, but an exception thrown while fetching is
			// not caught here.
			if (NodesResponse?.Data == null)
			{
				return new ColumnsSynchronizationResult(false);
			}
			foreach (var node in NodesResponse.Data)
			{
				if (!Guid.TryParse(node.Id, out var nodeGuid) ||
					SynchronizeParameters.IsObjectFilteredOut(node.Name, FilterObjectTypeEnum.FilterObjectType.CoalesceProcess))
				{
					continue;
				}
				if (node.Metadata?.Columns == null)
				{
					continue;
				}
				// Positions are 1-based and restart for each node, following the node's column
				// order.
				var position = 1;
				foreach (var column in node.Metadata.Columns)
				{
					var columnObj = new ColumnSynchronizationObject
					{
						Name = column.Name,
						TableName = node.Name,
						TableSchema = node.Schema,
						DatabaseName = SynchronizeParameters.ImportDatabaseRow.Name,
						Datatype = column.DataType,
						Nullable = column.Nullable,
						Position = position++,
						ExternalId = column.ColumnID,
						Description = column.Description,
						DefaultValue = column.DefaultValue,
						ComputedFormula = string.Join(",", column.Sources.Select(s => s.Transform)),
					};

					columns.Add(columnObj);
				}
			}
			return new ColumnsSynchronizationResult(true, columns);
		}

		public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
		{
			return new ParametersSynchronizationResult(true);
		}
		public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
		
		{
			return new RelationsSynchronizationResult(true);
		}
		public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			return new TriggersSynchronizationResult(true);
		}

		public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query,
			in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			return new UniqueConstraintsSynchronizationResult(true);
		}

		public override DependenciesSynchronizationResult GetDependencies(string query)
		{
			return new DependenciesSynchronizationResult(true);
		}
		public override List<LinkedSourceRow> GetLinkedSources()
		{
			// With no environment data nothing is added and an empty list is returned.
			if (Environments?.Data == null)
			{
				return [];
			}
			foreach (var environment in Environments.Data)
			{
				DataLineageContext dataLineageContext = new DataLineageContext();
				// The database list is reloaded from UnitOfWork for each environment.
				dataLineageContext.DatabasesList = UnitOfWork.Database.GetData();
				var fullHost = environment.ConnectionAccount + SNOWFLAKE_DOMAIN_TEMPLATE;
				// Host comparison ignores case; with no match, the dialect is parsed from null and
				// the linked database id stays null.
				var linkedDatabase = dataLineageContext.DatabasesList.
					FirstOrDefault(d => d.Host?.Equals(fullHost, StringComparison.OrdinalIgnoreCase) ?? false);
				LinkedSourceRow linkedSourceRow = new LinkedSourceRow(environment.Name, SynchronizeParameters.ImportDatabaseRow.IdValue,
					UserTypeEnum.UserType.LinkedSource,
					SqlDialectHelper.TryParseSqlDialect(linkedDatabase?.SqlDialect), null, fullHost, linkedDatabase?.Id);
				linkedSourcesList.Add(Helpers.LinkedSources.LinkedSourcesHelper.RemoveSensitiveData(linkedSourceRow));
			}
			return linkedSourcesList;
		}
		public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
		{
			// Needs both cached nodes and linked sources from GetLinkedSources; otherwise it
			// returns without touching objects or sourceTables.
			if (NodesResponse == null || 
				NodesResponse.Data.IsNullOrEmpty() || 
				linkedSourcesList.IsNullOrEmpty())
			{
				return;
			}
			// Only linked sources resolved to a known database contribute tables, since their
			// tables are loaded by that database id.
			List<LinkedSourceRow> coalesceOrgs = linkedSourcesList.Where(row => row.SourceDatabaseId != null).ToList();
			List<TableObject> existingTables = [];
			foreach (var org in coalesceOrgs)
			{
				existingTables.AddRange(
					UnitOfWork.Table.GetObjectsByDatabaseExtended(org.SourceDatabaseId.Value));
			}
			foreach (var node in NodesResponse!.Data)
			{
				if (!Guid.TryParse(node.Id, out var nodeGuid))
				{
					continue;
				}
				// Table name must equal the node name exactly, including case; the first match
				// across all linked databases wins.
				var existingTable = existingTables.FirstOrDefault(t => t.Name.Equals(node.Name));
				if (existingTable is not null)
				{
					// A node whose id matches no object's ExternalId is skipped and its table is
					// not recorded.
					var coalesceProcess = objects.FirstOrDefault(o => o.ExternalId.Equals(node.Id));
					if(coalesceProcess is null)
					{
						continue;
					}
					// The linked source is resolved from the matched table's host, and the table
					// is kept for lineage building.
					coalesceProcess.LinkedSourceId = linkedSourceIdResolver.FindIdByExternalId(existingTable.Host);
					sourceTables.Add(existingTable);
				}
			}

		}

		public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
		{
			// Without nodes no lineage can be built, so an empty list is returned.
			if (NodesResponse == null || NodesResponse.Data.IsNullOrEmpty())
			{
				return new List<DataProcessRow>();
			}
			// Create and use dedicated processor for data lineage
			var dataLineageProcessor = new DataLineageProcessor();
			return dataLineageProcessor.ProcessDataLineage(
				SynchronizeParameters.ImportDatabaseRow,
				NodesResponse.Data,
				sourceTables);
		}
	}
}
