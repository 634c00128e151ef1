/*
 * Turns OpenLineage run events stored in the metadata repository into documentation objects,
 * dataset columns, linked sources and data lineage. Completed run events from the last LastDays
 * days are loaded once, through the lazy ProcessedOpenLineageData property, into jobs, source
 * datasets, destination datasets and linked sources, and every later step reads that one snapshot.
 * CountObjects and GetObjects emit jobs and datasets, GetColumns emits dataset fields, and
 * GetLinkedSources and GetLinkedSourcesForObjects bind datasets to documented databases by setting
 * LinkedSourceId on object rows. GetDataLineage then reads back the rows in New state and builds
 * job, source and destination processes, optionally in parallel. Parameters, relations, triggers,
 * unique constraints and dependencies are reported as successful with no data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Model.Helpers;
using Brivitro.OpenLineageConnector.Models;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.App.Data.OpenLineage;

public class SynchronizeOpenLineage : SynchronizeDatabaseQuery
{
    /// <summary>
    /// Window in days used when Param1 does not hold an integer.
    /// </summary>
    private const int DEFAULT_LAST_DAYS_TO_ANALYZE = 7;
    /// <summary>
    /// Parsed from Param1 on every read: "30" gives 30, while null, empty or "abc" give 7. The
    /// value goes unchanged to the namespace and event queries, so nothing here rejects zero or a
    /// negative number.
    /// </summary>
    private int LastDays
    {
        get
        {
            return int.TryParse(SynchronizeParameters.Param1, out int lastDays) ? lastDays : DEFAULT_LAST_DAYS_TO_ANALYZE;
        }
    }
    /// <summary>
    /// Null until the first read of ProcessedOpenLineageData, then holds the loaded snapshot for
    /// the life of this instance.
    /// </summary>
    private ProcessedOpenLineageData? processedOpenLineageData;
    /// <summary>
    /// Loads on first access with the LastDays value in effect at that moment and returns the same
    /// instance afterwards. All object, column, linked source and lineage methods therefore work
    /// from one snapshot, and a later change to Param1 has no effect on it.
    /// </summary>
    private ProcessedOpenLineageData ProcessedOpenLineageData
    {
        get
        {
            processedOpenLineageData ??= LoadProcessedOpenLineageData(LastDays);

            return processedOpenLineageData;
        }
    }
    /// <summary>
    /// Set by the first GetObjects call; later calls return an empty success, so jobs and datasets
    /// are emitted once per instance.
    /// </summary>
    private bool GetObjectsExecuted { get; set; } = false;
    /// <summary>
    /// Set after the first full CountObjects pass; later calls return true without reading counts
    /// again.
    /// </summary>
    private bool CountObjectsExecuted { get; set; } = false;

    /// <summary>
    /// Query command set built from the same synchronization parameters and exposed through
    /// Commands.
    /// </summary>
    private readonly SynchronizeOpenLineageQueryCommands commands;
    public override SynchronizeDatabaseQueryCommands Commands => commands;

    public SynchronizeOpenLineage(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
    {
        commands = new SynchronizeOpenLineageQueryCommands(synchronizeParameters);
    }

    /// <summary>
    /// The query argument is not used. For each distinct namespace in the event window, counts are
    /// read through the base ReadCount for jobs, datasets and user tables, three reads per
    /// namespace.
    /// </summary>
    public override bool CountObjects(ImportQuery query)
    {
        if (CountObjectsExecuted)
        {
            return true;
        }

        using var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
        var namespaces = unitOfWork.Value.OpenLineageEvents.GetDistinctNamespaces(LastDays);
        foreach (var @namespace in namespaces)
        {
            // Null, empty or whitespace namespaces are skipped, so no count is ever read against a
            // blank namespace.
            if (string.IsNullOrWhiteSpace(@namespace))
            {
                continue;
            }

            base.ReadCount(Shared.Enums.SharedObjectTypeEnum.ObjectType.Job, @namespace);
            base.ReadCount(Shared.Enums.SharedObjectTypeEnum.ObjectType.Dataset, @namespace);
            base.ReadCount(Shared.Enums.SharedObjectTypeEnum.ObjectType.UserTable, @namespace);
        }

        // Set only after the loop finishes, so an exception part way through leaves the flag false
        // and a later call counts again.
        CountObjectsExecuted = true;
        return true;
    }
    /// <summary>
    /// Column lists keyed by object id, filled by GetTableColumnsForLineageCache and shared by the
    /// parallel job workers; every access locks on this dictionary. Entries are never removed, so
    /// each table's columns are read at most once per instance, and a null result is cached like
    /// any other.
    /// </summary>
    private readonly Dictionary<int, List<ColumnObject>> tableColumnsForLineageCache = new Dictionary<int, List<ColumnObject>>();

    /// <summary>
    /// The query and objectsToSynchronize arguments are not used; all columns come from the fields
    /// of the processed source and destination datasets.
    /// </summary>
    public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        List<ColumnSynchronizationObject> list = new List<ColumnSynchronizationObject>();
        list.AddRange(GetSynchronizedDatasetColumns());

        // Checked after collection because GetSynchronizedDatasetColumns returns whatever it has
        // gathered when cancelled; this turns that partial list into a failure result instead of
        // reporting it as complete.
        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
        {
            return new ColumnsSynchronizationResult(false);
        }
        return new ColumnsSynchronizationResult(true, list);
    }

    /// <summary>
    /// Builds one column object per field of each source dataset that passes the table filter and
    /// each destination dataset that passes the view filter. Custom field data is read once and
    /// shared by every column built here.
    /// </summary>
    private List<ColumnSynchronizationObject> GetSynchronizedDatasetColumns()
    {
        List<ColumnSynchronizationObject> columns = new List<ColumnSynchronizationObject>();
        IEnumerable<SynchronizeCustomFieldData> customFieldsData = GetCustomFieldsData();
        foreach (var source in ProcessedOpenLineageData.Sources)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return columns;
            }
            // Sources are filtered as tables and destinations, below, as views, the same kinds
            // GetDatasets and the lineage passes use, so a dataset filtered out here also gets no
            // object and no lineage.
            if (SynchronizeParameters.IsObjectFilteredOut(source.Value.Schema, source.Value.Name, FilterObjectTypeEnum.FilterObjectType.Table))
            {
                continue;
            }
            columns.AddRange(source.Value.Fields.Select(field => new ColumnSynchronizationForOpenLineageObject(field, customFieldsData, SynchronizeParameters.ImportDatabaseRow.Name)));
        }
        foreach (var destination in ProcessedOpenLineageData.Destinations)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return columns;
            }
            if (SynchronizeParameters.IsObjectFilteredOut(destination.Value.Schema, destination.Value.Name, FilterObjectTypeEnum.FilterObjectType.View))
            {
                continue;
            }
            columns.AddRange(destination.Value.Fields.Select(field => new ColumnSynchronizationForOpenLineageObject(field, customFieldsData, SynchronizeParameters.ImportDatabaseRow.Name)));
        }

        return columns;
    }

    /// <summary>
    /// Reports success with no dependency data.
    /// </summary>
    public override DependenciesSynchronizationResult GetDependencies(string query)
    {
        return new DependenciesSynchronizationResult(true);
    }

    /// <summary>
    /// Opens a short-lived unit of work, reads completed run events from the last lastDays days
    /// grouped by run id, and hands the groups to RunGroupProcessor, whose result supplies the
    /// jobs, sources, destinations and linked sources read everywhere else in this class.
    /// </summary>
    private ProcessedOpenLineageData LoadProcessedOpenLineageData(int lastDays)
    {
        using var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
        var runEventsGroupedByRunId = unitOfWork.Value.OpenLineageEvents.GetCompletedRunEventsGroupedByRunId(lastDays);
        var processedData = RunGroupProcessor.ProcessRunGroups(runEventsGroupedByRunId);
        return processedData;
    }

    /// <summary>
    /// The query and importedObjects arguments are not used.
    /// </summary>
    public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<Model.Data.Object.ObjectSynchronizationObject> importedObjects = null)
    {
        List<Model.Data.Object.ObjectSynchronizationObject> objects = new List<Model.Data.Object.ObjectSynchronizationObject>();
        if (GetObjectsExecuted)
        {
            return new ObjectsSynchronizationResult(true, objects);
        }
        // Set before any work is done, so even a cancelled first call is not repeated; any later
        // call returns an empty success.
        GetObjectsExecuted = true;

        // Jobs are built first and datasets second; whichever touches ProcessedOpenLineageData
        // first triggers the load, and both read the same snapshot.
        objects.AddRange(GetJobs(ProcessedOpenLineageData));
        objects.AddRange(GetDatasets(ProcessedOpenLineageData));
        // On cancellation the partial lists gathered so far are discarded and a failure result is
        // returned.
        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
        {
            return new ObjectsSynchronizationResult(false);
        }
        return new ObjectsSynchronizationResult(true, objects);
    }

    /// <summary>
    /// Each processed job becomes one synchronization object carrying the database name, unless the
    /// stored procedure filter excludes its schema and name.
    /// </summary>
    private List<Model.Data.Object.ObjectSynchronizationObject> GetJobs(ProcessedOpenLineageData processedOpenLineageData)
    {
        List<Model.Data.Object.ObjectSynchronizationObject> objects = new List<Model.Data.Object.ObjectSynchronizationObject>();
        foreach (var job in processedOpenLineageData.Jobs)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return objects;
            }
            ObjectSynchronizationForOpenLineageObject? obj;

            // Jobs use the stored procedure filter type; GetSourcesToDestinationsLineage applies
            // the same type, so a job filtered out here yields neither an object nor lineage.
            if (SynchronizeParameters.IsObjectFilteredOut(job.Value.Schema, job.Value.Name, FilterObjectTypeEnum.FilterObjectType.StoredProcedure))
            {
                continue;
            }
            obj = new ObjectSynchronizationForOpenLineageObject(job.Value, GetFieldsColumnIndexesAndFieldTitles(), SynchronizeParameters.DatabaseName);
            objects.Add(obj);
        }
        return objects;
    }

    /// <summary>
    /// Each source dataset that passes the table filter and each destination dataset that passes
    /// the view filter becomes one synchronization object carrying the database name.
    /// </summary>
    private List<Model.Data.Object.ObjectSynchronizationObject> GetDatasets(ProcessedOpenLineageData processedOpenLineageData)
    {
        List<Model.Data.Object.ObjectSynchronizationObject> objects = new List<Model.Data.Object.ObjectSynchronizationObject>();
        foreach (var source in processedOpenLineageData.Sources)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return objects;
            }
            ObjectSynchronizationForOpenLineageObject? obj;

            if (SynchronizeParameters.IsObjectFilteredOut(source.Value.Schema, source.Value.Name, FilterObjectTypeEnum.FilterObjectType.Table))
            {
                continue;
            }
            obj = new ObjectSynchronizationForOpenLineageObject(source.Value, GetFieldsColumnIndexesAndFieldTitles(), SynchronizeParameters.DatabaseName);
            objects.Add(obj);
        }

        foreach (var destination in processedOpenLineageData.Destinations)
        {
            if (SynchronizeParameters.DbSynchLocker.IsCanceled)
            {
                return objects;
            }

            if (SynchronizeParameters.IsObjectFilteredOut(destination.Value.Schema, destination.Value.Name, FilterObjectTypeEnum.FilterObjectType.View))
            {
                continue;
            }
            var obj = new ObjectSynchronizationForOpenLineageObject(destination.Value, GetFieldsColumnIndexesAndFieldTitles(), SynchronizeParameters.DatabaseName);
            objects.Add(obj);
        }
        return objects;
    }

    /// <summary>
    /// Reports success with no parameters; relations, triggers and unique constraints below
    /// likewise return empty successes.
    /// </summary>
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

    public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        return new UniqueConstraintsSynchronizationResult(true);
    }

    /// <summary>
    /// Builds one linked source row per valid linked dataset in the snapshot, keyed by the dataset
    /// key and owned by the import database, with Script as its source. The database list is loaded
    /// once into the context and reused for every lookup.
    /// </summary>
    public override List<LinkedSourceRow> GetLinkedSources()
    {
        List<LinkedSourceRow> linkedSources = new List<LinkedSourceRow>();
        var context = new ExtendedDataLineageContext
        {
            DatabasesList = App.StaticData.UnitOfWork.Database.GetData()
        };
        foreach (var dataset in ProcessedOpenLineageData.LinkedSources)
        {
            // Null entries, entries without connection details, and entries marked invalid produce
            // no row.
            if (dataset.Value?.ConnectionDetails == null || dataset.Value.IsValid == false)
            {
                continue;
            }
            // Ids of documented databases whose connections match this dataset's connection
            // details.
            var ids = DataFlowHelpersShared.GetDocumentationsIds(context.DatabasesList, dataset.Value.ConnectionDetails);
            // Only the first matching id is used; for ids [12, 40] the row takes dialect, id and
            // default schema from database 12. With no ids, documentation is null and the row is
            // added with no dialect, database id or default schema.
            var documentation = ids.IsNullOrEmpty() ? null : context.DatabasesList?.FirstOrDefault(x => x.Id == ids.FirstOrDefault());
            linkedSources.Add(new LinkedSourceRow(
                dataset.Key,
                SynchronizeParameters.ImportDatabaseRow.IdValue,
                source: UserTypeEnum.UserType.Script,
                SqlLanguageEnum.StringToType(documentation?.SqlDialect),
                null,
                null,
                documentation?.Id,
                documentation?.DefaultSchema));
        }
        return linkedSources;
    }

    /// <summary>
    /// Mutates rows in objects: each source and destination that names a linked source is matched
    /// to the row with the same ExternalId and object type, and that row's LinkedSourceId is set
    /// when the resolver knows the name. Rows whose name does not resolve keep their existing
    /// LinkedSourceId. Each dataset scans objects linearly.
    /// </summary>
    public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
    {
        foreach (var source in ProcessedOpenLineageData.Sources)
        {
            if (string.IsNullOrEmpty(source.Value.LinkedSourceName))
            {
                continue;
            }

            // Matching on object type as well as ExternalId stops a source and a destination that
            // share a key from being bound to the other's row.
            var sourceForObject = objects.FirstOrDefault(x => x.ExternalId == source.Key && x.ObjectTypeValue == source.Value.ObjectType);
            if (sourceForObject == null)
            {
                continue;
            }
            var linkedSourceId = linkedSourceIdResolver.FindIdByName(source.Value.LinkedSourceName);
            if (!linkedSourceId.HasValue)
            {
                continue;
            }
            sourceForObject.LinkedSourceId = linkedSourceId;
        }

        foreach (var destination in ProcessedOpenLineageData.Destinations)
        {
            if (string.IsNullOrEmpty(destination.Value.LinkedSourceName))
            {
                continue;
            }

            var destinationForObject = objects.FirstOrDefault(x => x.ExternalId == destination.Key && x.ObjectTypeValue == destination.Value.ObjectType);
            if (destinationForObject == null)
            {
                continue;
            }
            var linkedSourceId = linkedSourceIdResolver.FindIdByName(destination.Value.LinkedSourceName);
            if (!linkedSourceId.HasValue)
            {
                continue;
            }
            destinationForObject.LinkedSourceId = linkedSourceId;
        }
    }

    /// <summary>
    /// Only rows in New state are read, so objects synchronized earlier get no new lineage here.
    /// The unit of work is disposed when this method returns; only the job pass uses it, and
    /// because Parallel.ForEach blocks until every worker finishes, no worker outlives it.
    /// </summary>
    public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        using var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
        List<DataProcessRow> synchronizeProcessRows = new List<DataProcessRow>();

        // These Where queries are lazy and re-run over TableRows each time they are enumerated,
        // including once per lookup inside AddJobProcess.
        var jobs = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue.GetValueOrDefault() == SharedObjectTypeEnum.ObjectType.Job && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);
        // Sources are the runs' input datasets and destinations their output datasets, as the
        // objects are written. The lineage methods below depend on this mapping.
        var sources = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue.GetValueOrDefault() == SharedObjectTypeEnum.ObjectType.InputDataset && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);
        var destinations = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x => x.ObjectTypeValue.GetValueOrDefault() == SharedObjectTypeEnum.ObjectType.OutputDataset && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New);

        // Rows are appended as job processes, then source processes, then destination processes;
        // within each group the order is whatever the ConcurrentBag enumerates, which is not
        // defined.
        var lineageForSourceDestination = GetSourcesToDestinationsLineage(jobs, sources, destinations, unitOfWork.Value, cancellationToken);
        synchronizeProcessRows.AddRange(lineageForSourceDestination);

        // The source and destination passes resolve tables through the linked source cache and
        // LinkedSourcesHelper rather than the unit of work.
        var lineageForSources = GetSourcesLineage(sources, dataLineageCache, cancellationToken);
        synchronizeProcessRows.AddRange(lineageForSources);

        var lineageForDestinations = GetDestinationsLineage(destinations, dataLineageCache, cancellationToken);
        synchronizeProcessRows.AddRange(lineageForDestinations);

        return synchronizeProcessRows;
    }

    /// <summary>
    /// Cancellation is checked once here and again in each AddJobProcess call. Jobs run in
    /// parallel, capped by ThreadingHelper, unless the configuration blocks parallel lineage
    /// import, in which case they run in sequence; both paths apply the same filter and call.
    /// </summary>
    private IEnumerable<DataProcessRow> GetSourcesToDestinationsLineage(IEnumerable<ObjectRow> jobs, IEnumerable<ObjectRow> sources, IEnumerable<ObjectRow> destinations, IUnitOfWork unitOfWork, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
            return Enumerable.Empty<DataProcessRow>();

        // A ConcurrentBag lets parallel workers add process rows without further locking.
        var dataProcessRows = new ConcurrentBag<DataProcessRow>();

        if (!ConfigHelper.BlockParallelDataLineageImport())
        {
            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
            Parallel.ForEach(jobs, parallelOptions, job =>
            {
                if (SynchronizeParameters.IsObjectFilteredOut(job.Schema, job.Name, FilterObjectTypeEnum.FilterObjectType.StoredProcedure))
                {
                    return;
                }
                AddJobProcess(job, dataProcessRows, sources, destinations, unitOfWork, cancellationToken);
            });
        }
        else
        {
            foreach (var job in jobs)
            {
                if (SynchronizeParameters.IsObjectFilteredOut(job.Schema, job.Name, FilterObjectTypeEnum.FilterObjectType.StoredProcedure))
                {
                    continue;
                }
                AddJobProcess(job, dataProcessRows, sources, destinations, unitOfWork, cancellationToken);
            }
        }

        // By this point every job has been handled, since Parallel.ForEach returns only after all
        // iterations finish.
        return dataProcessRows;
    }

    /// <summary>
    /// Same structure as the job pass, for destination rows that pass the view filter; each yields
    /// at most one dataset-to-table process.
    /// </summary>
    private IEnumerable<DataProcessRow> GetDestinationsLineage(IEnumerable<ObjectRow> destinations, DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
            return Enumerable.Empty<DataProcessRow>();

        var dataProcessRows = new ConcurrentBag<DataProcessRow>();
        if (!ConfigHelper.BlockParallelDataLineageImport())
        {
            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
            Parallel.ForEach(destinations, parallelOptions, destination =>
            {
                if (SynchronizeParameters.IsObjectFilteredOut(destination.Schema, destination.Name, FilterObjectTypeEnum.FilterObjectType.View))
                {
                    return;
                }
                AddDestinationProcess(destination, dataProcessRows, dataLineageCache, cancellationToken);
            });
        }
        else
        {
            foreach (var destination in destinations)
            {
                if (SynchronizeParameters.IsObjectFilteredOut(destination.Schema, destination.Name, FilterObjectTypeEnum.FilterObjectType.View))
                {
                    continue;
                }
                AddDestinationProcess(destination, dataProcessRows, dataLineageCache, cancellationToken);
            }
        }

        return dataProcessRows;
    }

    /// <summary>
    /// Same structure as the job pass, for source rows that pass the table filter; each yields at
    /// most one table-to-dataset process.
    /// </summary>
    private IEnumerable<DataProcessRow> GetSourcesLineage(IEnumerable<ObjectRow> sources, DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
            return Enumerable.Empty<DataProcessRow>();

        var dataProcessRows = new ConcurrentBag<DataProcessRow>();
        if (!ConfigHelper.BlockParallelDataLineageImport())
        {
            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };
            Parallel.ForEach(sources, parallelOptions, source =>
            {
                if (SynchronizeParameters.IsObjectFilteredOut(source.Schema, source.Name, FilterObjectTypeEnum.FilterObjectType.Table))
                {
                    return;
                }
                AddSourceProcess(source, dataProcessRows, dataLineageCache, cancellationToken);
            });
        }
        else
        {
            foreach (var source in sources)
            {
                if (SynchronizeParameters.IsObjectFilteredOut(source.Schema, source.Name, FilterObjectTypeEnum.FilterObjectType.Table))
                {
                    continue;
                }
                AddSourceProcess(source, dataProcessRows, dataLineageCache, cancellationToken);
            }
        }
        return dataProcessRows;
    }

    /// <summary>
    /// Links a destination dataset row to the physical table it writes to in the database behind
    /// its linked source. Returns without a row when the linked source has no source database, the
    /// snapshot has no destination with this ExternalId, its connection details are missing, or no
    /// table matches.
    /// </summary>
    private void AddDestinationProcess(ObjectRow destination, ConcurrentBag<DataProcessRow> dataProcessRows, DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            return;
        }

        var linkedSource = dataLineageCache.GetLinkedSource(destination.LinkedSourceId);
        var sourceDatabaseId = linkedSource?.SourceDatabaseId;
        if (sourceDatabaseId == null)
        {
            return;
        }

        // FirstOrDefault over key/value pairs yields a default pair with a null Value when no key
        // matches, which the null-conditional access below handles.
        var destinationDataset = this.ProcessedOpenLineageData.Destinations.FirstOrDefault(x => x.Key == destination.ExternalId);
        var connectionDetails = destinationDataset.Value?.ConnectionDetails;
        if (connectionDetails == null)
        {
            return;
        }

        // Candidate tables are those documented for the row's linked source.
        var tables = LinkedSourcesHelper.GetTablesForLinkedSourceId(destination.LinkedSourceId);
        TableObject destinationTable = null;

        if (connectionDetails is WarehouseConnectionDetails warehouse)
        {
            // An empty dataset schema falls back to the linked source's default schema:
            // TableSchema "" with DefaultSchema "sales" and TableName "orders" looks for
            // sales.orders.
            var predicate = DataFlowHelpersShared.ConnectionPredicate(string.IsNullOrEmpty(warehouse.TableSchema) ? linkedSource.DefaultSchema : warehouse.TableSchema, warehouse.TableName);
            destinationTable = tables.Where(predicate)?.FirstOrDefault();
        }
        else if (connectionDetails is AzureBlobStorageConnectionDetails azureStorage)
        {
            // File-based datasets match the first table whose Location begins with the dataset
            // location, ignoring case, so a dataset at "container/raw/orders" matches a table at
            // "Container/raw/orders/part1". Any other kind of connection details leaves the table
            // null and ends the method.
            destinationTable = tables.FirstOrDefault(o => !string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(azureStorage.Location, StringComparison.OrdinalIgnoreCase));
        }
        else if (connectionDetails is S3StorageConnectionDetails s3Storage)
        {
            destinationTable = tables.FirstOrDefault(o => !string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(s3Storage.Location, StringComparison.OrdinalIgnoreCase));
        }
        if (destinationTable == null)
        {
            return;
        }

        DataFlowRow inflow, outflow;
        // One process named "Default process" hangs off the dataset row, with the dataset as
        // inflow and the physical table as outflow.
        var synchronizeProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(destination, "Default process"))
        {
            LineageSource = LineageSourceEnum.LineageSource.OpenLineage
        };
        inflow = new DataFlowRow(synchronizeProcessRow, new SynchronizationDataFlowObject(destination, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.New)
        {
            LineageSource = synchronizeProcessRow.LineageSource
        };
        outflow = new DataFlowRow(synchronizeProcessRow, new SynchronizationDataFlowObject(destinationTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.New)
        {
            LineageSource = synchronizeProcessRow.LineageSource
        };
        synchronizeProcessRow.InflowRows.Add(inflow);
        synchronizeProcessRow.OutflowRows.Add(outflow);
        // Column flows pair dataset and table columns by identical name through GetColumnFlowRows.
        synchronizeProcessRow.Columns.AddRange(GetColumnFlowRows(inflow, outflow, synchronizeProcessRow));
        if (synchronizeProcessRow.InflowRows.Any() || synchronizeProcessRow.OutflowRows.Any())
        {
            dataProcessRows.Add(synchronizeProcessRow);
        }
    }

    /// <summary>
    /// Mirrors AddDestinationProcess for a source dataset row, with the same early returns, but the
    /// physical table is the inflow and the dataset the outflow.
    /// </summary>
    private void AddSourceProcess(ObjectRow source, ConcurrentBag<DataProcessRow> dataProcessRows, DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            return;
        }

        var linkedSource = dataLineageCache.GetLinkedSource(source.LinkedSourceId);
        var sourceDatabaseId = linkedSource?.SourceDatabaseId;
        if (sourceDatabaseId == null)
        {
            return;
        }

        // Looked up by ExternalId among the snapshot's sources, with the same default-pair
        // handling as for destinations.
        var sourceDataset = this.ProcessedOpenLineageData.Sources.FirstOrDefault(x => x.Key == source.ExternalId);
        var connectionDetails = sourceDataset.Value?.ConnectionDetails;
        if (connectionDetails == null)
        {
            return;
        }

        var tables = LinkedSourcesHelper.GetTablesForLinkedSourceId(source.LinkedSourceId);
        TableObject sourceTable = null;

        if (connectionDetails is WarehouseConnectionDetails warehouse)
        {
            var predicate = DataFlowHelpersShared.ConnectionPredicate(string.IsNullOrEmpty(warehouse.TableSchema) ? linkedSource.DefaultSchema : warehouse.TableSchema, warehouse.TableName);
            sourceTable = tables.Where(predicate)?.FirstOrDefault();
        }
        else if (connectionDetails is AzureBlobStorageConnectionDetails azureStorage)
        {
            sourceTable = tables.FirstOrDefault(o => !string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(azureStorage.Location, StringComparison.OrdinalIgnoreCase));
        }
        else if (connectionDetails is S3StorageConnectionDetails s3Storage)
        {
            sourceTable = tables.FirstOrDefault(o => !string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(s3Storage.Location, StringComparison.OrdinalIgnoreCase));
        }
        if (sourceTable == null)
        {
            return;
        }

        DataFlowRow inflow, outflow;
        var synchronizeProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(source, "Default process"))
        {
            LineageSource = LineageSourceEnum.LineageSource.OpenLineage
        };
        // Direction is reversed from AddDestinationProcess: data flows from the physical table
        // into the source dataset.
        inflow = new DataFlowRow(synchronizeProcessRow, new SynchronizationDataFlowObject(sourceTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.New)
        {
            LineageSource = synchronizeProcessRow.LineageSource
        };
        outflow = new DataFlowRow(synchronizeProcessRow, new SynchronizationDataFlowObject(source, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.New)
        {
            LineageSource = synchronizeProcessRow.LineageSource
        };
        synchronizeProcessRow.InflowRows.Add(inflow);
        synchronizeProcessRow.OutflowRows.Add(outflow);
        synchronizeProcessRow.Columns.AddRange(GetColumnFlowRows(inflow, outflow, synchronizeProcessRow));
        if (synchronizeProcessRow.InflowRows.Any() || synchronizeProcessRow.OutflowRows.Any())
        {
            dataProcessRows.Add(synchronizeProcessRow);
        }
    }

    /// <summary>
    /// Returns the columns of an object, reading them through the given unit of work only on the
    /// first request for that id. The database read happens inside the lock, so a second worker
    /// asking for the same id waits and then receives the cached list instead of reading again.
    /// </summary>
    private List<ColumnObject> GetTableColumnsForLineageCache(int objectId, IUnitOfWork unitOfWork)
    {
        lock (tableColumnsForLineageCache)
        {
            if (!tableColumnsForLineageCache.TryGetValue(objectId, out List<ColumnObject> columnObject))
            {
                columnObject = unitOfWork.Column.GetDataByTable(objectId, true);
                tableColumnsForLineageCache[objectId] = columnObject;
            }
            return columnObject;
        }
    }

    /// <summary>
    /// For each destination in the snapshot produced by this job, each run key in its upstream map
    /// and each upstream dataset name under that key, builds one "Completed Run" process from the
    /// source row to the destination row, with the run key as its ExternalId. A destination with
    /// upstream {R1: [A, B]} gives two processes, A to D and B to D, both with ExternalId R1. Pairs
    /// whose source or destination row is not among the New rows are skipped.
    /// </summary>
    private void AddJobProcess(ObjectRow job, ConcurrentBag<DataProcessRow> dataProcessRows, IEnumerable<ObjectRow> sources, IEnumerable<ObjectRow> destinations, IUnitOfWork unitOfWork, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            return;
        }

        foreach (var destination in this.ProcessedOpenLineageData.Destinations.Where(x => x.Value.ParentJobExternalId == job.ExternalId))
        {
            foreach (var upstreamDataset in destination.Value.UpstreamDatasets)
            {
                foreach (var upstreamName in upstreamDataset.Value)
                {
                    var objectRowForSource = sources.FirstOrDefault(x => x.ExternalId == upstreamName);
                    if (objectRowForSource == null)
                        continue;
                    var objectRowForDestination = destinations.FirstOrDefault(x => x.ExternalId == destination.Key);
                    if (objectRowForDestination == null)
                        continue;

                    var synchronizeProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(job, "Default process"))
                    {
                        LineageSource = LineageSourceEnum.LineageSource.OpenLineage,
                        Name = "Completed Run",
                        ExternalId = upstreamDataset.Key
                    };
                    var destinationFlowRow = new DataFlowRow(synchronizeProcessRow, new SynchronizationDataFlowObject(objectRowForDestination, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.New)
                    {
                        LineageSource = synchronizeProcessRow.LineageSource
                    };
                    synchronizeProcessRow.OutflowRows.Add(destinationFlowRow);
                    var sourceFlowRow = new DataFlowRow(synchronizeProcessRow, new SynchronizationDataFlowObject(objectRowForSource, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.New)
                    {
                        LineageSource = synchronizeProcessRow.LineageSource
                    };
                    synchronizeProcessRow.InflowRows.Add(sourceFlowRow);

                    // Columns come through the shared cache because the same tables recur across
                    // many pairs and parallel workers.
                    var sourceColumns = GetTableColumnsForLineageCache(sourceFlowRow.ObjectId, unitOfWork);
                    var destinationColumns = GetTableColumnsForLineageCache(destinationFlowRow.ObjectId, unitOfWork);
                    var columnsFlowRows = new List<DataLineageColumnsFlowRow>();
                    // Only destination fields with a same-named destination column take part. For
                    // field total with upstream fields (A, amount, R1) and (B, amount, R1),
                    // pairing A under R1 adds amount to total only if A's table has a column named
                    // amount.
                    foreach (var field in destination.Value.Fields)
                    {
                        // Names are compared with ordinal equality, so case must match exactly.
                        var destColumn = destinationColumns?.FirstOrDefault(x => x.Name == field.Name);
                        if (destColumn == null)
                        {
                            continue;
                        }
                        // Item1 of each upstream field is the name of the dataset it comes from,
                        // Item2 is the column name and Item3 the run. Only fields from the dataset
                        // and the run currently being paired are kept.
                        var upstreamFields = field.UpstreamFields.Where(x => x.Item1 == upstreamName && x.Item3 == upstreamDataset.Key);
                        foreach (var upstreamField in upstreamFields)
                        {
                            var sourceColumn = sourceColumns?.FirstOrDefault(x => x.Name == upstreamField.Item2);

                            if (sourceColumn != null)
                            {
                                columnsFlowRows.Add(CreateSingleFlowRow(sourceColumn, destColumn, sourceFlowRow, destinationFlowRow, synchronizeProcessRow));
                            }
                        }
                    }
                    synchronizeProcessRow.Columns.AddRange(columnsFlowRows);
                    // The process is added even when no column flows were found, so dataset-level
                    // lineage for the run is kept.
                    dataProcessRows.Add(synchronizeProcessRow);
                }
            }
        }
    }

    /// <summary>
    /// Builds a column flow between two resolved columns, both typed as user columns, in New state
    /// with Script as source, and copies the lineage source from the process so it matches that
    /// process's dataset flows.
    /// </summary>
    private DataLineageColumnsFlowRow CreateSingleFlowRow(ColumnObject inColumn, ColumnObject outColumn, DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, DataProcessRow dataProcess)
    {
        return new DataLineageColumnsFlowRow(null)
        {
            RowState = ManagingRowsEnum.ManagingRows.New,
            InflowColumnName = inColumn.Name,
            OutflowColumnName = outColumn.Name,
            InflowRow = dataFlowRowIn,
            OutflowRow = dataFlowRowOut,
            InflowColumnId = inColumn.ColumnId,
            OutflowColumnId = outColumn.ColumnId,
            InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.UserColumn),
            OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.UserColumn),
            ProcessRow = dataProcess,
            Source = UserTypeEnum.UserType.Script,
            LineageSource = dataProcess.LineageSource
        };
    }

    /// <summary>
    /// Pairs each inflow column with the first outflow column of identical name: inflow {id, name,
    /// amount} and outflow {id, amount, created} give id to id and amount to amount. Columns are
    /// read through App.StaticData.UnitOfWork on every call, not through the lineage column cache.
    /// </summary>
    private List<DataLineageColumnsFlowRow> GetColumnFlowRows(DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut, DataProcessRow dataProcess)
    {
        List<DataLineageColumnsFlowRow> columnsFlowRows = new List<DataLineageColumnsFlowRow>();
        var inflowColumns = App.StaticData.UnitOfWork.Column.GetDataByTable(dataFlowRowIn.ObjectId, true);
        var outflowColumns = App.StaticData.UnitOfWork.Column.GetDataByTable(dataFlowRowOut.ObjectId, true);

        // A null inflow column list yields no rows, as does a null outflow list, since no outflow
        // match can then be found.
        foreach (var inColumn in inflowColumns ?? Enumerable.Empty<ColumnObject>())
        {
            var outColumn = outflowColumns != null ? outflowColumns.FirstOrDefault(x => x.Name == inColumn.Name) : null;
            if (inColumn != null && outColumn != null)
            {
                DataLineageColumnsFlowRow columnsFlowRow = new DataLineageColumnsFlowRow(null)
                {
                    RowState = ManagingRowsEnum.ManagingRows.New,
                    InflowColumnName = inColumn.Name,
                    OutflowColumnName = outColumn.Name,
                    InflowRow = dataFlowRowIn,
                    OutflowRow = dataFlowRowOut,
                    InflowColumnId = inColumn.ColumnId,
                    OutflowColumnId = outColumn.ColumnId,
                    InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.UserColumn),
                    OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.UserColumn),
                    ProcessRow = dataProcess,
                    Source = UserTypeEnum.UserType.Script,
                    LineageSource = dataProcess.LineageSource
                };
                columnsFlowRows.Add(columnsFlowRow);
            }
        }

        return columnsFlowRows;
    }
}
