/*
 * Builds data-lineage process rows for Power BI datasets and dataflows. It links dataset tables to
 * the source tables they read from, links measures to the columns their formulas reference, and
 * links dataflow entities to linked-source tables. GetDataSourcesToDatasetsLineages is the entry
 * point: it walks every dataset and then every dataflow, and all results collect in one
 * ConcurrentBag. Each dataset table that has a linked source is sent to SSAS column matching, SQL
 * parsing or normalized-name matching; a dataset whose metadata has no tables goes to the
 * live-connection path first. Column rename maps taken from query text are stored in instance
 * dictionaries keyed by table external id, and are read back later when dataset columns are paired
 * with source columns.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Models;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Log.Error;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.MicrosoftModel.PowerBiModel;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using static Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi;
using Brivitro.PowerBiConnector;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;
using Microsoft.Rest;
using Parsers.Domain;
using Parsers.Domain.Statements;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage
{
    /// <summary>
    /// Holds its inputs for one synchronization run. Its methods can run on many threads at once
    /// through Parallel.ForEach, so anything they share is either a concurrent collection or is
    /// only read. Most private helpers open their own unit of work from the concurrent factory
    /// instead of passing one down the call chain.
    /// </summary>
    internal class PowerBiDatasetsLineage
    {
        /// <summary>
        /// Supplies the dataset metadata service, the dataflow cache, the workspace id and the
        /// linked-source list used to resolve source databases.
        /// </summary>
        private readonly SynchronizePowerBi synchronizePowerBi;
        /// <summary>
        /// Datasets to process; when this is null the entry method returns no rows at all.
        /// </summary>
        private readonly IEnumerable<ObjectRow> datasetsObjectRows;
        /// <summary>
        /// Dataset table rows; only the live-connection path matches against this list.
        /// </summary>
        private readonly IEnumerable<ObjectRow> datasetTablesObjectRows;
        private readonly IEnumerable<ObjectRow> dataflowsObjectRows;
        /// <summary>
        /// Combined dataset and dataflow rows; dataflow entities are matched against this list by
        /// their derived external id.
        /// </summary>
        private readonly IEnumerable<ObjectRow> datasetsAndDataflowsObjectRows;
        private readonly ISynchronizeParameters synchronizeParameters;
        private readonly PowerBIClient client;
        /// <summary>
        /// One HttpClient for this instance, passed to every dataflow cache request, including the
        /// ones made from parallel iterations.
        /// </summary>
        private readonly HttpClient clientHttp = new HttpClient();
        private readonly Dictionary<string, ObjectRow> datasetRowsByExternalId;
        /// <summary>
        /// Maps a dataset table external id to its column rename map for FromSource lineage.
        /// ProcessColumnDataForLineage looks up a dataset column name as a key and uses the value
        /// as the name to find on the source side. ProcessQueryStatement and
        /// GetLineageForMatchedTable write to it.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, string>>
            renamedColumnsDictionary = new ConcurrentDictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Same shape as the dataset rename map, but for Dataflow lineage. MatchTables fills it
        /// from the dataflow mashup document.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, string>>
            renamedDataflowColumnsDictionary = new ConcurrentDictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Caches the procedure list per source database id, so that repeated CALL statements
        /// against one database query it only once.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<BaseDataObject>>
            proceduresDictionary = new ConcurrentDictionary<int, List<BaseDataObject>>();

        /// <summary>
        /// Token captured at construction. It is passed to the SQL data flow generator, while the
        /// entry method checks its own parameter token.
        /// </summary>
        private readonly CancellationToken cancellationToken;

        /// <summary>
        /// Stores the given collections by reference and builds a Power BI REST client from the
        /// synchronize parameters. The client is used only by the live-connection lookup of data
        /// sources.
        /// </summary>
        public PowerBiDatasetsLineage(SynchronizePowerBi synchronizePowerBi, IEnumerable<ObjectRow> datasetsObjectRows, IEnumerable<ObjectRow> datasetTablesObjectRows,
            IEnumerable<ObjectRow> dataflowsObjectRows, IEnumerable<ObjectRow> datasetsAndDataflowsObjectRows, ISynchronizeParameters synchronizeParameters,
            Dictionary<string, ObjectRow> datasetRowsByExternalId, CancellationToken cancellationToken)
        {
            this.synchronizePowerBi = synchronizePowerBi;
            this.datasetsObjectRows = datasetsObjectRows;
            this.datasetTablesObjectRows = datasetTablesObjectRows;
            this.dataflowsObjectRows = dataflowsObjectRows;
            this.datasetsAndDataflowsObjectRows = datasetsAndDataflowsObjectRows;
            this.synchronizeParameters = synchronizeParameters;
            this.client = PowerBiHelper.GetPowerBIClient(this.synchronizeParameters);
            this.datasetRowsByExternalId = datasetRowsByExternalId;
            this.cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Runs table lineage and measure lineage for each dataset, and then dataflow lineage for
        /// each dataflow. It returns the shared bag, whose order is not fixed when the work runs in
        /// parallel.
        /// </summary>
        internal IEnumerable<DataProcessRow> GetDataSourcesToDatasetsLineages(CancellationToken cancellationToken)
        {
            ConcurrentBag<DataProcessRow> dataProcessRows = new ConcurrentBag<DataProcessRow>();

            // With no datasets or a token already cancelled, an empty bag is returned, and
            // dataflows are skipped as well. The token is checked only here.
            if (datasetsObjectRows == null || cancellationToken.IsCancellationRequested)
            {
                return dataProcessRows;
            }

            // A configuration switch forces the sequential branch. Both branches call the same
            // methods in the same per-item order.
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                // The degree of parallelism comes from the shared threading helper and limits both
                // loops.
                var options = new ParallelOptions { MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism() };

                // Parallel.ForEach blocks until every dataset is done, so dataflow processing
                // never overlaps with dataset processing.
                Parallel.ForEach(datasetsObjectRows, options, dataset =>
                {
                    // Table or source lineage is added before measure lineage for the same
                    // dataset. Each call appends its own rows to the bag.
                    AddDatasetProcess(dataset, dataProcessRows);
                    AddDatasetsMeasuresProcess(dataset, dataProcessRows);
                });

                Parallel.ForEach(dataflowsObjectRows, options, dataflow =>
                {
                    AddDataflowProcess(dataflow, dataProcessRows);
                });
            }
            else
            {
                // Sequential fallback, with the same order: table lineage, then measure lineage
                // for each dataset, then all dataflows.
                foreach (var dataset in datasetsObjectRows)
                {
                    AddDatasetProcess(dataset, dataProcessRows);
                    AddDatasetsMeasuresProcess(dataset, dataProcessRows);
                }

                foreach (var dataflow in dataflowsObjectRows)
                {
                    AddDataflowProcess(dataflow, dataProcessRows);
                }
            }

            return dataProcessRows;
        }

        /// <summary>
        /// Adds measure-to-column lineage for one dataset. It works only for datasets whose
        /// external id is a GUID, and only when the metadata service returns tables.
        /// </summary>
        private void AddDatasetsMeasuresProcess(ObjectRow dataset, ConcurrentBag<DataProcessRow> dataProcessRows)
        {
            if (!GuidValidator.IsGuid(dataset.ExternalId))
            {
                return;
            }

            // The metadata service is called separately here and in AddDatasetProcess for the same
            // dataset, so each path reads the metadata on its own.
            var datasetMetadata = synchronizePowerBi.powerBiDatasetMetadataService.GetDatasetMetadata(dataset.ExternalId, dataset.Name);

            if (datasetMetadata == null || datasetMetadata.Tables.IsNullOrEmpty())
            {
                return;
            }

            // Maps each metadata table to its stored row, keyed by a double id, using the
            // external-id lookup passed in at construction.
            var filteredListDatasetTables = PowerBiLineagesHelper.GetFilteredListDatasetTables(datasetMetadata.Tables, dataset, datasetRowsByExternalId);

            if (filteredListDatasetTables.IsNullOrEmpty())
            {
                return;
            }

            // The progress manager may be null; GetMeasuresLineageForFilteredList checks it before
            // updating.
            GetMeasuresLineageForFilteredList(dataProcessRows, dataset, filteredListDatasetTables, synchronizeParameters?.ImportProgressManager);
        }

        /// <summary>
        /// For each dataset table, reads its MEASURE columns and pulls table and column references
        /// out of each formula. It resolves each reference to a table in the same filtered set and
        /// to a column of that table, and records a column flow from that column into the measure.
        /// A table produces a process only when at least one reference resolves.
        /// </summary>
        private static void GetMeasuresLineageForFilteredList(ConcurrentBag<DataProcessRow> dataProcessRows, ObjectRow datasetMainObject,
            Dictionary<double, ObjectRow> filteredListDatasetTables, Brivitro.Import.Interfaces.Tracking.IImportProgressManager progressManager)

        {
            if (dataProcessRows == null || datasetMainObject is null || filteredListDatasetTables is null)
            {
                return;
            }

            // One unit of work serves every table and reference in this loop, including the
            // repeated column lookups for referenced tables.
            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                foreach (KeyValuePair<double, ObjectRow> filteredListDatasetTable in filteredListDatasetTables)
                {
                    var dataset = filteredListDatasetTable.Value;

                    if (dataset is null)
                    {
                        continue;
                    }

                    // The process is attached to the dataset table that owns the measures, not to
                    // the dataset itself. It is tagged PowerBiMeasures so that its flows can be
                    // told apart from source lineage.
                    var dataflowProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(dataset, "Default process"))
                    {
                        LineageSource = LineageSourceEnum.LineageSource.PowerBiMeasures
                    };

                    var dataLineageColumnsFlowRows = new List<DataLineageColumnsFlowRow>();
                    // Columns of the table holding the measures; the measures are filtered out of
                    // this list below.
                    var tableColumns = unitOfWork.Column.GetDataByTable(dataset.ObjectId);

                    if (tableColumns != null)
                    {
                        // Only rows whose ItemType is exactly "MEASURE" take part; ordinary
                        // columns are skipped.
                        foreach (var datasetTableColumn in tableColumns.Where(c => c.ItemType == "MEASURE"))
                        {
                            if (string.IsNullOrWhiteSpace(datasetTableColumn?.ComputedFormula))
                            {
                                continue;
                            }

                            // The table name is passed so that the helper can resolve references
                            // that do not name a table.
                            var referencesTableColumns = PowerBiRegexHelper.ExtractMeasure(datasetTableColumn.ComputedFormula, dataset.Name);

                            foreach (var extractMeasure in referencesTableColumns)
                            {
                                // A table name that already starts with the dataset name and a dot
                                // is used as is. Otherwise it is prefixed, for example "Sales" in dataset
                                // "Model" becomes "Model.Sales", to match DisplayName.
                                var extractMeasureTableName = extractMeasure.TableName.StartsWith(datasetMainObject.Name + ".") ? extractMeasure.TableName : $"{datasetMainObject.Name}.{extractMeasure.TableName}";
                                // The DisplayName comparison is ordinal and case-sensitive, and
                                // the first table that matches is used. References to tables
                                // outside the filtered set are dropped.
                                var referenceTable = filteredListDatasetTables.Values.FirstOrDefault(c => string.Equals(c.DisplayName, extractMeasureTableName));

                                if (referenceTable is null)
                                {
                                    continue;
                                }

                                // The column name must also match exactly. The referenced table's
                                // columns are loaded again for each reference.
                                var matchingReferenceTableColumn = unitOfWork.Column.GetDataByTable(referenceTable.ObjectId)?.FirstOrDefault(c => string.Equals(c.Name, extractMeasure.ColumnName));

                                if (matchingReferenceTableColumn is null)
                                {
                                    continue;
                                }

                                // A new inflow and outflow pair is added for every resolved
                                // reference. A table with three resolved references gets three
                                // outflow rows to itself and three inflows.
                                var outDataFlow = new DataFlowRow(dataflowProcessRow, new SynchronizationDataFlowObject(dataset, FlowDirectionEnum.Direction.Outflow.TypeToString())
                                {
                                    LineageSource = dataflowProcessRow.LineageSource
                                });

                                var inDataFlow = new DataFlowRow(dataflowProcessRow, new SynchronizationDataFlowObject(referenceTable, FlowDirectionEnum.Direction.Inflow.TypeToString())
                                {
                                    LineageSource = dataflowProcessRow.LineageSource
                                });

                                // The column flow runs from the referenced column (source) to the
                                // measure column (target), using this reference's own inflow and
                                // outflow pair.
                                var dataLineageColumnsFlowRow = PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(matchingReferenceTableColumn,
                                    datasetTableColumn, dataflowProcessRow, inDataFlow, outDataFlow);

                                dataflowProcessRow.InflowRows.Add(inDataFlow);
                                dataflowProcessRow.OutflowRows.Add(outDataFlow);
                                dataLineageColumnsFlowRows.Add(dataLineageColumnsFlowRow);
                            }
                        }

                        // Tables with no resolved references are dropped, and progress is reported
                        // once for each table that is added.
                        if (!dataLineageColumnsFlowRows.IsNullOrEmpty())
                        {
                            dataflowProcessRow.Columns.AddRange(dataLineageColumnsFlowRows);
                            dataProcessRows.Add(dataflowProcessRow);
                            progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.Lineage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dataflow lineage: it needs a GUID external id and a cached dataflow definition that has
        /// entities.
        /// </summary>
        private void AddDataflowProcess(ObjectRow dataflow, ConcurrentBag<DataProcessRow> dataProcessRows)
        {
            if (!GuidValidator.IsGuid(dataflow.ExternalId))
            {
                return;
            }

            // The cache call receives the workspace id and the shared HttpClient. A null result,
            // or one without entities, ends processing for this dataflow.
            var dataflowApi = synchronizePowerBi.GetDataflowCache(dataflow.ExternalId, synchronizeParameters, synchronizePowerBi.WorkspaceId, clientHttp);

            if (dataflowApi?.Entities is null)
            {
                return;
            }

            var entities = dataflowApi.Entities;

            LineageForDataflowTables(entities, dataflowApi, dataflow, dataProcessRows);
        }

        /// <summary>
        /// Dataset table lineage. Unlike the measure path, it does not require a GUID external id
        /// before asking for metadata.
        /// </summary>
        private void AddDatasetProcess(ObjectRow dataset, ConcurrentBag<DataProcessRow> dataProcessRows)
        {
            var datasetMetadata = synchronizePowerBi.powerBiDatasetMetadataService.GetDatasetMetadata(dataset.ExternalId, dataset.Name);

            if (datasetMetadata == null)
            {
                return;
            }
            // When the Tables list is empty, the data is coming from a data source outside of Power BI
            // AnalysisServices, Sql Server, Oracle, Excel, Web API
            if (datasetMetadata.Tables.IsNullOrEmpty())
            {
                // The live-connection path runs when the metadata has no tables. The import or
                // DirectQuery step below still runs afterwards in both cases.
                LineageForLiveConnection(dataset, dataProcessRows, datasetMetadata);
            }

            LineageForImportOrDirectQuerryConnection(datasetMetadata, dataset, dataProcessRows);
        }

        /// <summary>
        /// Resolves the dataset's metadata tables to stored rows and sends them to dictionary-based
        /// lineage as a non-live connection, together with the metadata needed to find partitions.
        /// </summary>
        private void LineageForImportOrDirectQuerryConnection(PowerBiDatasetMetadata datasetMetadata, ObjectRow datasetMainObject, ConcurrentBag<DataProcessRow> dataProcessRows)
        {
            if (datasetMainObject is null || string.IsNullOrWhiteSpace(datasetMainObject.ExternalId) || dataProcessRows == null)
            {
                return;
            }

            var filteredListDatasetTables = PowerBiLineagesHelper.GetFilteredListDatasetTables(datasetMetadata.Tables, datasetMainObject, datasetRowsByExternalId);

            if (filteredListDatasetTables.IsNullOrEmpty())
            {
                return;
            }

            // isLiveConnection is false here, so SSAS sources are matched with the tabular or
            // multidimensional rules and not with the live-connection key.
            GetLineageForFilteredDictionary(dataProcessRows, datasetMainObject, filteredListDatasetTables, false, datasetMetadata);
        }

        /// <summary>
        /// Keeps those combined dataset and dataflow rows whose external id equals the id derived
        /// from this dataflow and any of its entities.
        /// </summary>
        private void LineageForDataflowTables(List<Entity> entities, Root dataflow, ObjectRow dataflowMainObject, ConcurrentBag<DataProcessRow> dataProcessRows)
        {
            // The query is lazy: it is evaluated once by the emptiness check and again when
            // GetLineageForFilteredList enumerates it, and each row rescans every entity.
            var filteredListDatasetTables = datasetsAndDataflowsObjectRows
            .Where(datasetRow => entities.Any(table =>
                PowerBiHelper.GetDatasetTableExternalId(dataflowMainObject, table) == datasetRow.ExternalId));

            if (filteredListDatasetTables.IsNullOrEmpty())
                return;

            GetLineageForFilteredList(dataProcessRows, dataflowMainObject, filteredListDatasetTables, dataflow);
        }

        /// <summary>
        /// Asks the Power BI REST API for the dataset's data sources in the workspace. For each
        /// source that has a server, it builds the matching tables and runs live-connection
        /// lineage. A 404 response from any call in the block ends the method quietly.
        /// </summary>
        private void LineageForLiveConnection(ObjectRow datasetMainObject, ConcurrentBag<DataProcessRow> dataProcessRows, PowerBiDatasetMetadata datasetMetadata)
        {
            try
            {
                if (dataProcessRows == null || string.IsNullOrWhiteSpace(datasetMainObject?.ExternalId))
                {
                    return;
                }

                // Remote call. Only an HttpOperationException with a NotFound status is caught
                // below; any other error reaches the caller.
                var datasourcesInGroup = client.Datasets.GetDatasourcesInGroup(synchronizePowerBi.WorkspaceId, datasetMainObject.ExternalId);

                if (datasourcesInGroup?.Value == null)
                {
                    return;
                }

                foreach (var datasourceInGroup in datasourcesInGroup.Value)
                {
                    // Sources without connection details or a server cannot be matched to a linked
                    // source, so they are skipped.
                    if (datasourceInGroup.ConnectionDetails?.Server == null)
                        continue;

                    var datasetDataSourceServerDetail = datasourceInGroup.ConnectionDetails.Server;
                    // The server name comes from the helper and is used together with the full
                    // server detail; a blank result skips this source.
                    var datasetDataSourceServerName = PowerBiHelper.TruncateServerDetailAtColon(datasetDataSourceServerDetail);

                    if (string.IsNullOrWhiteSpace(datasetDataSourceServerName))
                    {
                        continue;
                    }

                    // Tables are derived from the connection details for this dataset. Each
                    // result's Id becomes the dictionary key below.
                    var datasourceTables = PowerBiHelper.GetDatasetDataSourceTables(datasetDataSourceServerName, datasetDataSourceServerDetail,
                        datasourceInGroup.ConnectionDetails, datasetMainObject.ExternalId);

                    // Rebuilt for each data source. Its key is the datasource table Id, which
                    // ProcessDatasetTable later uses as the origin id.
                    var datasetTablesDictionary = new Dictionary<double, ObjectRow>();

                    if (datasetTablesObjectRows != null && datasourceTables != null)
                    {
                        // For each dataset table row, the first datasource table whose derived
                        // external id equals the row's ExternalId is used. If two rows hit the
                        // same datasource table, the later row replaces the earlier one.
                        foreach (var datasetTableRow in datasetTablesObjectRows)
                        {
                            foreach (var datasourceTable in datasourceTables.Where(t => t != null))
                            {
                                if (PowerBiHelper.GetDatasetTableExternalId(datasetMainObject, datasourceTable).Equals(datasetTableRow.ExternalId))
                                {
                                    datasetTablesDictionary[datasourceTable.Id] = datasetTableRow;
                                    break;
                                }
                            }
                        }
                    }

                    // Called once per data source, even when no table matched; an empty dictionary
                    // then adds nothing.
                    GetLineageForFilteredDictionary(dataProcessRows, datasetMainObject, datasetTablesDictionary, true, datasetMetadata);
                }
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                return;
            }
        }

        /// <summary>
        /// For each dataflow entity row that has a linked source, strips the dataflow-name prefix,
        /// resolves the linked source's database and tables, and hands them to MatchTables. HTTP
        /// errors are logged for each table, and the loop moves on.
        /// </summary>
        private void GetLineageForFilteredList(ConcurrentBag<DataProcessRow> dataProcessRows, ObjectRow dataflowMainObject,
            IEnumerable<ObjectRow> filtredListDatasetTables, Root dataflow)
        {
            if (dataProcessRows == null || dataflowMainObject is null || filtredListDatasetTables is null)
                return;

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                foreach (var dataflowTable in filtredListDatasetTables)
                {
                    try
                    {
                        // This check concerns the dataflow, not the table, so when it fails every
                        // table in the list is skipped.
                        if (string.IsNullOrWhiteSpace(dataflowMainObject.ExternalId))
                        {
                            continue;
                        }

                        // Rows without a linked source have no source database to match against
                        // and produce nothing.
                        if (dataflowTable.LinkedSourceId.HasValue)
                        {
                            var dataflowTableName = dataflowTable.Name ?? string.Empty;

                            // A dataflow named "Sales" with a table "Sales.Orders" gives "Orders".
                            // A table named "SalesX.Orders" keeps its name, because the prefix
                            // must be followed by a dot.
                            if (dataflowMainObject.Name.Length <= dataflowTableName.Length &&
                                dataflowTableName.StartsWith(dataflowMainObject.Name + "."))
                            {
                                dataflowTableName = dataflowTableName.Substring(dataflowMainObject.Name.Length + 1); // Removes the owner part of the name
                            }

                            // Finds the linked source by id in the run's linked-source list; a
                            // missing one skips this table.
                            var linkedSource = synchronizePowerBi.linkedSources.FirstOrDefault(l => l.Id == dataflowTable.LinkedSourceId);

                            if (linkedSource is null)
                            {
                                continue;
                            }

                            var datasourceTables = LinkedSourcesHelper.GetTablesForLinkedSourceId(dataflowTable.LinkedSourceId, unitOfWork);
                            // The linked source must point to a documented source database;
                            // without one there is nothing to match.
                            int? datasourceDatabaseId = linkedSource.SourceDatabaseId;

                            if (!datasourceDatabaseId.HasValue)
                                continue;

                            var datasouceDatabase = unitOfWork.Database.GetDataById(datasourceDatabaseId.Value);

                            if (datasourceTables is null || datasouceDatabase is null)
                            {
                                continue;
                            }

                            MatchTables(dataProcessRows, datasourceTables, datasouceDatabase, dataflowTable, dataflowTableName, dataflow);
                        }
                    }
                    catch (HttpOperationException ex)
                    {
                        // Matched by the exact message text. A NotFound failure is only logged,
                        // while any other status also adds the dataflow's external id to the
                        // shared error set.
                        if (!ex.Message.Equals("Operation returned an invalid status code 'NotFound'"))
                        {
                            PowerBiLineagesProcessor.datasetsWithLineageErrors.Add(dataflowMainObject.ExternalId);
                        }
                        ErrorLog.WriteExecutionLog($"Couldn't download data lineage from datasource to dataset" +
                            $" for dataset: {dataflowMainObject.ExternalId}{Environment.NewLine}Method: {MethodBase.GetCurrentMethod().Name}" +
                            $"{Environment.NewLine}Exception: {ex.Message}");
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Walks origin-id/table pairs from either the import or the live path. For tables with a
        /// linked source, it resolves the normalized table name, the source tables and the source
        /// database, then calls ProcessDatasetTable. The origin id travels along so that the
        /// matching partition and storage can be found.
        /// </summary>
        private void GetLineageForFilteredDictionary(ConcurrentBag<DataProcessRow> dataProcessRows, ObjectRow datasetMainObject,
            Dictionary<double, ObjectRow> filtredDictionaryDatasetTables, bool isLiveConnection, PowerBiDatasetMetadata datasetMetadata = null
            )
        {
            if (dataProcessRows == null || datasetMainObject is null || filtredDictionaryDatasetTables is null)
                return;

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                foreach (var originTable in filtredDictionaryDatasetTables)
                {
                    try
                    {
                        var datasetTable = originTable.Value;
                        // The key is the metadata table id on the import path and the datasource
                        // table Id on the live path.
                        var datasetOriginId = originTable.Key;

                        if (string.IsNullOrWhiteSpace(datasetMainObject.ExternalId))
                        {
                            continue;
                        }

                        if (datasetTable.LinkedSourceId.HasValue)
                        {
                            // A blank normalized name means the table cannot be matched by name,
                            // so it is skipped.
                            var normalizedTableName = PowerBiLineagesHelper.GetNormalizedDatasetTableName(datasetTable, datasetMainObject);

                            if (string.IsNullOrWhiteSpace(normalizedTableName))
                                continue;

                            var datasourceTables = LinkedSourcesHelper.GetTablesForLinkedSourceId(datasetTable.LinkedSourceId, unitOfWork);
                            // The null-conditional lets a missing linked source fall through to
                            // the database-id check and skip the table there.
                            var linkedSource = synchronizePowerBi.linkedSources.FirstOrDefault(l => l.Id == datasetTable.LinkedSourceId);
                            int? datasourceDatabaseId = linkedSource?.SourceDatabaseId;

                            if (!datasourceDatabaseId.HasValue)
                                continue;

                            var datasouceDatabase = unitOfWork.Database.GetDataById(datasourceDatabaseId.Value);

                            if (datasourceTables is null || datasouceDatabase is null)
                            {
                                continue;
                            }

                            ProcessDatasetTable(dataProcessRows, datasourceTables, datasouceDatabase, datasetTable, normalizedTableName, isLiveConnection, datasetOriginId, datasetMetadata);
                        }
                    }
                    catch (HttpOperationException ex)
                    {
                        if (!ex.Message.Equals("Operation returned an invalid status code 'NotFound'"))
                        {
                            PowerBiLineagesProcessor.datasetsWithLineageErrors.Add(datasetMainObject.ExternalId);
                        }
                        ErrorLog.WriteExecutionLog($"Couldn't download data lineage from datasource to dataset" +
                            $" for dataset: {datasetMainObject.ExternalId}{Environment.NewLine}Method: {MethodBase.GetCurrentMethod().Name}" +
                            $"{Environment.NewLine}Exception: {ex.Message}");
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Links one dataflow entity to its source table. It reads the mashup document to find the
        /// origin table name and the per-entity rename maps, stores this entity's map, then matches
        /// the origin name against the linked source's tables. Nothing happens without a mashup
        /// document.
        /// </summary>
        private void MatchTables(ConcurrentBag<DataProcessRow> dataProcessRows, List<TableObject> datasourceTables, DocumentationObject datasourceDatabase,
            ObjectRow datasetTable, string datasetTableName, Root dataflow)
        {
            if (datasourceTables is null || datasourceDatabase is null || datasetTable?.LinkedSourceId is null ||
                string.IsNullOrWhiteSpace(datasetTableName) || string.IsNullOrWhiteSpace(dataflow?.Pbimashup?.Document))
            {
                return;
            }

            var docString = dataflow.Pbimashup.Document;
            // The origin name is taken from the M document for this entity name. The matcher below
            // uses it instead of the entity name.
            var originTableName = PowerBiRegexHelper.GetOriginTableNameForDataflow(docString, datasetTableName);
            // The renames of every entity in the document are parsed, although only the entry for
            // this table is kept.
            var renamedColumnsByTable = PowerBiRegexHelper.ExtractRenamedColumnsWithTableNames(docString);



            // The entity name in the map must equal the stripped table name exactly, using an
            // ordinal comparison.
            foreach (var table in renamedColumnsByTable)
            {
                if (!string.Equals(table.Key, datasetTableName))
                {
                    continue;
                }

                var renamedColumns = table.Value;
                var externalId = datasetTable.ExternalId ?? "";
                // Only the rename map of the entity named like this dataflow table is stored
                // under this dataset table's external id. ProcessColumnDataForLineage reads this entry back
                // for Dataflow lineage, keyed by the outflow's ObjectExternalId.
                renamedDataflowColumnsDictionary[externalId] = renamedColumns;
            }

            // Matches by normalized names against the linked source's tables in the given
            // database; a null result produces no lineage.
            var normalizedMatcher = new PowerBiNormalizedTableMatcher(datasourceTables, datasourceDatabase);
            var result = normalizedMatcher.FindMatchingTable(originTableName);

            if (result is not null)
            {
                // Dataflow lineage leads to LineageSource PowerBi and, with no partition passed,
                // leaves the dataset rename map untouched.
                GetLineageForMatchedTable(result.DatasourceTable, datasetTable, PowerBiConstants.LineageType.Dataflow,
                    dataProcessRows);
            }
        }

        /// <summary>
        /// Chooses how one dataset table is linked to its source. An SSAS tabular or
        /// multidimensional database goes to column-key matching. A partition whose query contains
        /// "[Query=" is parsed as SQL. Otherwise, when metadata is present, the table is matched by
        /// its storage origin name.
        /// </summary>
        private void ProcessDatasetTable(ConcurrentBag<DataProcessRow> dataProcessRows, List<TableObject> datasourceTables, DocumentationObject datasourceDatabase,
            ObjectRow datasetTable, string datasetTableName, bool isLiveConnection, double? datasetOriginId = null, PowerBiDatasetMetadata datasetMetadata = null)
        {
            if (datasourceTables is null || datasourceDatabase is null || datasetTable?.LinkedSourceId is null || string.IsNullOrWhiteSpace(datasetTableName))
            {
                return;
            }

            // The SSAS checks come first, so SSAS sources never reach partition or SQL handling,
            // whatever their query text.
            if (PowerBiLineagesHelper.IsSsasTabularSpecialPath(datasourceDatabase))
            {
                ProcessSsasDatasetTable(dataProcessRows, datasourceTables, datasourceDatabase, datasetTable, datasetTableName, datasetMetadata, isLiveConnection, true);
                return;
            }
            else if (PowerBiLineagesHelper.IsSsasMultidimensionalSpecialPath(datasourceDatabase))
            {
                ProcessSsasDatasetTable(dataProcessRows, datasourceTables, datasourceDatabase, datasetTable, datasetTableName, datasetMetadata, isLiveConnection, false);
                return;
            }

            // The partition is found by TableID against the origin id, and the first match is
            // used.
            var partition = datasetMetadata?.Partitions?.FirstOrDefault(t => t.TableID == datasetOriginId);

            // Case of SQL Source
            if (partition?.QueryDefinition != null && partition.QueryDefinition.Contains("[Query="))
            {
                using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
                {
                    // The parsed statements decide which handler runs; an empty result ends
                    // processing with no lineage for this table.
                    var statementList =
                    PowerBiLineagesHelper.ParseSqlQuery(partition.QueryDefinition, datasetTable, unitOfWork, null, datasetTable.LinkedSourceId);

                    if (statementList.IsNullOrEmpty())
                    {
                        return;
                    }

                    // ProcessQueryStatement receives the partition rather than the statement, so
                    // each Query statement extracts and processes the full partition script again.
                    foreach (var statement in statementList)
                    {
                        if (statement is Query)
                        {
                            ProcessQueryStatement(datasourceDatabase, datasetTable, partition, dataProcessRows);
                        }
                        else if (statement is Call call)
                        {
                            // Only Call statements go to procedure lineage; other statement types
                            // are ignored.
                            ProcessCallStatement(datasourceDatabase, datasetTable, call, dataProcessRows);
                        }
                    }
                }
                // Returning here keeps a SQL partition from also being matched by name.
                return;
            }
            // Case of Native source query (all cases that are not SQL statements)
            else if (datasetMetadata is not null)
            {
                // Resolves the source-side table name from the table storages by origin id, with
                // the dataset table name passed in as well.
                var originTableName = PowerBiLineagesHelper.GetOriginTableName(datasetMetadata.TableStorages, datasetOriginId, datasetTableName);

                ProcessLineageWithOriginNameList(datasourceTables, datasourceDatabase, datasetTable, originTableName, datasetTableName,
                    dataProcessRows, partition);
            }
        }

        /// <summary>
        /// Turns the SQL embedded in a partition into lineage through the generic SQL data flow
        /// generator. First it records the partition's column renames and maps the dataset's column
        /// names back to their originals, so the generator sees source names. When generation
        /// yields no process, a bare process holding only the script is added.
        /// </summary>
        private void ProcessQueryStatement(DocumentationObject datasourceDatabase, ObjectRow datasetTable, Partitions partition, ConcurrentBag<DataProcessRow> dataProcessRows)
        {
            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                var renamedColumns = new Dictionary<string, string>();

                if (partition?.QueryDefinition != null)
                {
                    renamedColumns = PowerBiRegexHelper.ExtractRenamedColumns(partition.QueryDefinition);
                }

                // The script is extracted from the M query definition; an empty result means no
                // lineage for this table.
                var query = PowerBiRegexHelper.ExtractScript(partition.QueryDefinition);
                if (string.IsNullOrEmpty(query))
                {
                    return;
                }

                // Turns the M escape tokens for line feed, tab and carriage return into spaces;
                // "SELECT a#(lf)FROM t" becomes "SELECT a FROM t".
                query = query.Replace("#(lf)", " ").Replace("#(tab)", " ").Replace("#(cr)", " ");
                // Writes the cleaned SQL onto the dataset table row itself, so the row keeps it
                // after this call.
                datasetTable.Definition = query;

                // Stores the map for later column pairing. Here the external id is already known
                // to be non-empty.
                if (!string.IsNullOrEmpty(datasetTable.ExternalId) && !renamedColumns.IsNullOrEmpty())
                {
                    renamedColumnsDictionary[datasetTable.ExternalId ?? ""] = renamedColumns;
                }

                // Loads the lineage columns of the whole import database and keeps those whose
                // linking parent is this dataset table.
                var columnsDatasetTable = unitOfWork.Column.GetColumnsForLineageByDatabaseId(synchronizeParameters.DatabaseId, null)
                    .Where(c => c.ParentObjectIdForLinking == datasetTable.ObjectId).ToList();

                // Renames these column objects in place so that the generator compares source
                // names; a column without a map entry keeps its name.
                foreach (var column in columnsDatasetTable.Where(c => c is not null))
                {
                    if (renamedColumns != null && renamedColumns.TryGetValue(column.Name, out var original))
                    {
                        column.Name = original;
                    }
                }

                var dataFlowGenerator = new DataFlowGenerator("Default process", columnsDatasetTable, string.Empty, synchronizeParameters.ImportDatabaseRow, null,
                    new List<DocumentationObject> { datasourceDatabase }, null, unitOfWork);
                DataFlowGenerationResult dataFlowGenerationResult = null;
                // If no SQL language is configured for the linked source, the enum default is
                // used.
                var sqlLanguage = DataFlowHelper.GetSqlLanguage(unitOfWork, datasetTable.LinkedSourceId).GetValueOrDefault();

                try
                {
                    // Uses the token captured in the constructor, not the entry method's
                    // parameter.
                    dataFlowGenerationResult = dataFlowGenerator.Generate(new List<ObjectRow> { datasetTable }, sqlLanguage,
                    cancellationToken, synchronizeParameters?.ImportProgressManager);

                    if (dataFlowGenerationResult != null)
                    {
                        List<DataProcessRow> dataProcessRowsForQuery = dataFlowGenerationResult.GetAllProcesses();
                        if (!dataProcessRowsForQuery.IsNullOrEmpty())
                        {
                            dataProcessRows.AddRange(dataProcessRowsForQuery);
                        }
                        else
                        {
                            // Fallback process with no flows, which still carries the script for
                            // this table.
                            var dataflowProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(datasetTable, "Default process"))
                            {
                                Script = query,
                            };
                            dataProcessRows.Add(dataflowProcessRow);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Links a CALL statement to a stored procedure of the source database. The procedure is
        /// found by exact name in the per-database cache, and one process is built with the
        /// procedure as its inflow and the dataset table as its outflow. If no procedure has that
        /// name, nothing is added.
        /// </summary>
        private void ProcessCallStatement(DocumentationObject datasourceDatabase, ObjectRow datasetTable, Call call, ConcurrentBag<DataProcessRow> dataProcessRows)
        {
            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                var databaseId = datasourceDatabase.DatabaseId;
                // load procedures once per database
                if (!proceduresDictionary.TryGetValue(databaseId, out var storedProcedures))
                {
                    storedProcedures = unitOfWork.Procedure.GetProceduresByDatabase(databaseId, SharedObjectTypeEnum.ObjectType.Procedure);
                    proceduresDictionary[databaseId] = storedProcedures;
                }

                // find exact match by name
                var procedure = storedProcedures.FirstOrDefault(p => p.Name.Equals(call.ObjectIdentifier.Name));
                if (procedure == null)
                {
                    return; // nothing matches the call
                }

                // we have a single in-flow only from the procedure
                var dataflowProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(datasetTable, "Default process"));
                // The inflow is built field by field from the procedure, and its external id is
                // taken from the process's ParentExternalId.
                var inDataFlow = new DataFlowRow
                {
                    RowState = ManagingRowsEnum.ManagingRows.Added,
                    Direction = FlowDirectionEnum.Direction.Inflow.TypeToString(),
                    ObjectType = SharedObjectTypeEnum.StringToType(procedure.ObjectType).Value,
                    Name = procedure.Name,
                    Schema = procedure.Schema,
                    Source = UserTypeEnum.UserType.Unknown,
                    LineageSource = dataflowProcessRow.LineageSource,
                    Process = dataflowProcessRow,
                    ObjectId = procedure.Id,
                    DatabaseId = procedure.DatabaseId,
                    ObjectExternalId = dataflowProcessRow.ParentExternalId,
                };

                dataflowProcessRow.InflowRows.Add(inDataFlow);

                var outDataFlow = new DataFlowRow();

                // An inflow was added just before this check, so an outflow to the dataset table
                // is always created here.
                if (!dataflowProcessRow.InflowRows.IsNullOrEmpty())
                {
                    outDataFlow = new DataFlowRow(dataflowProcessRow, new SynchronizationDataFlowObject(datasetTable, FlowDirectionEnum.Direction.Outflow.TypeToString()))
                    {
                        LineageSource = dataflowProcessRow.LineageSource
                    };
                    dataflowProcessRow.OutflowRows.Add(outDataFlow);
                }

                dataProcessRows.Add(dataflowProcessRow);
            }
        }

        /// <summary>
        /// Name-based source matching for native queries. It uses the origin table name, the
        /// dataset table name and a file name taken from the partition, and a match becomes
        /// FromSource lineage.
        /// </summary>
        private void ProcessLineageWithOriginNameList(List<TableObject> datasourceTables, DocumentationObject datasourceDatabase,
            ObjectRow datasetTable, string originTableName, string datasetTableName,
            ConcurrentBag<DataProcessRow> dataProcessRows, Partitions partition = null, List<Column> listColumnsFromParser = null
            )
        {
            if (datasourceTables.IsNullOrEmpty() || datasourceDatabase is null)
            {
                return;
            }

            // The helper derives a file name from the partition, using the candidate tables; the
            // matcher gets it as one more name to try.
            var fileNameFromPartition = PowerBiLineagesHelper.GetFileNameFromPartition(partition, datasourceTables);

            var normalizedTableMatcher = new PowerBiNormalizedTableMatcher(datasourceTables, datasourceDatabase);
            var result = normalizedTableMatcher.FindMatchingTable(originTableName, datasetTableName, fileNameFromPartition);

            if (result is not null)
            {
                // FromSource leads to LineageSource PowerBiSource, and passing the partition lets
                // GetLineageForMatchedTable record its column renames.
                GetLineageForMatchedTable(result.DatasourceTable, datasetTable, PowerBiConstants.LineageType.FromSource, dataProcessRows, partition, listColumnsFromParser);
            }
        }

        /// <summary>
        /// Method for lineage between table in dataset and table in connected SSAS
        /// </summary>
        /// <param name="dataProcessRows"></param>
        /// <param name="datasourceTables"></param>
        /// <param name="datasourceDatabase"></param>
        /// <param name="datasetTable"></param>
        /// <param name="datasetTableName"></param>
        /// <param name="datasetMetadata"></param>
        /// <param name="isLiveConnection"></param>
        private static void ProcessSsasDatasetTable(ConcurrentBag<DataProcessRow> dataProcessRows, List<TableObject> datasourceTables,
            DocumentationObject datasourceDatabase, ObjectRow datasetTable,
            string datasetTableName, PowerBiDatasetMetadata datasetMetadata, bool isLiveConnection, bool isTabular)
        {
            // isTabular selects the cube name rule and the key builder used when the connection is
            // not live. For tabular sources the cube name is the database perspective and the
            // dataset table name is the lookup prefix; for multidimensional sources both come from
            // the partition query.
            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                List<DataLineageColumnsFlowRow> dataLineageColumnsFlowRows = new List<DataLineageColumnsFlowRow>();

                // The guard runs after the unit of work is opened, so an early return still
                // disposes it.
                if (datasourceTables.IsNullOrEmpty() || datasourceDatabase is null || datasetTable is null || string.IsNullOrWhiteSpace(datasetTableName))
                {
                    return;
                }

                List<ColumnObject> columnsDatasetTable = unitOfWork.Column.GetDataByTable(datasetTable.ObjectId);

                string cubeName = string.Empty;
                string normalizedCubeName = string.Empty;

                if (isTabular)
                {
                    // A null perspective becomes empty. MatchTabularColumns allows an empty name,
                    // but the live-connection matcher returns null for it.
                    cubeName = datasourceDatabase.Perspective ?? string.Empty;
                    normalizedCubeName = PowerBiLineagesHelper.Normalize(datasetTableName);
                }
                else
                {
                    // The partition is found by Name equal to the dataset table name. Without one,
                    // the cube name stays empty and the multidimensional matcher returns null, so
                    // no process is added.
                    string? query = datasetMetadata?.Partitions?.FirstOrDefault(p => p.Name == datasetTableName)?.QueryDefinition;

                    if (query is not null)
                    {
                        cubeName = PowerBiRegexHelper.ExtractCubeName(query);
                        normalizedCubeName = PowerBiLineagesHelper.Normalize(cubeName);
                    }
                }

                Dictionary<ColumnObject, (TableObject Table, ColumnObject Column)> matchColumnsDictionary = new();

                // The live-connection matcher takes priority over the tabular and multidimensional
                // rules.
                if (isLiveConnection)
                {
                    matchColumnsDictionary = MatchColumnsLiveConnection(datasourceTables, columnsDatasetTable, normalizedCubeName, cubeName);
                }
                else if (isTabular)
                {
                    matchColumnsDictionary = MatchTabularColumns(datasourceTables, columnsDatasetTable, normalizedCubeName, cubeName);
                }
                else
                {
                    matchColumnsDictionary = MatchMultidimensionalColumns(datasourceTables, columnsDatasetTable, normalizedCubeName, cubeName);
                }

                // Null means an input was blank or missing. An empty dictionary still goes on and
                // adds a process with no flows.
                if (matchColumnsDictionary is null)
                {
                    return;
                }

                // Each source table that has at least one matched column gets one inflow.
                var matchingTables = matchColumnsDictionary.Values
                        .Select(match => match.Table)
                        .Distinct();

                var dataflowProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(datasetTable, "Default process"));

                foreach (var matchedDatasourceTable in matchingTables)
                {
                    // The inflow, its outflow to the dataset table, and the column flows for that
                    // table are created together in each iteration. Two matched source tables
                    // therefore give two outflow rows to the same dataset table.
                    var inDataFlow = new DataFlowRow(dataflowProcessRow,
                        new SynchronizationDataFlowObject(matchedDatasourceTable, FlowDirectionEnum.Direction.Inflow.TypeToString()))
                    {
                        LineageSource = dataflowProcessRow.LineageSource
                    };

                    dataflowProcessRow.InflowRows.Add(inDataFlow);

                    var outDataFlow = new DataFlowRow { LineageSource = dataflowProcessRow.LineageSource };

                    if (!dataflowProcessRow.InflowRows.IsNullOrEmpty())
                    {
                        outDataFlow = new DataFlowRow(dataflowProcessRow,
                        new SynchronizationDataFlowObject(datasetTable, FlowDirectionEnum.Direction.Outflow.TypeToString()))
                        {
                            LineageSource = dataflowProcessRow.LineageSource
                        };

                        dataflowProcessRow.OutflowRows.Add(outDataFlow);
                    }

                    // Only column pairs from this source table are attached, with this table's
                    // inflow and outflow.
                    foreach (var matchPair in matchColumnsDictionary.Where(match => match.Value.Table.Id == matchedDatasourceTable.Id))
                    {
                        var matchedDatasetColumn = matchPair.Key;
                        var matchedDatasourceColumn = matchPair.Value.Column;

                        var dataLineageColumnsFlowRow = PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(matchedDatasourceColumn,
                        matchedDatasetColumn, dataflowProcessRow, inDataFlow, outDataFlow);

                        dataLineageColumnsFlowRows.Add(dataLineageColumnsFlowRow);
                    }
                }

                // The process is added even when no columns matched.
                dataflowProcessRow.Columns.AddRange(dataLineageColumnsFlowRows);
                dataProcessRows.Add(dataflowProcessRow);
            }
        }

        /// <summary>
        /// Builds one key per source column from the database or perspective name, the table and
        /// the column, each put through NormalizeWithDots. Each dataset column is then looked up by
        /// the normalized table name plus its own column name. When two source columns give the
        /// same key, the later one replaces the earlier.
        /// </summary>
        private static Dictionary<ColumnObject, (TableObject Table, ColumnObject Column)> MatchTabularColumns(List<TableObject> datasourceTables, List<ColumnObject> columnsDatasetTable, string normalizedDatasetTableName, string datasourceDatabaseName)
        {
            // An empty database name is allowed here; it only adds nothing to the key prefix.
            if (datasourceTables is null || columnsDatasetTable is null || string.IsNullOrWhiteSpace(normalizedDatasetTableName))
            {
                return null;
            }

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                var lookupTable = new Dictionary<string, (TableObject table, ColumnObject column)>();

                foreach (var datasourceTable in datasourceTables)
                {
                    var datasourceColumns = unitOfWork.Column.GetDataByTable(datasourceTable.Id);

                    foreach (var datasouceColumn in datasourceColumns)
                    {
                        // The key includes the database part, so a dataset key can only match if
                        // normalizing the dataset table name produces the same prefix.
                        string key = PowerBiLineagesHelper.NormalizeWithDots(datasourceDatabaseName) + PowerBiLineagesHelper.NormalizeWithDots(datasourceTable.Name) + PowerBiLineagesHelper.NormalizeWithDots(datasouceColumn.Name);
                        lookupTable[key] = (datasourceTable, datasouceColumn);
                    }
                }
                // Create the dictionary to hold the matches

                Dictionary<ColumnObject, (TableObject Table, ColumnObject Column)> matchedColumns = new();

                foreach (var datasetColumn in columnsDatasetTable)
                {
                    // Create the lookup key based on the dataset table/column
                    string lookupKey = normalizedDatasetTableName + PowerBiLineagesHelper.NormalizeWithDots(datasetColumn.Name);

                    // Try to find a match in the datasource lookup table
                    if (lookupTable.TryGetValue(lookupKey, out var matchedDatasourceColumn))
                    {
                        // If a match is found, add to the result dictionary
                        matchedColumns[datasetColumn] = matchedDatasourceColumn;
                    }
                }
                return matchedColumns;
            }
        }

        /// <summary>
        /// Like the tabular matcher, but each source column is stored under two keys, with and
        /// without the database name. A dataset key can then match either form. The database name
        /// must not be blank.
        /// </summary>
        private static Dictionary<ColumnObject, (TableObject Table, ColumnObject Column)> MatchMultidimensionalColumns(List<TableObject> datasourceTables, List<ColumnObject> columnsDatasetTable, string normalizedDatasetTableName, string datasourceDatabaseName)
        {
            if (datasourceTables is null || columnsDatasetTable is null || string.IsNullOrWhiteSpace(normalizedDatasetTableName) || string.IsNullOrWhiteSpace(datasourceDatabaseName))
            {
                return null;
            }

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                var lookupTable = new Dictionary<string, (TableObject Table, ColumnObject Column)>();

                foreach (var datasourceTable in datasourceTables)
                {
                    var datasourceColumns = unitOfWork.Column.GetDataByTable(datasourceTable.Id);

                    foreach (var datasouceColumn in datasourceColumns)
                    {
                        string keyWithDataSource = PowerBiLineagesHelper.NormalizeWithDots(datasourceDatabaseName)
                            + PowerBiLineagesHelper.NormalizeWithDots(datasourceTable.Name)
                            + PowerBiLineagesHelper.NormalizeWithDots(datasouceColumn.Name);

                        string keyWithoutDataSource = PowerBiLineagesHelper.NormalizeWithDots(datasourceTable.Name)
                            + PowerBiLineagesHelper.NormalizeWithDots(datasouceColumn.Name);

                        // Both keys point to the same pair. A later table whose key without the
                        // database name collides with an earlier one replaces it.
                        lookupTable[keyWithDataSource] = (datasourceTable, datasouceColumn);
                        lookupTable[keyWithoutDataSource] = (datasourceTable, datasouceColumn);
                    }
                }
                // Create the dictionary to hold the matches

                Dictionary<ColumnObject, (TableObject Table, ColumnObject Column)> matchedColumns = new();

                foreach (var datasetColumn in columnsDatasetTable)
                {
                    // Create the lookup key based on the dataset table/column
                    string lookupKey = normalizedDatasetTableName + PowerBiLineagesHelper.NormalizeWithDots(datasetColumn.Name);

                    // Try to find a match in the datasource lookup table
                    if (lookupTable.TryGetValue(lookupKey, out var matchedDatasourceColumn))
                    {
                        // If a match is found, add to the result dictionary
                        matchedColumns[datasetColumn] = matchedDatasourceColumn;
                    }
                }
                return matchedColumns;
            }
        }

        /// <summary>
        /// Keys contain only the table and column names, yet a non-blank database name is still
        /// required, or null is returned.
        /// </summary>
        private static Dictionary<ColumnObject, (TableObject Table, ColumnObject Column)> MatchColumnsLiveConnection(List<TableObject> datasourceTables,
            List<ColumnObject> columnsDatasetTable, string normalizedDatasetTableName, string datasourceDatabaseName)
        {
            if (datasourceTables is null || columnsDatasetTable is null || string.IsNullOrWhiteSpace(normalizedDatasetTableName) || string.IsNullOrWhiteSpace(datasourceDatabaseName))
            {
                return null;
            }

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                var lookupTable = new Dictionary<string, (TableObject table, ColumnObject column)>();

                foreach (var datasourceTable in datasourceTables)
                {
                    var datasourceColumns = unitOfWork.Column.GetDataByTable(datasourceTable.Id);

                    foreach (var datasouceColumn in datasourceColumns)
                    {
                        string key = PowerBiLineagesHelper.NormalizeWithDots(datasourceTable.Name) + PowerBiLineagesHelper.NormalizeWithDots(datasouceColumn.Name);
                        lookupTable[key] = (datasourceTable, datasouceColumn);
                    }
                }
                // Create the dictionary to hold the matches
                Dictionary<ColumnObject, (TableObject Table, ColumnObject Column)> matchedColumns = new();

                foreach (var datasetColumn in columnsDatasetTable)
                {
                    // Create the lookup key based on the dataset table/column
                    string lookupKey = normalizedDatasetTableName + PowerBiLineagesHelper.NormalizeWithDots(datasetColumn.Name);

                    // Try to find a match in the datasource lookup table
                    if (lookupTable.TryGetValue(lookupKey, out var matchedDatasourceColumn))
                    {
                        // If a match is found, add to the result dictionary
                        matchedColumns[datasetColumn] = matchedDatasourceColumn;
                    }
                }
                return matchedColumns;
            }
        }

        /// <summary>
        /// Builds one process linking a matched source table to a dataset table, with one inflow,
        /// one outflow and the column flows. The column flows follow exact names, rename maps and
        /// parser columns.
        /// </summary>
        private void GetLineageForMatchedTable(
            TableObject matchedDatasourceTable,
            ObjectRow datasetTable,
            PowerBiConstants.LineageType lineageType,
            ConcurrentBag<DataProcessRow> dataProcessRows,
            Partitions partition = null,
            List<Column> listColumnsFromParser = null
        )
        {
            var dataLineageColumnsFlowRows = new List<DataLineageColumnsFlowRow>();

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                // The unit of work is opened before this guard, so returning still disposes it.
                if (matchedDatasourceTable is null || datasetTable is null)
                {
                    return;
                }

                // Narrows the dataset columns to those whose stored path names this source table,
                // falling back as GetColumnsDatasetTable describes.
                var columnsDatasetTable = GetColumnsDatasetTable(datasetTable, matchedDatasourceTable.Schema, matchedDatasourceTable.Name);

                if (columnsDatasetTable is null)
                {
                    return;
                }

                var dataflowProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(datasetTable, "Default process"));
                // FromSource becomes PowerBiSource; every other lineage type, including Dataflow,
                // becomes PowerBi.
                var lineageSource = lineageType == PowerBiConstants.LineageType.FromSource ? LineageSourceEnum.LineageSource.PowerBiSource :
                    LineageSourceEnum.LineageSource.PowerBi;
                var inDataFlow = new DataFlowRow(dataflowProcessRow, new SynchronizationDataFlowObject(matchedDatasourceTable, FlowDirectionEnum.Direction.Inflow.TypeToString()))
                {
                    LineageSource = lineageSource
                };
                dataflowProcessRow.InflowRows.Add(inDataFlow);

                var outDataFlow = new DataFlowRow();
                if (!dataflowProcessRow.InflowRows.IsNullOrEmpty())
                {
                    outDataFlow = new DataFlowRow(dataflowProcessRow, new SynchronizationDataFlowObject(datasetTable, FlowDirectionEnum.Direction.Outflow.TypeToString()))
                    {
                        LineageSource = lineageSource
                    };
                    dataflowProcessRow.OutflowRows.Add(outDataFlow);
                }

                var columnsDatasourceTable = unitOfWork.Column.GetDataByTable(matchedDatasourceTable.Id);

                // With parser columns present, only source columns named in the parser list are
                // considered (exact match).
                if (!listColumnsFromParser.IsNullOrEmpty())
                {
                    columnsDatasourceTable = columnsDatasourceTable.Where(column => listColumnsFromParser.Any(listColumn => listColumn.Name == column.Name)).ToList();
                }

                // The map is stored before ProcessColumnDataForLineage, which reads it for
                // FromSource lineage. Without a partition, any map stored earlier for this table
                // stays in place.
                if (partition is not null)
                {
                    var renamedColumns = new Dictionary<string, string>();

                    if (partition?.QueryDefinition != null)
                    {
                        renamedColumns = PowerBiRegexHelper.ExtractRenamedColumns(partition.QueryDefinition);
                    }

                    if (!string.IsNullOrEmpty(datasetTable.ExternalId) && !renamedColumns.IsNullOrEmpty())
                    {
                        renamedColumnsDictionary[datasetTable.ExternalId] = renamedColumns;
                    }
                }

                var dataLineageColumnsFlowRow = ProcessColumnDataForLineage(
                    columnsDatasetTable,
                    columnsDatasourceTable,
                    dataflowProcessRow,
                    inDataFlow,
                    outDataFlow,
                    lineageType,
                    listColumnsFromParser
                );

                // ProcessColumnDataForLineage returns an empty list rather than null, so this
                // check normally passes.
                if (dataLineageColumnsFlowRow is not null)
                {
                    dataLineageColumnsFlowRows.AddRange(dataLineageColumnsFlowRow);
                }

                dataflowProcessRow.Columns.AddRange(dataLineageColumnsFlowRows);
                dataProcessRows.Add(dataflowProcessRow);
                // Progress is reported once per processed table, even if no column matched.
                synchronizeParameters?.ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.Lineage);
            }
        }

        /// <summary>
        /// Picks the dataset columns that belong to one source table, in three tries: by path
        /// "schema name", then by table name alone, then all columns of the dataset table. For
        /// schema "dbo" and table "Orders" the first path is "dbo Orders". A null schema gives "
        /// Orders".
        /// </summary>
        private static List<ColumnObject> GetColumnsDatasetTable(ObjectRow datasetTable, string matchedDatasourceTableSchema, string matchedDatasourceTableName)
        {
            if (datasetTable?.ObjectId is null)
            {
                return new List<ColumnObject>();
            }

            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create().Value)
            {
                if (matchedDatasourceTableSchema is null)
                {
                    matchedDatasourceTableSchema = string.Empty;
                }

                if (matchedDatasourceTableName is null)
                {
                    matchedDatasourceTableName = string.Empty;
                }

                string path = matchedDatasourceTableSchema + " " + matchedDatasourceTableName;

                var columnsTable = unitOfWork.Column.GetTableColumnsByTableIdAndColumnPath(datasetTable.ObjectId, path);

                // An empty result moves on to the next, wider lookup; the final fallback is never
                // narrowed.
                if (columnsTable.Count == 0)
                {
                    columnsTable = unitOfWork.Column.GetTableColumnsByTableIdAndColumnPath(datasetTable.ObjectId, matchedDatasourceTableName);
                }

                if (columnsTable.Count == 0)
                {
                    columnsTable = unitOfWork.Column.GetDataByTable(datasetTable.ObjectId);
                }
                return columnsTable;
            }
        }

        /// <summary>
        /// Pairs dataset columns with source columns. Each dataset column tries, in order: its name
        /// after the rename map; that name mapped once more; the parser column definitions, when
        /// given; and a reverse rename lookup. The first pairing found wins, and unmatched columns
        /// are left out.
        /// </summary>
        private List<DataLineageColumnsFlowRow> ProcessColumnDataForLineage(List<ColumnObject> columnsDatasetTable, List<ColumnObject> columnsDatasourceTable,
            DataProcessRow datasetTableDataProcessRow, DataFlowRow inDataFlow, DataFlowRow outDataFlow,
            PowerBiConstants.LineageType lineageType, List<Column> listColumnsFromParser = null)
        {
            var dataLineageColumnsFlowRows = new List<DataLineageColumnsFlowRow>();

            if (columnsDatasetTable.IsNullOrEmpty() || columnsDatasourceTable.IsNullOrEmpty() || datasetTableDataProcessRow is null || inDataFlow is null || outDataFlow is null)
                return dataLineageColumnsFlowRows;

            // Pre-group datasource columns by name
            var datasourceColumnLookup = columnsDatasourceTable
                .Where(c => !string.IsNullOrWhiteSpace(c?.Name))
                .GroupBy(c => c.Name)
                .Select(g => g.First())
                .ToDictionary(c => c.Name, c => c);

            // The map comes from the dictionary for this lineage type, keyed by the outflow's
            // external id. A missing entry, or another lineage type, gives an empty map.
            Dictionary<string, string> renamedColumns = lineageType switch
            {
                PowerBiConstants.LineageType.FromSource when renamedColumnsDictionary.TryGetValue(outDataFlow.ObjectExternalId, out var renamed) => renamed,
                PowerBiConstants.LineageType.Dataflow when renamedDataflowColumnsDictionary.TryGetValue(outDataFlow.ObjectExternalId, out var dflowRenamed) => dflowRenamed,
                _ => new Dictionary<string, string>()
            };

            foreach (var datasetTableColumn in columnsDatasetTable.Where(c => c is not null))
            {
                string originalColumnName = datasetTableColumn.Name;
                // A map {"Total": "Amount"} turns the dataset column "Total" into "Amount" before
                // the source lookup.
                if (renamedColumns != null && renamedColumns.TryGetValue(datasetTableColumn.Name, out var original))
                {
                    originalColumnName = original;
                }

                if (datasourceColumnLookup.TryGetValue(originalColumnName, out var matchingDatasourceTableColumn))
                {
                    dataLineageColumnsFlowRows.Add(PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(
                        matchingDatasourceTableColumn, datasetTableColumn, datasetTableDataProcessRow, inDataFlow, outDataFlow
                        ));
                }
                else if (renamedColumns != null && renamedColumns.TryGetValue(originalColumnName, out var renamedAgain)
                    && datasourceColumnLookup.TryGetValue(renamedAgain, out var fromRenamed))
                {
                    dataLineageColumnsFlowRows.Add(PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(
                        fromRenamed, datasetTableColumn, datasetTableDataProcessRow, inDataFlow, outDataFlow));
                }
                else
                {
                    // When parser columns exist, this branch replaces the reverse lookup below,
                    // because of the continue that follows it.
                    if (!listColumnsFromParser.IsNullOrEmpty())
                    {
                        foreach (var listColumn in listColumnsFromParser.Where(c => !string.IsNullOrWhiteSpace(c.Def)))
                        {
                            // The first bracketed value in a parser column's definition is
                            // compared to the dataset column name, and the parser column's own
                            // name is the source name to look up.
                            string secondValue = PowerBiRegexHelper.ExtractFirstSquareBrackets(listColumn.Def);

                            if (datasetTableColumn.Name.Equals(secondValue) && datasourceColumnLookup.TryGetValue(listColumn.Name, out var candidate))
                            {
                                dataLineageColumnsFlowRows.Add(
                                    PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(
                                    candidate, datasetTableColumn, datasetTableDataProcessRow, inDataFlow, outDataFlow
                                ));
                                break;
                            }
                        }
                        continue;
                    }

                    // Reverse lookup: with the map {"amt": "Amount"}, the dataset column "Amount"
                    // has no key, so the key whose value is "Amount" ("amt") is looked up in the
                    // source.
                    if (renamedColumns != null)
                    {
                        string originalName = renamedColumns.FirstOrDefault(kv => kv.Value == originalColumnName).Key;

                        if (originalName != null && datasourceColumnLookup.TryGetValue(originalName, out var fromOriginal))
                        {
                            dataLineageColumnsFlowRows.Add(PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(
                                fromOriginal, datasetTableColumn, datasetTableDataProcessRow, inDataFlow, outDataFlow));
                        }
                    }
                }
            }

            return dataLineageColumnsFlowRows;
        }
    }
}
