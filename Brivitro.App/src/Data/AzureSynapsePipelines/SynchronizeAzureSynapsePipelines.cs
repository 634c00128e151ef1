/*
 * Imports an Azure Synapse workspace into the metadata import flow. It turns pipelines and
 * datasets into objects, runtime sources and sinks into objects with columns, linked services into
 * linked sources, and activity runs into lineage processes with column-level flows. Workspace
 * artifacts are fetched lazily through the connection object's clients on first read and cached in
 * fields. AzureResources is then built once from those cached lists, and everything after object
 * listing reads from it. Param5 to Param7 decide whether successful pipeline runs are queried, how
 * many days back, and the recent-run count handed to AzureResources.
 */
using Azure;
using Azure.Analytics.Synapse.Artifacts.Models;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.AzureSynapsePipelines;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.AzureDataFactorySynapse;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DataProcessing.Classes;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.AzureDataFactory;
using Brivitro.Model.Data.AzureSynapsePipelines;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Helpers.Threading;
using Brivitro.Model.Enums;
using Brivitro.Model.Helpers;
using Brivitro.Shared.Enums;
using DailogEnums = Brivitro.Shared.Enums.DailogEnums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Parsers.Domain;
using PipelineRun = Azure.Analytics.Synapse.Artifacts.Models.PipelineRun;

namespace Brivitro.App.Data.AzureSynapsePipelines
{
	/// <summary>
	/// Synchronizer for one Synapse connection; it holds per-run caches, so a fresh instance sees
	/// fresh workspace data while one instance keeps returning what it fetched first.
	/// </summary>
	public class SynchronizeAzureSynapsePipelines : SynchronizeDatabaseQuery, ISynchronizeDatabase
	{
		/// <summary>
		/// Query command set built from the same synchronize parameters, exposed through the
		/// overridden Commands property.
		/// </summary>
		private readonly SynchronizeAzureSynapsePipelinesQueryCommands commands;
		public override SynchronizeAzureSynapsePipelinesQueryCommands Commands => commands;

		/// <summary>
		/// Created on first access of AzureSynapsePipelinesConnectionObject; every fetch below is
		/// guarded by a null check on it.
		/// </summary>
		private AzureSynapsePipelinesConnectionObject azureSynapsePipelinesConnectionObject;
		/// <summary>
		/// Built once from the five artifact lists; after that, changes to those lists or
		/// parameters no longer reach it.
		/// </summary>
		private AzureResources azureResources;

		/// <summary>
		/// Each list stays null until its property first reads it successfully; null means not
		/// fetched yet, not empty.
		/// </summary>
		private List<DatasetResource> datasets;
		private List<PipelineResource> pipelines;
		private List<LinkedServiceResource> linkedServices;
		private List<DataFlowResource> dataFlows;
		private List<PipelineRun> pipelineRuns;

		/// <summary>
		/// Keyed by the HTTP status of a RequestFailedException, so each status code produces one
		/// message box per instance; for example, two 403 failures show a single warning.
		/// </summary>
		public Dictionary<string, string> connectionErrors = new Dictionary<string, string>();

		/// <summary>
		/// Only the command set is built here; no connection is opened until a property or method
		/// needs it.
		/// </summary>
		public SynchronizeAzureSynapsePipelines(Classes.Synchronize.SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
		{
			commands = new SynchronizeAzureSynapsePipelinesQueryCommands(synchronizeParameters);
		}

		/// <summary>
		/// Lazy getter; if the timeout helper returns null, the field stays null and each later
		/// access calls it again.
		/// </summary>
		public AzureSynapsePipelinesConnectionObject AzureSynapsePipelinesConnectionObject
		{
			get
			{
				if (azureSynapsePipelinesConnectionObject == null)
				{
					azureSynapsePipelinesConnectionObject = CommandsWithTimeout.AzureSynapsePipelines(SynchronizeParameters.Connection);
				}

				return azureSynapsePipelinesConnectionObject;
			}
		}

		/// <summary>
		/// When the connection or pipeline client is missing, a new empty list is returned without
		/// being cached, so a later read tries the workspace again.
		/// </summary>
		private List<PipelineResource> Pipelines
		{
			get
			{
				if (pipelines == null)
				{
					if (AzureSynapsePipelinesConnectionObject == null || AzureSynapsePipelinesConnectionObject.GetPipelineClient() == null)
					{
						return new List<PipelineResource>();
					}

					pipelines = AzureSynapsePipelinesConnectionObject.GetPipelineClient().GetPipelinesByWorkspace().ToList();
				}

				return pipelines;
			}
		}

		/// <summary>
		/// Same lazy, uncached-when-empty pattern as Pipelines, for the workspace's datasets.
		/// </summary>
		private List<DatasetResource> Datasets
		{
			get
			{
				if (datasets == null)
				{
					if (AzureSynapsePipelinesConnectionObject == null || AzureSynapsePipelinesConnectionObject.GetDatasetClient() == null)
					{
						return new List<DatasetResource>();
					}

					datasets = AzureSynapsePipelinesConnectionObject.GetDatasetClient().GetDatasetsByWorkspace().ToList();
				}

				return datasets;
			}
		}

		/// <summary>
		/// Same lazy pattern for linked services; AzureResources turns these into
		/// LinkedServiceRuntimes used by GetLinkedSources.
		/// </summary>
		private List<LinkedServiceResource> LinkedServices
		{
			get
			{
				if (linkedServices == null)
				{
					if (AzureSynapsePipelinesConnectionObject == null || AzureSynapsePipelinesConnectionObject.GetLinkedServiceClient() == null)
					{
						return new List<LinkedServiceResource>();
					}

					linkedServices = AzureSynapsePipelinesConnectionObject.GetLinkedServiceClient().GetLinkedServicesByWorkspace().ToList();
				}

				return linkedServices;
			}
		}

		/// <summary>
		/// Same lazy pattern for data flows, which are passed on to AzureResources.
		/// </summary>
		private List<DataFlowResource> DataFlows
		{
			get
			{
				if (dataFlows == null)
				{
					if (AzureSynapsePipelinesConnectionObject == null || AzureSynapsePipelinesConnectionObject.GetDataFlowClient() == null)
					{
						return new List<DataFlowResource>();
					}
					dataFlows = AzureSynapsePipelinesConnectionObject.GetDataFlowClient().GetDataFlowsByWorkspace().ToList();
				}

				return dataFlows;
			}
		}

		/// <summary>
		/// Returns an empty list without touching the service unless Param5 parses to true;
		/// otherwise the queried runs are cached after the first successful fetch.
		/// </summary>
		private List<PipelineRun> PipelineRuns
		{
			get
			{
				if (!this.AnalyzePipelineRuns) return new List<PipelineRun>();
				if (pipelineRuns == null)
				{
					if (AzureSynapsePipelinesConnectionObject == null || AzureSynapsePipelinesConnectionObject.GetDataFlowClient() == null)
					{
						return new List<PipelineRun>();
					}

					// The look-back window comes from Param6, seven days by default.
					pipelineRuns = GetPipelineRuns(PipelineRunsLastDays);
				}

				return pipelineRuns;
			}
		}

		/// <summary>
		/// Reading this property forces all five artifact fetches. An empty list returned while a
		/// client was missing is stored for good inside the built object.
		/// </summary>
		AzureResources AzureResources
		{
			get
			{
				if (azureResources == null)
				{
					azureResources = new AzureResources(Pipelines, Datasets, LinkedServices, DataFlows, PipelineRuns, PipelineRunsRecentRuns);
				}

				return azureResources;
			}
		}

		/// <summary>
		/// Set after the first successful count so repeated CountObjects calls return true without
		/// recounting.
		/// </summary>
		bool CountObjectsExecuted { get; set; }

		/// <summary>
		/// bool.TryParse accepts only true or false, ignoring case; values such as "yes", "1" or
		/// null disable run analysis.
		/// </summary>
		private bool AnalyzePipelineRuns => bool.TryParse(this.SynchronizeParameters.Param5, out var result) ? result : false;

		/// <summary>
		/// Days of run history to query; a null result from PrepareValue.ToInt falls back to 7, so
		/// an empty Param6 queries the last seven days.
		/// </summary>
		private int PipelineRunsLastDays => PrepareValue.ToInt(this.SynchronizeParameters.Param6) ?? 7;

		/// <summary>
		/// Recent-run count handed to AzureResources; defaults to 7 when Param7 does not convert to
		/// an int.
		/// </summary>
		private int PipelineRunsRecentRuns => PrepareValue.ToInt(this.SynchronizeParameters.Param7) ?? 7;

		/// <summary>
		/// Pages through the workspace's pipeline runs that finished with status Succeeded within
		/// the last given number of days, following continuation tokens until none is returned.
		/// </summary>
		private List<PipelineRun> GetPipelineRuns(int days)
		{
			var runs = new List<PipelineRun>();
			string continuationToken = null;
			// One status filter reused on every page; only runs whose status equals Succeeded are
			// requested.
			var filter = new RunQueryFilter(RunQueryFilterOperand.Status, RunQueryFilterOperator.EqualsValue, new string[] { "Succeeded" });
			if (AzureSynapsePipelinesConnectionObject == null || AzureSynapsePipelinesConnectionObject.GetPipelineRunClient() == null)
			{
				return runs;
			}

			do
			{
				// The window is rebuilt from DateTime.Now on each page, so with days = 7 each
				// request covers the seven days ending at that request's time.
				var filterParameters = new RunFilterParameters(DateTime.Now.AddDays(-days), DateTime.Now);

				// The first request carries no token; later requests pass the token from the
				// previous response to get the next page.
				if (continuationToken != null)
				{
					filterParameters.ContinuationToken = continuationToken;
				}

				// The filter is only attached if the parameters object exposes a Filters list; the
				// null-conditional skips it otherwise.
				filterParameters.Filters?.Add(filter);
				var getRunsResponse = AzureSynapsePipelinesConnectionObject.GetPipelineRunClient().QueryPipelineRunsByWorkspace(filterParameters)?.Value;
				// A null, empty or whitespace token ends the loop after this page's runs are
				// added.
				continuationToken = getRunsResponse?.ContinuationToken;

				runs.AddRange(getRunsResponse?.Value);
			} while (!string.IsNullOrWhiteSpace(continuationToken));

			return runs;
		}

		/// <summary>
		/// Reports object counts to the progress reader. A RequestFailedException is recorded per
		/// status code and returns false; other exceptions go to the general handler.
		/// </summary>
		public override bool CountObjects(ImportQuery query)
		{
			if (CountObjectsExecuted)
			{
				return true;
			}

			try
			{
				if (AzureSynapsePipelinesConnectionObject == null)
				{
					return false;
				}

				// Pipeline and dataset counts come from the cached lists; Source and Sink are
				// reported as 1 each, because their real number is only known after AzureResources
				// is built.
				ReadCount(SharedObjectTypeEnum.ObjectType.Pipeline, Pipelines.Count);
				ReadCount(SharedObjectTypeEnum.ObjectType.Dataset, Datasets.Count);
				ReadCount(SharedObjectTypeEnum.ObjectType.Source, 1);
				ReadCount(SharedObjectTypeEnum.ObjectType.Sink, 1);

				// Set only after all four counts were read, so a thrown exception leaves it false
				// and the next call retries.
				CountObjectsExecuted = true;

				return true;
			}
			catch (RequestFailedException ex)
			{
				// Status text is the dictionary key; a status already seen is neither stored again
				// nor shown again, but the call still returns false.
				if (!connectionErrors.ContainsKey(ex.Status.ToString()))
				{
					connectionErrors.Add(ex.Status.ToString(), ex.Message);
					ExceptionHandler?.ShowMessageBox(ex.Message, "Synapse Pipelines import issue", DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons.Ok, DailogEnums.MessageBoxIconEnum.MessageBoxIcon.Warning, null, 1, null);
				}
				return false;
			}
			catch (Exception ex)
			{
				ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager, null);
				return false;
			}
		}

		/// <summary>
		/// Dispatches on the requested filter type. Only Dataset, Pipeline, RuntimeSources and
		/// RuntimeSinks produce objects; any exception is handled and reported as a failed result.
		/// </summary>
		public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
		{
			try
			{
				if (AzureSynapsePipelinesConnectionObject == null)
				{
					return new ObjectsSynchronizationResult(false);
				}

				if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Dataset)
				{
					return GetDatasets(query.ObjectType);
				}
				else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.Pipeline)
				{
					return GetPipelines(query.ObjectType);
				}
				else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.RuntimeSources)
				{
					return GetRuntimeDatasets(query.ObjectType, DatasetTypeEnum.Source);
				}
				else if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.RuntimeSinks)
				{
					return GetRuntimeDatasets(query.ObjectType, DatasetTypeEnum.Sink);
				}

				// Any other object type is answered with an unsuccessful result rather than an
				// empty successful one.
				return new ObjectsSynchronizationResult(false);
			}
			catch (Exception ex)
			{
				ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager, null);
				return new ObjectsSynchronizationResult(false);
			}
		}

		/// <summary>
		/// Builds one import object per named, not-filtered pipeline. A cancellation seen mid-loop
		/// discards all collected objects and returns failure.
		/// </summary>
		private ObjectsSynchronizationResult GetPipelines(FilterObjectTypeEnum.FilterObjectType filterObjectType)
		{
			var objects = new List<ObjectSynchronizationObject>();

			foreach (var pipeline in Pipelines)
			{
				// Unnamed and filtered-out pipelines are skipped before the cancel check, so
				// skipped items never trigger cancellation.
				if (string.IsNullOrWhiteSpace(pipeline?.Name) || SynchronizeParameters.IsObjectFilteredOut(pipeline.Name, filterObjectType)) continue;
				if (SynchronizeParameters.DbSynchLocker.IsCanceled) return new ObjectsSynchronizationResult(false);

				// The folder name becomes the path, with an empty string for pipelines outside any
				// folder.
				var synapseObject = new ObjectSynchronizationForAzureSynapsePipelinesObject(
					new SynapsePipelineObject
					{
						Name = pipeline.Name,
						Path = pipeline.Folder?.Name ?? string.Empty,
						Description = pipeline.Description,
						Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Pipeline),
						Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Pipeline, SharedObjectSubtypeEnum.ObjectSubtype.AzureDataFactoryPipeline),
					}, GetFieldsColumnIndexesAndFieldTitles(), SynchronizeParameters.DatabaseName);
				objects.Add(synapseObject);
			}

			return new ObjectsSynchronizationResult(true, objects);
		}

		/// <summary>
		/// Mirrors GetPipelines for datasets, reading folder and description from the dataset's
		/// Properties, either of which may be null.
		/// </summary>
		private ObjectsSynchronizationResult GetDatasets(FilterObjectTypeEnum.FilterObjectType filterObjectType)
		{
			var objects = new List<ObjectSynchronizationObject>();

			foreach (var dataset in Datasets)
			{
				if (string.IsNullOrWhiteSpace(dataset?.Name) || SynchronizeParameters.IsObjectFilteredOut(dataset.Name, filterObjectType)) continue;
				if (SynchronizeParameters.DbSynchLocker.IsCanceled) return new ObjectsSynchronizationResult(false);
				
				// Path falls back to an empty string when Properties or its Folder is missing;
				// Description stays null in that case.
				var synapseObject = new ObjectSynchronizationForAzureSynapsePipelinesObject(
					new SynapsePipelineObject
					{
						Name = dataset.Name,
						Path = dataset.Properties?.Folder?.Name ?? string.Empty,
						Description = dataset.Properties?.Description,
						Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset),
						Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset, SharedObjectSubtypeEnum.ObjectSubtype.AzureDataset),
					}, GetFieldsColumnIndexesAndFieldTitles(), SynchronizeParameters.DatabaseName);
				objects.Add(synapseObject);
			}

			return new ObjectsSynchronizationResult(true, objects);
		}

		/// <summary>
		/// Collects columns in two passes: first for each runtime source or sink, then for each
		/// dataset definition. It fails only when the connection or either AzureResources
		/// collection is missing.
		/// </summary>
		public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
		{
			var objects = new List<ColumnSynchronizationObject>();
			if (AzureSynapsePipelinesConnectionObject == null || AzureResources?.DatasetRuntimes == null || AzureResources?.Datasets == null)
			{
				return new ColumnsSynchronizationResult(false);
			}

			//Dataset runtimes
			foreach (var datasetRuntime in AzureResources.DatasetRuntimes)
			{
				// Runtimes without a dataset or object name have nothing to attach columns to.
				if (datasetRuntime?.Dataset == null || string.IsNullOrEmpty(datasetRuntime?.ObjectName)) continue;
				// Maps the runtime's role to the object type its imported row was stored under;
				// roles other than Source or Sink give null.
				SharedObjectTypeEnum.ObjectType? objectType = datasetRuntime.DatasetType switch
				{
					DatasetTypeEnum.Source => SharedObjectTypeEnum.ObjectType.Source,
					DatasetTypeEnum.Sink => SharedObjectTypeEnum.ObjectType.Sink,
					_ => null
				};

				// No columns in the dataset definition: the columns are taken from the matching
				// table in the linked source, when the runtime's imported row already has one
				// assigned.
				if (datasetRuntime.Dataset.Columns == null || datasetRuntime.Dataset.Columns.Count == 0)
				{
					// The imported row must match both ExternalId and object type; LinkedSourceId
					// on it is set by GetLinkedSourcesForObjects.
					var objectRow = objectsToSynchronize.FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId && x.ObjectTypeValue == objectType);
					if (objectRow != null)
					{
						var tables = LinkedSourcesHelper.GetTablesForLinkedSourceId(objectRow.LinkedSourceId);
						// The shared predicate selects the linked-source table by the runtime's
						// schema and name; the first match wins.
						var predicate = DataFlowHelpersShared.ConnectionPredicate(datasetRuntime.Schema, datasetRuntime.Name);
						var table = tables.Where(predicate).FirstOrDefault();
                        if (table != null)
                        {
                            // Columns come from the global StaticData unit of work and are copied
                            // with their stored position, length and flags.
                            var columns = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByTable(table.Id);
                            foreach (var column in columns)
                            {
                                var columnsToImport = new ColumnSynchronizationObject()
                                {
                                    Name = column.Name,
                                    DatabaseName = SynchronizeParameters.DatabaseName,
                                    TableExternalId = datasetRuntime.ExternalId,
                                    TableName = datasetRuntime.ObjectName,
                                    Position = column.OrdinalPosition,
                                    DataLength = column.DataLength,
                                    Datatype = column.Datatype,
                                    Description = column.Description,
                                    IsComputed = column.IsComputed,
                                    IsIdentity = column.IsIdentity,
                                    Nullable = column.Nullable,
                                    TableType = SharedObjectTypeEnum.TypeToString(objectType)
                                };
                                objects.Add(columnsToImport);
                            }
                        }
					}
				}
				else
				{
					// Counter gives a fallback name and position; for example, an unnamed third
					// column becomes column_3 at position 3 unless it carries its own Position.
					int counter = 1;
					foreach (var column in datasetRuntime.Dataset.Columns)
					{
						var columnsToImport = new ColumnSynchronizationObject()
						{
							Name = column.Name ?? $"column_{counter}",
							DatabaseName = SynchronizeParameters.DatabaseName,
							TableExternalId = datasetRuntime.ExternalId,
							TableName = datasetRuntime.ObjectName,
							Position = column.Position ?? counter,
							Datatype = column.DataType,
							Level = column.Level ?? 1,
							Path = column.Path,
							TableType = SharedObjectTypeEnum.TypeToString(objectType),
							Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, column.Subtype)
						};
						objects.Add(columnsToImport);
						counter++;
					}
				}
			}

			//Dataset - synchronize separately only columns for not filtered out datasets
			foreach (var dataset in AzureResources.Datasets)
			{
				// Dataset definition columns are keyed by the dataset name only, with no
				// TableExternalId, and are typed as Dataset rather than Source or Sink.
				if (dataset.Columns != null)
				{
					// Same fallback numbering as the runtime pass, restarted at 1 for each
					// dataset.
					int counter = 1;
					foreach (var column in dataset.Columns)
					{
						var columnsToImport = new ColumnSynchronizationObject()
						{
							Name = column.Name ?? $"column_{counter}",
							DatabaseName = SynchronizeParameters.DatabaseName,
							TableName = dataset.Name,
							Position = column.Position ?? counter,
							Datatype = column.DataType,
							Level = column.Level ?? 1,
							Path = column.Path,
							TableType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset),
							Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, column.Subtype)
						};
						objects.Add(columnsToImport);
						counter++;
					}
				}
			}

			return new ColumnsSynchronizationResult(true, objects);
		}

		/// <summary>
		/// Lists runtime datasets of one role, either Source or Sink, as import objects named by
		/// ObjectName and carrying their ExternalId for later matching.
		/// </summary>
		private ObjectsSynchronizationResult GetRuntimeDatasets(FilterObjectTypeEnum.FilterObjectType filterObjectType, DatasetTypeEnum datasetType)
		{
			var objects = new List<ObjectSynchronizationObject>();

			if (AzureSynapsePipelinesConnectionObject == null || AzureResources?.DatasetRuntimes == null) return new ObjectsSynchronizationResult(false);
			// Lazy filter over the runtimes; it is evaluated once, by the loop below.
			var datasetRuntimes = AzureResources.DatasetRuntimes.Where(x => x.DatasetType == datasetType);
			var type = datasetType switch
			{
				DatasetTypeEnum.Source => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Source),
				DatasetTypeEnum.Sink => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Sink),
				_ => null
			};
			// A role other than Source or Sink has no object type string, so the call fails
			// instead of importing untyped objects.
			if (type == null) return new ObjectsSynchronizationResult(false);

			foreach (var datasetRuntime in datasetRuntimes)
			{
				// Filtering uses ObjectName, the same name the object is imported under.
				if (string.IsNullOrWhiteSpace(datasetRuntime?.ObjectName) || SynchronizeParameters.IsObjectFilteredOut(datasetRuntime.ObjectName, filterObjectType)) continue;
				if (SynchronizeParameters.DbSynchLocker.IsCanceled) return new ObjectsSynchronizationResult(false);

				// Wrapped as a Data Factory output object so that ExternalId travels with the row;
				// GetColumns, lineage and linked-source matching all rely on it.
				var synapseObject = new ObjectSynchronizationForAzureDataFactoryObject(
					new AdfOutputObject
					{
						Name = datasetRuntime.ObjectName,
						ExternalId = datasetRuntime.ExternalId,
						Type = type
					}, GetFieldsColumnIndexesAndFieldTitles(), SynchronizeParameters.DatabaseName);
				objects.Add(synapseObject);
			}

			return new ObjectsSynchronizationResult(true, objects);
		}

		/// <summary>
		/// Builds lineage in two parts: processes per pipeline activity run, and one process per
		/// linked-source table joined to each imported runtime source or sink. Rows are gathered in
		/// a ConcurrentBag, so their order in the result is not fixed.
		/// </summary>
		public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
		{
			var dataProcesses = new ConcurrentBag<DataProcessRow>();
			if (AzureSynapsePipelinesConnectionObject == null || AzureResources?.Pipelines == null || AzureResources?.DatasetRuntimes == null) return new List<DataProcessRow>();

			// Only Source and Sink rows already marked Imported take part; the Where is lazy and
			// re-enumerated for every dataset runtime.
			var tables = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => (x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Source || x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Sink) && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Imported);
			// One unit of work is shared by all workers in both loops and disposed in the finally
			// block, even when a worker throws.
			var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
			try
			{
				// A config switch forces sequential processing; both branches do the same work in
				// the same pipeline-then-runtime order.
				if (!ConfigHelper.BlockParallelDataLineageImport())
				{
					var parallelOptions = new ParallelOptions()
					{
						MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
					};
					// Parallel.ForEach rethrows worker exceptions wrapped in an
					// AggregateException, which propagates out of this method after the unit of
					// work is disposed.
					Parallel.ForEach(AzureResources.Pipelines, parallelOptions, pipeline =>
						AddPipelineProcess(pipeline, dataProcesses, unitOfWork.Value));
					Parallel.ForEach(AzureResources.DatasetRuntimes, parallelOptions, datasetRuntime =>
						AddDatasetRuntimeProcess(datasetRuntime, dataProcesses, tables, unitOfWork.Value));
				}
				else
				{
					foreach (var pipeline in AzureResources.Pipelines)
						AddPipelineProcess(pipeline, dataProcesses, unitOfWork.Value);
					foreach (var datasetRuntime in AzureResources.DatasetRuntimes)
						AddDatasetRuntimeProcess(datasetRuntime, dataProcesses, tables, unitOfWork.Value);
				}

				return dataProcesses.ToList();
			}
			finally
			{
				unitOfWork?.Dispose();
			}
		}

		/// <summary>
		/// Creates one process per activity run that has dataset runtimes; its inflows and outflows
		/// are the imported Source and Sink tables found by the runtimes' external ids.
		/// </summary>
		private void AddPipelineProcess(Pipeline pipeline, ConcurrentBag<DataProcessRow> dataProcesses, IUnitOfWork unitOfWork)
		{
			if (pipeline.Activities == null)
			{
				return;
			}
			foreach (var activity in pipeline.Activities)
			{
				if (activity == null || activity.ActivityRuntimes == null)
				{
					continue;
				}

				foreach (var activityRuntime in activity.ActivityRuntimes)
				{
					// Activity runs without dataset runtimes produce no process at all.
					if (activityRuntime?.DatasetRuntimes == null || activityRuntime.DatasetRuntimes.Count == 0)
					{
						continue;
					}
					var dataProcessRow = new DataProcessRow
					{
						Name = activity.Name,
						ExternalId = activityRuntime.ExternalId,
						ParentName = pipeline.Name,
						ParentObjectType = SharedObjectTypeEnum.ObjectType.Pipeline,
						Source = UserTypeEnum.UserType.Automatic,
						LineageSource = LineageSourceEnum.LineageSource.AzureDataFactory
					};

					foreach (var datasetRuntime in activityRuntime.DatasetRuntimes)
					{
						if (datasetRuntime != null)
						{
							// Direction and type are set together; a role other than Source or
							// Sink hits continue, which skips to the next dataset runtime.
							FlowDirectionEnum.Direction? direction = null;
							SharedObjectTypeEnum.ObjectType? type = null;
							switch (datasetRuntime.DatasetType)
							{
								case DatasetTypeEnum.Source:
									direction = FlowDirectionEnum.Direction.Inflow;
									type = SharedObjectTypeEnum.ObjectType.Source;
									break;
								case DatasetTypeEnum.Sink:
									direction = FlowDirectionEnum.Direction.Outflow;
									type = SharedObjectTypeEnum.ObjectType.Sink;
									break;
								default:
									continue;
							}
							// The imported table is looked up within the import database by
							// ExternalId and the type string, so a Source and a Sink sharing an id
							// stay distinct.
							var objTable = unitOfWork.Table.GetDataByExternalId(SynchronizeParameters.ImportDatabaseRow.IdValue, datasetRuntime.ExternalId, SharedObjectTypeEnum.TypeToString(type));
							if (objTable != null)
							{
								// A null row, caused by an unknown object type string, leaves the
								// process without that flow.
								var row = CreateDataFlowRow(objTable, direction.Value, dataProcessRow);
								if (row != null)
								{
									if (direction == FlowDirectionEnum.Direction.Inflow)
									{
										dataProcessRow.InflowRows.Add(row);
									}
									else if (direction == FlowDirectionEnum.Direction.Outflow)
									{
										dataProcessRow.OutflowRows.Add(row);
									}
								}
							}
						}
					}

					// Zip pairs inflows and outflows by position and drops the leftovers; with two
					// sources and one sink, only the first source is paired, and its columns are
					// mapped to the sink.
					foreach ((DataFlowRow input, DataFlowRow output) in dataProcessRow.InflowRows.Zip(dataProcessRow.OutflowRows, (a, b) => Tuple.Create(a, b)))
					{
						var dataFlowRowIn = input;
						var dataFlowRowOut = output;
						dataProcessRow.Columns.AddRange(GetActivityColumnFlows(activity.DataFactoryTranslator, dataFlowRowIn, dataFlowRowOut, dataProcessRow, unitOfWork));
					}
					// The process is added even when no flows were found, and each added process
					// advances the Processes progress by one.
					dataProcesses.Add(dataProcessRow);
					ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.Processes, 1);
				}
			}
		}

		/// <summary>
		/// Links a runtime source or sink to the tables of its assigned linked source, building one
		/// process per matched table. Each process maps columns by exact name.
		/// </summary>
		private void AddDatasetRuntimeProcess(DatasetRuntime datasetRuntime, ConcurrentBag<DataProcessRow> dataProcesses, IEnumerable<ObjectRow> tables, IUnitOfWork unitOfWork)
		{
			if (datasetRuntime == null)
			{
				return;
			}
			// Runtimes not among the imported Source or Sink rows, or whose row is missing, are
			// skipped.
			var datasetRuntimeTableObj = tables.FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId);
			if (datasetRuntimeTableObj == null)
			{
				return;
			}

			var tablesInLinkedSource = new List<TableObject>();
			var tablesInLinkedSourceNotDbObjects = LinkedSourcesHelper.GetTablesForLinkedSourceId(datasetRuntimeTableObj.LinkedSourceId);
			// File datasets match tables whose Location starts with the dataset name, ignoring
			// case; a name "sales" matches a location "Sales/part1.csv".
			if (datasetRuntime is FileDatasetRuntime fileDataset)
			{
				tablesInLinkedSource = tablesInLinkedSourceNotDbObjects.Where(o =>
						!string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(fileDataset.Name, StringComparison.OrdinalIgnoreCase))
					.ToList();
			}
			else if (datasetRuntime is TableDatasetRuntime tableDataset)
			{
				var predicate = DataFlowHelpersShared.ConnectionPredicate(tableDataset.Schema, tableDataset.Name);
				tablesInLinkedSource = tablesInLinkedSourceNotDbObjects.Where(predicate).ToList();
			}
			else
			{
				// Any other runtime subclass throws, which stops the whole lineage import.
				throw new ArgumentException("Unknown dataset type");
			}

			foreach (var table in tablesInLinkedSource)
			{
				// A new process is created per matched table, so one runtime linked to three
				// tables yields three processes.
				var dataProcess = new SynchronizationDataProcessObject(datasetRuntimeTableObj, "Default process");
				TableObject tableObj = unitOfWork.Table.GetDataById(table.Id);
				var dataProcessRow = new DataProcessRow(dataProcess)
				{
					LineageSource = LineageSourceEnum.LineageSource.LinkedSources
				};

				DataFlowRow dataFlowRowIn = null;
				DataFlowRow dataFlowRowOut = null;
				var inflowCols = new List<ColumnObject>();
				var outflowCols = new List<ColumnObject>();
				// For a source, data flows from the linked-source table into the runtime object;
				// for a sink, from the runtime object into the linked-source table.
				if (datasetRuntimeTableObj.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Source)
				{
					dataFlowRowIn = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(tableObj, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), Model.Enums.ManagingRowsEnum.ManagingRows.Existing)
					{
						LineageSource = dataProcessRow.LineageSource
					};
					dataFlowRowOut = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(datasetRuntimeTableObj, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), Model.Enums.ManagingRowsEnum.ManagingRows.Existing)
					{
						LineageSource = dataProcessRow.LineageSource
					};
					// The source branch reads columns through the global StaticData unit of work,
					// while the sink branch uses the passed-in one.
					inflowCols = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByTable(table.Id);
					outflowCols = Brivitro.App.StaticData.UnitOfWork.Column.GetDataByTable(datasetRuntimeTableObj.ObjectId);
				}
				else if (datasetRuntimeTableObj.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.Sink)
				{
					dataFlowRowIn = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(datasetRuntimeTableObj, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), Model.Enums.ManagingRowsEnum.ManagingRows.Existing)
					{
						LineageSource = dataProcessRow.LineageSource
					};
					dataFlowRowOut = new DataFlowRow(dataProcessRow, new SynchronizationDataFlowObject(tableObj, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), Model.Enums.ManagingRowsEnum.ManagingRows.Existing)
					{
						LineageSource = dataProcessRow.LineageSource
					};
					inflowCols = unitOfWork.Column.GetDataByTable(datasetRuntimeTableObj.ObjectId);
					outflowCols = unitOfWork.Column.GetDataByTable(table.Id);
				}

				// Both flows exist only for Source or Sink rows; any other row type adds nothing.
				if (dataFlowRowIn != null && dataFlowRowOut != null)
				{
					dataProcessRow.InflowRows.Add(dataFlowRowIn);
					dataProcessRow.OutflowRows.Add(dataFlowRowOut);

					var columns = new List<DataLineageColumnsFlowRow>();
					foreach (var columnIn in inflowCols)
					{
						// Column names must match exactly, including case; an inflow column
						// without a same-named outflow column is left out.
						var columnOut = outflowCols.Where(x => x.Name == columnIn.Name).FirstOrDefault();
						if (columnOut != null)
						{
							var column = new DataLineageColumnsFlowRow()
							{
								RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Existing,
								InflowColumnName = columnIn.Name,
								OutflowColumnName = columnOut.Name,
								InflowRow = dataFlowRowIn,
								OutflowRow = dataFlowRowOut,
								InflowColumnId = columnIn.ColumnId,
								OutflowColumnId = columnOut.ColumnId,
								ProcessRow = dataProcessRow,
								Source = UserTypeEnum.UserType.Automatic,
								LineageSource = dataProcessRow.LineageSource,
								InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
								OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)
							};
							columns.Add(column);
						}
					}
					dataProcessRow.Columns.AddRange(columns);
					dataProcesses.Add(dataProcessRow);
					ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.Processes, 1);
				}
			}
		}

		/// <summary>
		/// Builds an existing-state flow row for a stored table. Returns null when either argument
		/// is null or the table's type string does not map to a known object type.
		/// </summary>
		private DataFlowRow CreateDataFlowRow(TableObject dbObject, FlowDirectionEnum.Direction direction, DataProcessRow dataProcessRow)
		{
			if (dataProcessRow == null || dbObject == null)
			{
				return null;
			}

			var objectType = SharedObjectTypeEnum.StringToType(dbObject.ObjectType);
			if (objectType == null)
			{
				return null;
			}

			return new DataFlowRow()
			{
				RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Existing,
				Direction = FlowDirectionEnum.TypeToString(direction),
				ObjectType = objectType.Value,
				Name = dbObject.Name,
				Source = UserTypeEnum.UserType.Automatic,
				LineageSource = dataProcessRow.LineageSource,
				Process = dataProcessRow,
				ObjectId = dbObject.Id,
				DatabaseId = dbObject.DatabaseId
			};
		}

		/// <summary>
		/// Maps columns for one inflow/outflow pair. With no translator, columns are matched by
		/// name; otherwise the translator's explicit mappings are followed. Any exception ends the
		/// mapping, returning the columns collected until then.
		/// </summary>
		private List<DataLineageColumnsFlowRow> GetActivityColumnFlows(object translator,
			DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, DataProcessRow dataProcess, IUnitOfWork unitOfWork)
		{
			var columns = new List<DataLineageColumnsFlowRow>();
			try
			{
				if (translator == null)
				{
					// A null translator falls back to the same name matching that GetColumnsFlows
					// does.
					columns.AddRange(GetColumnsFlows(dataFlowRowIn, dataFlowRowOut, dataProcess, unitOfWork));
				}
				else
				{
					var inflowCols = unitOfWork.Column.GetDataByTable(dataFlowRowIn.ObjectId);
					var outflowCols = unitOfWork.Column.GetDataByTable(dataFlowRowOut.ObjectId);
					// Without column lists for both ends no mapping is possible, so an empty list
					// is returned.
					if (inflowCols == null || outflowCols == null)
					{
						return columns;
					}

					// The translator is only read when it is a Dictionary<string, object>; any
					// other shape yields no columns.
					var translatorDict = translator as Dictionary<string, object>;
					if (translatorDict != null)
					{
						// A translator whose type is anything but TabularTranslator yields
						// nothing; a translator without a type key is still processed.
						if (translatorDict.TryGetValue("type", out var transType) && transType.ToString() != "TabularTranslator"){
							return columns;
						}
						if (translatorDict.TryGetValue("mappings", out var mappings))
						{
							// Each mapping holds source and sink entries with a name; for example
							// {source:{name:"Id"}, sink:{name:"CustomerId"}} links inflow column
							// Id to outflow column CustomerId.
							foreach (var mapping in mappings as object[])
							{
								object sourceName;
								object sinkName;
								var dict = mapping as Dictionary<string, object>;
								dict.TryGetValue("source", out var sourceColumn);
								dict.TryGetValue("sink", out var sinkColumn);
								var sourceDict = sourceColumn as Dictionary<string, object>;
								var sinkDict = sinkColumn as Dictionary<string, object>;

								if (sourceDict.TryGetValue("name", out sourceName) && sinkDict.TryGetValue("name", out sinkName))
								{
									// Equals compares the column name with the mapped object, so
									// the mapped name must be a string with identical case.
									var inflowCol = inflowCols.Find(el => el.Name.Equals(sourceName));
									var outflowCol = outflowCols.Find(el => el.Name.Equals(sinkName));

									if (inflowCol != null && outflowCol != null)
									{
										var columnFlow = new DataLineageColumnsFlowRow()
										{
											RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Existing,
											InflowColumnId = inflowCol.ColumnId,
											InflowColumnName = inflowCol.Name,
											InflowColumnType = "COLUMN",
											OutflowColumnId = outflowCol.ColumnId,
											OutflowColumnName = outflowCol.Name,
											OutflowColumnType = "COLUMN",
											InflowRow = dataFlowRowIn,
											OutflowRow = dataFlowRowOut,
											ProcessRow = dataProcess,
											Source = UserTypeEnum.UserType.Automatic,
											LineageSource = dataProcess.LineageSource
										};
										columns.Add(columnFlow);
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}

			return columns;
		}

		/// <summary>
		/// Pairs each inflow column with the first outflow column of the same name, matched by
		/// ordinal, case-sensitive comparison; unmatched columns on either side are ignored.
		/// </summary>
		private List<DataLineageColumnsFlowRow> GetColumnsFlows(DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, DataProcessRow dataProcess, IUnitOfWork unitOfWork)
		{
			var inflowCols = unitOfWork.Column.GetDataByTable(dataFlowRowIn.ObjectId);
			var outflowCols = unitOfWork.Column.GetDataByTable(dataFlowRowOut.ObjectId);
			var columns = new List<DataLineageColumnsFlowRow>();
			if (inflowCols == null || outflowCols == null)
			{
				return columns;
			}

			foreach (var columnIn in inflowCols)
			{
				var columnOut = outflowCols.Where(x => x.Name == columnIn.Name).FirstOrDefault();
				if (columnOut != null)
				{
					var column = new DataLineageColumnsFlowRow()
					{
						RowState = Model.Enums.ManagingRowsEnum.ManagingRows.Existing,
						InflowRow = dataFlowRowIn,
						InflowColumnId = columnIn.ColumnId,
						InflowColumnName = columnIn.Name,
						InflowColumnType = "COLUMN",
						OutflowRow = dataFlowRowOut,
						OutflowColumnId = columnOut.ColumnId,
						OutflowColumnName = columnOut.Name,
						OutflowColumnType = "COLUMN",
						Source = UserTypeEnum.UserType.Automatic,
						LineageSource = dataProcess.LineageSource,
						ProcessRow = dataProcess
					};
					columns.Add(column);
				}
			}
			return columns;
		}

		/// <summary>
		/// Turns each linked service runtime with connection details into a linked source row, tied
		/// to the first matching documentation database. A cancellation returns the rows collected
		/// so far.
		/// </summary>
		public override List<LinkedSourceRow> GetLinkedSources()
		{
			var linkedSources = new List<LinkedSourceRow>();
			if (AzureSynapsePipelinesConnectionObject == null || AzureResources?.LinkedServiceRuntimes == null || this.SynchronizeParameters?.ImportDatabaseRow?.Id.HasValue == false)
			{
				return linkedSources;
			}

			// All databases are loaded once and shared by every linked service's documentation
			// lookup.
			var extendedLineageContext = new ExtendedDataLineageContext
			{
				DatabasesList = Brivitro.App.StaticData.UnitOfWork.Database.GetData()
			};

			foreach (var linkedService in AzureResources.LinkedServiceRuntimes)
			{
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return linkedSources;
                }

                if (linkedService?.ConnectionDetails != null)
				{
					// Documentation ids are found from the host and database in the connection
					// details; FirstOrDefault below yields null when none match.
					var databasesIds =
						DataFlowHelpersShared.GetDocumentationsIds(extendedLineageContext.DatabasesList, linkedService.ConnectionDetails);
					var name = GetLinkedServiceName(linkedService.ConnectionDetails.Host,
						linkedService.ConnectionDetails.DatabaseName);

					linkedSources.Add(new LinkedSourceRow(name, this.SynchronizeParameters.ImportDatabaseRow.IdValue,
						UserTypeEnum.UserType.Automatic, (SqlLanguage?)null, null,
						linkedService.ExternalId, databasesIds.FirstOrDefault()));
				}
			}

			return linkedSources;
		}

		/// <summary>
		/// Builds the display name; host "srv" with database "sales" gives "srv\sales", while a
		/// database equal to the host ignoring case, such as "SRV", gives just "SRV".
		/// </summary>
		private static string GetLinkedServiceName(string host, string databaseName)
		{
			return string.Equals(host, databaseName, StringComparison.InvariantCultureIgnoreCase) ?
				host :
				host + "\\" + databaseName;
		}

		/// <summary>
		/// Sets LinkedSourceId on each object row whose ExternalId equals a runtime dataset's. The
		/// id comes from the resolver via the runtime's linked service, and GetColumns and
		/// AddDatasetRuntimeProcess read it later.
		/// </summary>
		public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
		{
			if (AzureSynapsePipelinesConnectionObject == null || AzureResources?.DatasetRuntimes == null || objects == null || linkedSourceIdResolver == null)
			{
				return;
			}

			foreach (var runtimeDataset in AzureResources.DatasetRuntimes)
			{
				var row = objects.FirstOrDefault(x => string.Equals(runtimeDataset.ExternalId, x.ExternalId));
				if (row != null)
				{
					// When the resolver returns null, the row keeps its previous LinkedSourceId.
					var linkedSourceId = linkedSourceIdResolver.FindIdByExternalId(runtimeDataset.LinkedService.ExternalId);
					if (linkedSourceId != null)
					{
						row.LinkedSourceId = linkedSourceId.Value;
					}
				}
			}
		}

		// not supported
		public override DependenciesSynchronizationResult GetDependencies(string query) => new DependenciesSynchronizationResult(true);
		/// <summary>
		/// These return successful results with no rows, so relations, triggers, unique constraints
		/// and parameters are never read from Synapse.
		/// </summary>
		public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize) => new RelationsSynchronizationResult(true);
		public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize) => new TriggersSynchronizationResult(true);
		public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize) => new UniqueConstraintsSynchronizationResult(true);
		public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true) => new ParametersSynchronizationResult(true);
	}
}
