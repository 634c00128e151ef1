/*
 * Links Power BI datasets and their tables to known linked sources by matching each dataset's
 * datasources. The entry method walks the synchronized datasets, finds each one's ObjectRow by
 * external id and fetches its datasources. With one datasource, that source's id is copied onto
 * the dataset and related dataset objects. With several, each metadata table is tried against each
 * datasource, either by parsing its partition query or by its origin table and file names. Source
 * tables and database records are looked up by database id and memoized in caches supplied by the
 * caller.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using static Brivitro.App.StaticData;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using Brivitro.Helpers.Extensions;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;
using Parsers.Domain.Statements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.LInkedSources;

internal class LinkedSourcesForObjectsDatasetsProcessor
{
    private readonly SynchronizePowerBi synchronizePowerBi;
    /// <summary>
    /// Holds only objects with a non-empty ExternalId, keyed case-insensitively so the lookups for
    /// datasets and tables ignore case.
    /// </summary>
    private readonly Dictionary<string, ObjectRow> objectsByExternalId;
    private readonly LinkedSourceIdResolver linkedSourceIdResolver;
    private readonly PowerBIClient client;
    private readonly IEnumerable<ObjectRow> objects;
    private readonly Dictionary<int, List<TableObject>> datasourceTablesCache;
    private readonly Dictionary<int, DocumentationObject> datasourceDatabaseCache;

    public LinkedSourcesForObjectsDatasetsProcessor(SynchronizePowerBi synchronizePowerBi, LinkedSourceIdResolver linkedSourceIdResolver, IEnumerable<ObjectRow> objects, PowerBIClient client, Dictionary<int, List<TableObject>> datasourceTablesCache, Dictionary<int, DocumentationObject> datasourceDatabaseCache)
    {
        this.synchronizePowerBi = synchronizePowerBi;
        this.linkedSourceIdResolver = linkedSourceIdResolver;
        this.objects = objects;
        // ToDictionary throws if two objects have external ids that differ only in case.
        this.objectsByExternalId = this.objects.Where(o => !String.IsNullOrEmpty(o.ExternalId)).ToDictionary(o => o.ExternalId!, StringComparer.InvariantCultureIgnoreCase);
        this.client = client;
        this.datasourceTablesCache = datasourceTablesCache;
        this.datasourceDatabaseCache = datasourceDatabaseCache;
    }

    /// <summary>
    /// Datasets with no matching ObjectRow, or with a null datasource list, are skipped; an empty
    /// list falls through both branches and changes nothing.
    /// </summary>
    public void GetLinkedSourcesForDatasets()
    {
        foreach (Dataset dataset in synchronizePowerBi.Datasets)
        {
            if (objectsByExternalId.TryGetValue(dataset.Id, out ObjectRow datasetObject))
            {
                Datasources? datasources = synchronizePowerBi.GetDatasetDatasources(synchronizePowerBi.WorkspaceId!, dataset.Id, client);
                if (datasources?.Value == null) continue;

                if (datasources.Value.Count == 1)
                {
                    ProcessSingleDatasource(datasources.Value[0], datasetObject);
                }
                else if (datasources.Value.Count > 1)
                {
                    ProcessMultipleDatasources(datasources, datasetObject);
                }
            }
        }
    }

    /// <summary>
    /// If the source name is empty, nothing is changed. Otherwise the resolver's result is assigned
    /// even when it is null, which can clear an existing id.
    /// </summary>
    private void ProcessSingleDatasource(Datasource datasource, ObjectRow datasetObject)
    {
        string? sourceName = PowerBiHelper.GetLinkedSourceName(datasource);
        if (string.IsNullOrEmpty(sourceName)) return;

        datasetObject.LinkedSourceId = linkedSourceIdResolver.FindIdByName(sourceName);

        // Propagation uses a case-sensitive substring test on ExternalId and only touches
        // BIDataset objects, so the dataset row itself is updated again here when it has that
        // subtype.
        foreach (var o in objects.Where(o => o.ExternalId != null && o.ExternalId.Contains(datasetObject.ExternalId) &&
                                             o.Subtype == Brivitro.Shared.Enums.SharedObjectSubtypeEnum.ObjectSubtype.BIDataset))
        {
            o.LinkedSourceId = datasetObject.LinkedSourceId;
        }
    }

    /// <summary>
    /// Needs dataset metadata with tables. Each filtered table is assigned at most one linked
    /// source, taken from the first datasource that yields a match.
    /// </summary>
    private void ProcessMultipleDatasources(Datasources datasources, ObjectRow datasetObject)
    {
        var datasetMetadata = synchronizePowerBi.powerBiDatasetMetadataService.GetDatasetMetadata(datasetObject.ExternalId!, datasetObject.Name);

        if (datasetMetadata == null || datasetMetadata.Tables.IsNullOrEmpty())
            return;

        var filteredDatasetTables = PowerBiLineagesHelper.GetFilteredListDatasetTables(
            datasetMetadata.Tables, datasetObject, objectsByExternalId);

        // One unit of work serves every cache miss in this method and is disposed when the method
        // returns.
        using var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value;

        foreach (var filteredDatasetTable in filteredDatasetTables)
        {
            var datasetTable = filteredDatasetTable.Value;
            // The map key is the table's id in the metadata, used below to find its partition and
            // in the origin-name lookup.
            double datasetOriginId = filteredDatasetTable.Key;

            string datasetTableName = PowerBiLineagesHelper.GetNormalizedDatasetTableName(datasetTable, datasetObject);
            if (string.IsNullOrWhiteSpace(datasetTableName)) continue;

            foreach (var datasource in datasources.Value)
            {
                // Once a match has set LinkedSourceId, the remaining datasources are not tried; a
                // table that already had an id is never examined.
                if (datasetTable.LinkedSourceId != null) break;

                string? sourceName = PowerBiHelper.GetLinkedSourceName(datasource);
                if (string.IsNullOrEmpty(sourceName)) continue;


                int? linkedSourceId = linkedSourceIdResolver.FindIdByName(sourceName);
                if (linkedSourceId == null) continue;

                var linkedSource = synchronizePowerBi.linkedSources.FirstOrDefault(l => l.Id == linkedSourceId);
                if (linkedSource == null) continue;

                List<TableObject> datasourceTables = GetDatasourceTablesFromCache(unitOfWork, linkedSource.SourceDatabaseId);
                DocumentationObject datasourceDatabase = GetDatasourceDatabaseFromCache(unitOfWork, linkedSource.SourceDatabaseId);

                // Datasources whose database has no tables, cannot be found, or is an SSAS tabular
                // special path cannot be matched against and are passed over.
                if (datasourceTables.IsNullOrEmpty() || datasourceDatabase == null || PowerBiLineagesHelper.IsSsasTabularSpecialPath(datasourceDatabase))
                {
                    continue;
                }

                // The first partition whose TableID equals the table's id is used; when none
                // exists, the null partition sends ProcessTablePartition down the name-based
                // route.
                var partition = datasetMetadata.Partitions?.FirstOrDefault(t => t.TableID == datasetOriginId);
                ProcessTablePartition(partition, datasetTable, datasetOriginId, datasetTableName, datasetMetadata.TableStorages, datasourceTables, datasourceDatabase, sourceName, linkedSource);
            }
        }
    }

    /// <summary>
    /// Matches one dataset table against one source database, either through a parsed native query
    /// or through the table's origin name and an optional file name.
    /// </summary>
    private void ProcessTablePartition(
        Partitions? partition,
        ObjectRow datasetTable,
        double? datasetOriginId,
        string datasetTableName,
        List<TableStorages> listTableStorages,
        List<TableObject> datasourceTables,
        DocumentationObject datasourceDatabase,
        string? sourceName,
        LinkedSourceRow linkedSource)
    {
        var linkedSourceMatcher = new PowerBiLinkedSourceMatcher(datasourceTables, datasourceDatabase, linkedSourceIdResolver);

        // A definition containing "[Query=" is treated as a native query. Its Query statements are
        // matched by table full name and its Call statements as procedures. The method then
        // returns, so the name-based fallback is not used even when nothing matched.
        if (partition?.QueryDefinition != null && partition.QueryDefinition.Contains("[Query="))
        {
            // A separate unit of work is opened for parsing and procedure matching and is disposed
            // at the end of this block.
            using var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value;
            var parsedTableResult = PowerBiLineagesHelper.ParseSqlQuery(partition.QueryDefinition, datasetTable, unitOfWork, linkedSource);

            if (parsedTableResult.IsNullOrEmpty()) return;

            foreach (IStatement statement in parsedTableResult)
            {
                switch (statement)
                {
                    case Query queryStatement:
                        {
                            foreach (var table in queryStatement.Tables)
                            {
                                linkedSourceMatcher.TryMatchTableAndAssignLinkedSource(datasetTable, table.FullName, sourceName);
                            }
                            break;
                        }
                    case Call callStatement:
                        {
                            linkedSourceMatcher.TryMatchProcedureAndAssignLinkedSource(datasetTable, callStatement.ObjectIdentifier, sourceName, unitOfWork);
                            break;
                        }
                }
            }
            return;
        }

        // Fallback route: the origin table name is derived from the table storages for this id,
        // with the dataset table name passed along as well.
        string originTableName = PowerBiLineagesHelper.GetOriginTableName(listTableStorages, datasetOriginId, datasetTableName);
        string fileName = PowerBiLineagesHelper.GetFileNameFromPartition(partition, datasourceTables);

        linkedSourceMatcher.TryMatchTableAndAssignLinkedSource(datasetTable, originTableName, sourceName, fileName);
    }

    /// <summary>
    /// A null database id yields a new, uncached empty list. Any repository result is cached as is,
    /// empty lists included, so two datasources on database 7 cost one query.
    /// </summary>
    private List<TableObject> GetDatasourceTablesFromCache(IConcurrentUnitOfWork unitOfWork, int? databaseId)
    {
        if (databaseId == null) return new List<TableObject>();

        int key = databaseId.Value;
        if (!datasourceTablesCache.TryGetValue(key, out var tables))
        {
            tables = unitOfWork.Table.GetObjectsByDatabaseForLinkedSources(key);
            datasourceTablesCache[key] = tables;
        }
        return tables;
    }

    /// <summary>
    /// A null result from the repository is also stored, and TryGetValue then finds it, so a
    /// missing database is not queried again.
    /// </summary>
    private DocumentationObject? GetDatasourceDatabaseFromCache(IConcurrentUnitOfWork unitOfWork, int? databaseId)
    {
        if (databaseId == null) return null;

        int key = databaseId.Value;
        if (!datasourceDatabaseCache.TryGetValue(key, out var db))
        {
            db = unitOfWork.Database.GetDataById(key);
            datasourceDatabaseCache[key] = db;
        }
        return db;
    }
}
