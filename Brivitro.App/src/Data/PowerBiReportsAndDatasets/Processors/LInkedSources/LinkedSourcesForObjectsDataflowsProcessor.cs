/*
 * For every Power BI dataflow in the synchronization that has a matching object row, this fetches
 * the dataflow's datasources and writes a linked source id onto the dataflow row and its table
 * rows. With one datasource, the id resolved from that datasource's name is stamped on the
 * dataflow and all of its tables. With several, each table name is traced through the dataflow's
 * mashup document, and every datasource whose linked source points at a documented database gets a
 * matcher to try on that table. The two caches come from the caller and are filled lazily by
 * source database id, so later dataflows reuse earlier database reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.LInkedSources;
internal class LinkedSourcesForObjectsDataflowsProcessor
{
    private readonly SynchronizePowerBi synchronizePowerBi;
    private readonly LinkedSourceIdResolver linkedSourceIdResolver;
    private readonly IEnumerable<ObjectRow> objects;
    /// <summary>
    /// Keyed case-insensitively by ExternalId, so "ABC" and "abc" share one entry and the first row
    /// in enumeration order wins; rows with a null or empty ExternalId are left out.
    /// </summary>
    private readonly Dictionary<string, ObjectRow> objectsByExternalId;
    private readonly PowerBIClient client;
    /// <summary>
    /// Caller-owned and mutated here, keyed by source database id, so entries outlive this
    /// processor and are shared with whoever else holds the dictionary.
    /// </summary>
    private readonly Dictionary<int, List<TableObject>> datasourceTablesCache;
    /// <summary>
    /// Stores whatever GetDataById returns, null included, so a database that was not found is not
    /// queried again for the same id.
    /// </summary>
    private readonly Dictionary<int, DocumentationObject> datasourceDatabaseCache;

    public LinkedSourcesForObjectsDataflowsProcessor(
        SynchronizePowerBi synchronizePowerBi,
        LinkedSourceIdResolver linkedSourceIdResolver,
        IEnumerable<ObjectRow> objects,
        PowerBIClient client,
        Dictionary<int, List<TableObject>> datasourceTablesCache,
        Dictionary<int, DocumentationObject> datasourceDatabaseCache)
    {
        this.synchronizePowerBi = synchronizePowerBi;
        this.linkedSourceIdResolver = linkedSourceIdResolver;
        this.objects = objects;
        this.objectsByExternalId = this.objects
            .Where(o => !string.IsNullOrEmpty(o.ExternalId))
            .GroupBy(o => o.ExternalId, StringComparer.InvariantCultureIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First());
        this.client = client;
        this.datasourceTablesCache = datasourceTablesCache;
        this.datasourceDatabaseCache = datasourceDatabaseCache;
    }

    public void GetLinkedSourcesForDatafows()
    {
        // A dataflow is skipped when its Guid, as a string, has no object row, or when it has no
        // datasources; such rows keep their current LinkedSourceId.
        foreach (var dataflow in synchronizePowerBi.Dataflows)
        {
            // Find corresponding ObjectRow for the dataflow
            if (!objectsByExternalId.TryGetValue(dataflow.ObjectId.ToString(), out ObjectRow dataflowObject))
                continue;

            var datasources = synchronizePowerBi.GetDataflowDatasources(synchronizePowerBi.WorkspaceId, dataflow.ObjectId, client);

            // A null response and an empty list both skip, so a count of zero never reaches the
            // branches below.
            if (datasources?.Value is null || !datasources.Value.Any())
                continue;

            // Find all tables that belong to this dataflow (subtype 105)
            var dataflowTables = objects.Where(o => !string.IsNullOrEmpty(o.ExternalId) &&
                o.ExternalId.Contains(dataflowObject.ExternalId, StringComparison.OrdinalIgnoreCase) &&
                o.Subtype == Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype.PowerBIDataset);

            // dataflowTables is a deferred query over objects and runs again each time a
            // processing method enumerates it; a table belongs to the dataflow when its ExternalId
            // contains the dataflow's ExternalId.
            if (datasources.Value.Count == 1)
            {
                // Single datasource case - apply directly
                ProcessSingleDatasourceDataflow(datasources.Value[0], dataflowObject, dataflowTables);
            }
            else if (datasources.Value.Count > 1)
            {
                // Multiple datasources case - need to check M queries for individual tables
                ProcessMultipleDatasourcesDataflow(datasources, dataflowObject, dataflowTables);
            }
        }
    }

    private void ProcessSingleDatasourceDataflow(Datasource datasource, ObjectRow dataflowObject, IEnumerable<ObjectRow> dataflowTables)
    {
        // Find linked source by name
        var linkedSourceName = PowerBiHelper.GetLinkedSourceName(datasource);
        // When the name has no linked source, nothing is assigned, neither to the dataflow nor to
        // its tables.
        var linkedSourceId = linkedSourceIdResolver.FindIdByName(linkedSourceName);

        if (linkedSourceId == null)
            return;

        // Apply to dataflow object
        dataflowObject.LinkedSourceId = linkedSourceId;

        // Apply to all dataflow tables
        foreach (var table in dataflowTables)
        {
            // Overwrites any LinkedSourceId the table already had.
            table.LinkedSourceId = linkedSourceId;
        }
    }

    /// <summary>
    /// Each table is matched one by one against the datasources, using the origin table name read
    /// from the dataflow's mashup document, because with several datasources the dataflow itself is
    /// not given a single linked source.
    /// </summary>
    private void ProcessMultipleDatasourcesDataflow(Datasources datasources, ObjectRow dataflowObject, IEnumerable<ObjectRow> dataflowTables)
    {
        // Get the latest dataflow cache to access M queries for table-specific parsing
        var dataflow = synchronizePowerBi.GetDataflowCache(
            dataflowObject.ExternalId,
            synchronizePowerBi.SynchronizeParameters,
            synchronizePowerBi.WorkspaceId,
            new System.Net.Http.HttpClient());

        // If there is no cache, mashup, or document, every row stays unchanged.
        if (dataflow?.Pbimashup?.Document is null)
            return;

        // Disposed when the method returns; it is used only for cache misses in the two cache
        // helpers.
        using var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value;
        var document = dataflow.Pbimashup.Document;

        // For each table in the dataflow, try to match it with specific datasource
        var tableQueue = dataflowTables.Select(dataflowTable =>
        {
            // Remove dataflow prefix from table name to get original dataset table name
            var datasetTableName = dataflowTable.Name?.StartsWith(dataflowObject.Name + ".", StringComparison.OrdinalIgnoreCase) == true
                ? dataflowTable.Name.Substring(dataflowObject.Name.Length + 1)
                : dataflowTable.Name ?? string.Empty;

            // With dataflow name Sales, the table Sales.Orders is looked up as Orders; a name
            // without that prefix is used as is, and a null name becomes an empty string.
            var normalizedQueryName = PowerBiLineagesHelper.Normalize(document.GetOriginTableNameForDataflow(datasetTableName));

            return new
            {
                dataflowTable,
                normalizedDatasetTableName = normalizedQueryName
            };
        });

        // There is no break after a match, so each table is offered to every datasource that has a
        // usable linked source.
        foreach (var item in tableQueue)
        {
            // Try to find matching datasource for this specific table
            foreach (var datasource in datasources.Value)
            {
                var linkedSourceName = PowerBiHelper.GetLinkedSourceName(datasource);
                if (string.IsNullOrEmpty(linkedSourceName))
                    continue;

                var linkedSourceId = linkedSourceIdResolver.FindIdByName(linkedSourceName);
                var linkedSourceRow = synchronizePowerBi.linkedSources.FirstOrDefault(l => l.Id == linkedSourceId);

                // A datasource whose name resolves to no known linked source row is skipped.
                if (linkedSourceRow is null)
                    continue;

                // Get tables and database from cache
                var tables = GetDatasourceTablesFromCache(unitOfWork, linkedSourceRow.SourceDatabaseId);
                var databaseDocumentation = GetDatasourceDatabaseFromCache(unitOfWork, linkedSourceRow.SourceDatabaseId);

                // Skips linked sources that have no source database id, no cached tables, or no
                // database documentation.
                if (tables.IsNullOrEmpty() || databaseDocumentation is null)
                    continue;

                // Create matcher with target objects set to null for dataflow (no specific target)
                var matcher = new PowerBiLinkedSourceMatcher(tables, databaseDocumentation, linkedSourceIdResolver);

                // Try to match and assign datasource and table
                matcher.TryMatchTableAndAssignLinkedSource(
                    item.dataflowTable,
                    item.normalizedDatasetTableName, // Pass normalized table name like dataset processor
                    linkedSourceName);
            }
        }
    }

    /// <summary>
    /// A null id returns a fresh empty list that is never cached; otherwise the first read per id
    /// is stored.
    /// </summary>
    private List<TableObject> GetDatasourceTablesFromCache(IConcurrentUnitOfWork unitOfWork, int? databaseId)
    {
        if (databaseId is null)
            return new List<TableObject>();

        var id = databaseId.Value;
        if (!datasourceTablesCache.TryGetValue(id, out List<TableObject> tables))
        {
            // Stored even when the list is empty, so later calls for this id return the same empty
            // list without querying again.
            tables = unitOfWork.Table.GetObjectsByDatabaseForLinkedSources(id);
            datasourceTablesCache[id] = tables;
        }
        return tables;
    }

    /// <summary>
    /// Same lazy pattern as the tables cache: a null id gives null and skips the cache, and any
    /// other id is read from the database once.
    /// </summary>
    private DocumentationObject GetDatasourceDatabaseFromCache(IConcurrentUnitOfWork unitOfWork, int? databaseId)
    {
        if (databaseId is null)
            return null;

        var id = databaseId.Value;
        if (!datasourceDatabaseCache.TryGetValue(id, out DocumentationObject database))
        {
            database = unitOfWork.Database.GetDataById(id);
            datasourceDatabaseCache[id] = database;
        }
        return database;
    }
}
