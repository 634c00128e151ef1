/*
 * Builds table-level and column-level lineage from Power BI dataflow tables into the dataset
 * tables that load from them. GetDataflowsToDatasetsLineages fetches the workspace's
 * dataset-to-dataflow links and runs two passes over them. In the first pass,
 * ProcessDataflowToDataset pairs each dataset table with a dataflow table, first by normalized
 * name and then, failing that, by parsing the sections of the dataflow's mashup document,
 * collecting the pairs in a shared dictionary. The first pass also fills the two rename
 * dictionaries and the dataflow cache. ProcessMatchedDictionary then turns each pair into a
 * process row with flows and column matches, so every link must be processed before that second
 * pass starts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net.Http;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Enums;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using static Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Models;
using Tables = Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Tables;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage
{
    /// <summary>
    /// Caches and rename maps live on the instance and are never cleared, so entries from earlier
    /// calls stay visible to later ones.
    /// </summary>
    internal class PowerBiDataflowsToDatasetsLineage
    {
        private readonly SynchronizePowerBi synchronizePowerBi;
        private readonly IEnumerable<ObjectRow> datasetsObjectRows;
        private readonly IEnumerable<ObjectRow> dataflowsObjectRows;
        private readonly IEnumerable<ObjectRow> datasetsAndDataflowsObjectRows;
        private readonly ISynchronizeParameters synchronizeParameters;
        private readonly PowerBIClient client;
        /// <summary>
        /// A single HttpClient is reused for every dataflow definition fetched through
        /// GetDataflowCache.
        /// </summary>
        private readonly HttpClient clientHttp = new HttpClient();
        /// <summary>
        /// Keyed by dataset table ExternalId. Keys are dataset column names, and values are the
        /// names then looked up among the dataflow columns. Each dataset table gets an entry,
        /// possibly empty, whenever the dataset has partitions.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, string>> renamedColumnsDictionary = new ConcurrentDictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Keyed by the external id built from the dataflow row and a table name found in the
        /// dataflow's mashup document. It is consulted in both directions, by key and by value,
        /// during column matching.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, string>> renamedDataflowColumnsDictionary = new ConcurrentDictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Caches dataflow definitions by dataflow id, so a dataflow linked to several datasets is
        /// fetched only once; failed fetches are not cached and are retried.
        /// </summary>
        private readonly ConcurrentDictionary<string, Root> dataflowDictionary = new ConcurrentDictionary<string, Root>();

        public PowerBiDataflowsToDatasetsLineage(SynchronizePowerBi synchronizePowerBi, IEnumerable<ObjectRow> datasetsObjectRows, IEnumerable<ObjectRow> dataflowsObjectRows, IEnumerable<ObjectRow> datasetsAndDataflowsObjectRows, ISynchronizeParameters synchronizeParameters)
        {
            this.synchronizePowerBi = synchronizePowerBi;
            this.datasetsObjectRows = datasetsObjectRows;
            this.dataflowsObjectRows = dataflowsObjectRows;
            this.datasetsAndDataflowsObjectRows = datasetsAndDataflowsObjectRows;
            this.synchronizeParameters = synchronizeParameters;
            // The Power BI API client is built once from the synchronize parameters and used for
            // the link request.
            client = PowerBiHelper.GetPowerBIClient(this.synchronizeParameters);
        }

        /// <summary>
        /// Returns an empty bag when the API gives no links or cancellation was already requested.
        /// The token is checked only here, not inside the loops.
        /// </summary>
        internal IEnumerable<DataProcessRow> GetDataflowsToDatasetsLineages(CancellationToken cancellationToken)
        {
            ConcurrentBag<DataProcessRow> dataProcessRows = new ConcurrentBag<DataProcessRow>();
            DatasetToDataflowLinksResponse linkResponse = client.Datasets.GetDatasetToDataflowsLinks(synchronizePowerBi.WorkspaceId);
            if (linkResponse == null || linkResponse.Value == null || cancellationToken.IsCancellationRequested)
            {
                return dataProcessRows;
            }

            // Maps a dataset table row to its source dataflow table row. A later match for the
            // same dataset table overwrites an earlier one.
            Dictionary<ObjectRow, ObjectRow> matchedDictionary = new Dictionary<ObjectRow, ObjectRow>();

            foreach (var row in linkResponse.Value)
            {
                if (row == null) continue;
                ProcessDataflowToDataset(row, matchedDictionary);
            }

            // Runs only after every link has been processed, because column matching reads the
            // rename dictionaries that the first loop fills.
            foreach (var matched in matchedDictionary)
            {
                ProcessMatchedDictionary(matched, dataProcessRows);
            }

            return dataProcessRows;
        }

        /// <summary>
        /// Skips the link silently when either id is blank, when either object has no known row, or
        /// when the dataflow definition or dataset metadata cannot be obtained.
        /// </summary>
        private void ProcessDataflowToDataset(DatasetToDataflowLinkResponse row, Dictionary<ObjectRow, ObjectRow> matchedDictionary)
        {
            if (string.IsNullOrWhiteSpace(row?.DatasetObjectId) || string.IsNullOrWhiteSpace(row?.DataflowObjectId))
            {
                return;
            }
            var datasetId = row.DatasetObjectId;
            var dataflowId = row.DataflowObjectId;

            // Linear searches over the known rows; only the first row with a matching ExternalId
            // is used.
            var matchingDatasetRow = datasetsObjectRows.FirstOrDefault(o => o.ExternalId == datasetId);
            var matchingDataflowRow = dataflowsObjectRows.FirstOrDefault(o => o.ExternalId == dataflowId);

            if (matchingDatasetRow == null || matchingDataflowRow == null)
            {
                return;
                
            }

            if (!dataflowDictionary.TryGetValue(dataflowId, out var pbiDataflow))
            {
                pbiDataflow = synchronizePowerBi.GetDataflowCache(dataflowId, synchronizeParameters, synchronizePowerBi.WorkspaceId, clientHttp);
                if (pbiDataflow == null)
                {
                    return;
                }
                dataflowDictionary[dataflowId] = pbiDataflow;
            }


            if (pbiDataflow == null || pbiDataflow.Pbimashup?.Document == null)
            {
                return;
            }
            // Renames are recorded per dataflow table before any dataset table is examined, and
            // they are stored even if no dataset table ends up matched.
            var dataflowCacheExtractRenamedColumnsExtractRenamedColumnsWithTableNames = PowerBiRegexHelper.ExtractRenamedColumnsWithTableNames(pbiDataflow.Pbimashup.Document);
            if (dataflowCacheExtractRenamedColumnsExtractRenamedColumnsWithTableNames != null)
            {
                foreach (var item in dataflowCacheExtractRenamedColumnsExtractRenamedColumnsWithTableNames)
                {
                    var renamedColumns = item.Value;
                    var externalId = PowerBiHelper.GetDatasetTableExternalId(matchingDataflowRow, item.Key);
                    renamedDataflowColumnsDictionary[externalId] = renamedColumns;
                }
            }
            // Metadata is looked up by the dataset row's ExternalId and Name; a dataset with no
            // tables yields no matches.
            var matchingDataset = synchronizePowerBi.powerBiDatasetMetadataService.GetDatasetMetadata(matchingDatasetRow.ExternalId, matchingDatasetRow.Name);
            if (matchingDataset == null || matchingDataset.Tables.IsNullOrEmpty())
            {
                return;
            }

            // Keeps only metadata tables that already have an object row, keyed by table ID.
            var filteredDatasetTables = FilterDatasetTables(matchingDataset.Tables, matchingDatasetRow);
            if (filteredDatasetTables.IsNullOrEmpty())
            {
                return;
            }

            // Computed once per link and reused for every dataset table of that dataset.
            var normalizedDataflowTables = GetNormalizedDataflowTables(matchingDataflowRow);

            foreach (var datasetTable in filteredDatasetTables)
            {
                var datasetTableId = datasetTable.Key;
                var matchingDatasetTableRow = datasetTable.Value;

                // Fall back to the dataset metadata Name when TableStorages is missing.
                string originalDatasetTableName = string.Empty;

                // When TableStorages exists but has no entry for this table, the name stays empty
                // rather than falling back to the row name. A storage name is cut to its last
                // dot-separated segment before RemoveTrailingNumberInParentheses is applied.
                if (!matchingDataset.TableStorages.IsNullOrEmpty())
                {
                    var datasetTableStorage = matchingDataset.TableStorages.FirstOrDefault(t => t.TableID == datasetTableId);
                    if (!string.IsNullOrWhiteSpace(datasetTableStorage?.Name))
                    {
                        originalDatasetTableName = PowerBiRegexHelper.RemoveTrailingNumberInParentheses(datasetTableStorage.Name.Split('.').Last());
                    }
                }
                else
                {
                    originalDatasetTableName = matchingDatasetTableRow.Name;
                }

                // A table name extracted from the partition query definition overrides the
                // storage-based name. An entry is stored in renamedColumnsDictionary even when no
                // query definition exists, in which case it holds an empty map.
                if (!matchingDataset.Partitions.IsNullOrEmpty())
                {
                    var datasetPartition = matchingDataset.Partitions.FirstOrDefault(t => t.TableID == datasetTableId);
                    var renamedColumns = new Dictionary<string, string>();
                    if (datasetPartition?.QueryDefinition != null)
                    {
                        renamedColumns = PowerBiRegexHelper.ExtractRenamedColumns(datasetPartition.QueryDefinition);
                        var physicalTableNameFromQueryDefinition = PowerBiRegexHelper.ExtractTableName(datasetPartition.QueryDefinition);
                        if (!string.IsNullOrWhiteSpace(physicalTableNameFromQueryDefinition))
                        {
                            originalDatasetTableName = physicalTableNameFromQueryDefinition;
                        }
                    }
                    if (!string.IsNullOrEmpty(matchingDatasetTableRow.ExternalId))
                    {
                        renamedColumnsDictionary[matchingDatasetTableRow.ExternalId] = renamedColumns;
                    }
                }

                // Strips the dataset name prefix; for dataset "Sales", the name "Sales.Orders"
                // becomes "Orders". Replace removes every occurrence, not only a leading one.
                string normalizedDatasetTableName = originalDatasetTableName.Replace($"{matchingDatasetRow.Name}.", string.Empty).Trim();

                // Fast path: exact key match against dataflow table names, whose dataflow prefix
                // has already been stripped.
                if (normalizedDataflowTables.TryGetValue(normalizedDatasetTableName, out var matchedTableFast))
                {
                    matchedDictionary[matchingDatasetTableRow] = matchedTableFast;
                    continue;
                }

                // Fallback used when the names differ, matching instead through the source each
                // dataflow query reads from.
                ParsePbimashupDocument(dataflowId, normalizedDatasetTableName, matchedDictionary, matchingDatasetTableRow, normalizedDataflowTables);
            }
        }

        /// <summary>
        /// Selects POWER_QI_ITEM rows whose ExternalId contains the dataflow's ExternalId and keys
        /// them by name without the "DataflowName." prefix. ToDictionary throws ArgumentException
        /// if two such rows normalize to the same name.
        /// </summary>
        private Dictionary<string, ObjectRow> GetNormalizedDataflowTables(ObjectRow matchingDataflowRow)
        {
            return datasetsAndDataflowsObjectRows
                .Where(o => o.ExternalId.Contains(matchingDataflowRow.ExternalId) && o.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.POWER_QI_ITEM)
                .ToDictionary(o => o.Name.Replace(matchingDataflowRow.Name + ".", string.Empty).Trim(), o => o);
        }

        /// <summary>
        /// Returns an empty dictionary for null input. A repeated table ID keeps the last row
        /// found.
        /// </summary>
        private Dictionary<double, ObjectRow> FilterDatasetTables(IEnumerable<Tables> listTables, ObjectRow matchingDatasetRow)
        {
            var matchedDictionary = new Dictionary<double, ObjectRow>();
            if (listTables == null || matchingDatasetRow == null) return matchedDictionary;

            foreach (var item in listTables.Where(t => t != null))
            {
                var externalId = PowerBiHelper.GetDatasetTableExternalId(matchingDatasetRow, item);
                var matchingDatasetTableRow = datasetsAndDataflowsObjectRows.FirstOrDefault(r => r.ExternalId == externalId);
                if (matchingDatasetTableRow != null)
                {
                    matchedDictionary[item.ID] = matchingDatasetTableRow;
                }
            }

            return matchedDictionary;
        }

        /// <summary>
        /// Each matched pair produces exactly one process row, with an inflow from the dataflow
        /// table and an outflow to the dataset table.
        /// </summary>
        private void ProcessMatchedDictionary(KeyValuePair<ObjectRow, ObjectRow> matched, ConcurrentBag<DataProcessRow> dataProcessRows)
        {
            if (matched.Key == null || matched.Value == null || dataProcessRows == null)
            {
                return;
            }

            ObjectRow matchingDatasetTableRow = matched.Key;
            ObjectRow matchedDatasourceTableRow = matched.Value;

            // Every process row gets the fixed name "Default process" and the
            // InternalDatasetDataflow source, which its flows copy.
            var datasetTableDataProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(matchingDatasetTableRow, "Default process"))
            {
                LineageSource = LineageSourceEnum.LineageSource.InternalDatasetDataflow
            };

            List<DataLineageColumnsFlowRow> columnFlowRows = new List<DataLineageColumnsFlowRow>();
            var inDataFlow = new DataFlowRow(datasetTableDataProcessRow, new SynchronizationDataFlowObject(matchedDatasourceTableRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)), ManagingRowsEnum.ManagingRows.Unknown)
            {
                LineageSource = datasetTableDataProcessRow.LineageSource
            };
            datasetTableDataProcessRow.InflowRows.Add(inDataFlow);

            // This empty flow is kept only if InflowRows is empty after the add above; otherwise
            // it is replaced by the outflow to the dataset table.
            DataFlowRow outDataFlow = new DataFlowRow()
            {
                LineageSource = datasetTableDataProcessRow.LineageSource
            };

            if (!datasetTableDataProcessRow.InflowRows.IsNullOrEmpty())
            {
                outDataFlow = new DataFlowRow(datasetTableDataProcessRow, new SynchronizationDataFlowObject(matchingDatasetTableRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Unknown)
                {
                    LineageSource = datasetTableDataProcessRow.LineageSource
                };
                datasetTableDataProcessRow.OutflowRows.Add(outDataFlow);
            }

            // The dataflow table's schema and name narrow the dataset columns fetched; see
            // GetColumnsDatasetTable for the fallbacks.
            List<ColumnObject> columnsDatasetTable = GetColumnsDatasetTable(matchingDatasetTableRow, matchedDatasourceTableRow.Schema, matchedDatasourceTableRow.Name);
            // All columns of the dataflow table are loaded by its ObjectId.
            List<ColumnObject> columnsDataflowTable = App.StaticData.UnitOfWork.Column.GetDataByTable(matchedDatasourceTableRow.ObjectId, true);

            if (columnsDatasetTable != null && columnsDataflowTable != null)
            {
                var tempColumnFlowRows = ProcessColumnDataForLineage(columnsDatasetTable, columnsDataflowTable, datasetTableDataProcessRow, inDataFlow, outDataFlow);
                if (tempColumnFlowRows != null)
                {
                    columnFlowRows.AddRange(tempColumnFlowRows);
                }
            }

            // Table-level lineage is still added when no columns matched; the row then has flows
            // but an empty column list.
            datasetTableDataProcessRow.Columns.AddRange(columnFlowRows);

            dataProcessRows.Add(datasetTableDataProcessRow);

            // Progress advances by one for each matched dataset table, under the Dataset task.
            synchronizeParameters?.ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.Dataset, 1);
        }

        /// <summary>
        /// Splits the mashup document on "shared #" and scans the sections in order. A section
        /// matches when "catalog table" from its source equals the normalized dataset table name;
        /// catalog "dbo" and table "Orders" give "dbo Orders". The section name must then be a
        /// known dataflow table. The first hit wins and ends the scan.
        /// </summary>
        private void ParsePbimashupDocument(string dataflowId, string normalizedDatasetTableName, Dictionary<ObjectRow, ObjectRow> matchedDictionary, ObjectRow datasetTable, Dictionary<string, ObjectRow> normalizedDataflowTables)
        {
            // Repeats the cache lookup because this method can also be reached with a dataflow
            // that is not cached yet.
            if (!dataflowDictionary.TryGetValue(dataflowId, out var dataflowCache))
            {
                dataflowCache = synchronizePowerBi.GetDataflowCache(dataflowId, synchronizeParameters, synchronizePowerBi.WorkspaceId, clientHttp);
                if (dataflowCache == null)
                {
                    return;
                }
                dataflowDictionary[dataflowId] = dataflowCache;
            }

            if (dataflowCache == null || dataflowCache.Pbimashup?.Document == null)
            {
                return;
            }

            var sectionStrings = dataflowCache.Pbimashup.Document.Split(separator, StringSplitOptions.None);
            foreach (var sectionString in sectionStrings)
            {
                if (string.IsNullOrWhiteSpace(sectionString)) continue;

                var sectionName = PowerBiRegexHelper.ExtractSectionName(sectionString);
                if (string.IsNullOrWhiteSpace(sectionName)) continue;

                var (sourceCatalog, sourceTable) = PowerBiRegexHelper.ExtractSourceDetails(sectionString);
                if (string.IsNullOrWhiteSpace(sourceCatalog) || string.IsNullOrWhiteSpace(sourceTable))
                {
                    continue;
                }

                var dataflowMatch = $"{sourceCatalog} {sourceTable}";
                if (dataflowMatch != normalizedDatasetTableName)
                {
                    continue;
                }

                // A section whose name is not a known dataflow table does not stop the scan; later
                // sections are still checked.
                if (normalizedDataflowTables.TryGetValue(sectionName, out var datasourceTable))
                {
                    matchedDictionary[datasetTable] = datasourceTable;
                    return;
                }
            }
        }

        /// <summary>
        /// Tries three queries in turn, each used only if the previous one returned nothing:
        /// columns whose path is "schema name" (for example "dbo Orders"), then the table name
        /// alone, then every column of the table. A null row or an ObjectId that is not positive
        /// gives an empty list. Null schema or name become empty strings first.
        /// </summary>
        private static List<ColumnObject> GetColumnsDatasetTable(ObjectRow datasetTable, string matchedDatasourceTableSchema, string matchedDatasourceTableName)
        {
            if (!(datasetTable?.ObjectId > 0))
            {
                return new List<ColumnObject>();
            }

            matchedDatasourceTableSchema ??= string.Empty;
            matchedDatasourceTableName ??= string.Empty;

            var datasourcePath = matchedDatasourceTableSchema + " " + matchedDatasourceTableName;

            List<ColumnObject> columnsDatasetTable = App.StaticData.UnitOfWork.Column.GetTableColumnsByTableIdAndColumnPath(datasetTable.ObjectId, datasourcePath, true);

            if (columnsDatasetTable.Count == 0)
            {
                columnsDatasetTable = App.StaticData.UnitOfWork.Column.GetTableColumnsByTableIdAndColumnPath(datasetTable.ObjectId, matchedDatasourceTableName, true);
            }

            if (columnsDatasetTable.Count == 0)
            {
                columnsDatasetTable = App.StaticData.UnitOfWork.Column.GetDataByTable(datasetTable.ObjectId, true);
            }

            return columnsDatasetTable;
        }
        private List<DataLineageColumnsFlowRow> ProcessColumnDataForLineage(
            List<ColumnObject> columnsDatasetTable,
            List<ColumnObject> columnsDataflowTable,
            DataProcessRow datasetTableDataProcessRow,
            DataFlowRow inDataFlow,
            DataFlowRow outDataFlow)
        {
            List<DataLineageColumnsFlowRow> columnFlowRows = new List<DataLineageColumnsFlowRow>();
            if (columnsDatasetTable == null || columnsDataflowTable == null 
                                            || datasetTableDataProcessRow == null || inDataFlow == null || outDataFlow == null)
            {
                return columnFlowRows;
            }

            // Indexes dataflow columns by exact, case-sensitive name. Duplicate names keep the
            // first column, so ToDictionary cannot throw on them.
            var dfDict = columnsDataflowTable
                .Where(c => c != null)
                .GroupBy(c => c.Name)
                .Select(g => g.First())
                .ToDictionary(c => c.Name, c => c);

            // The outflow's external id selects the dataset-side renames, and the inflow's selects
            // the dataflow-side renames. Missing entries become empty maps, so the lookups below
            // need no null checks.
            renamedColumnsDictionary.TryGetValue(outDataFlow.ObjectExternalId, out var renamedColumns);
            renamedDataflowColumnsDictionary.TryGetValue(inDataFlow.ObjectExternalId, out var renamedDataflowColumns);
            renamedColumns ??= new Dictionary<string, string>();
            renamedDataflowColumns ??= new Dictionary<string, string>();
            // Each dataset column gets at most one column flow. The attempts run in order: the
            // direct name, the forward dataflow rename, then the reverse dataflow rename.
            foreach (var dsColumn in columnsDatasetTable)
            {
                if (dsColumn == null)
                    continue;

                var originalColumnName = dsColumn.Name;
                // Replaces the dataset column name with its mapped value, if the dataset query
                // maps it.
                if (renamedColumns.TryGetValue(dsColumn.Name, out var renColumnName))
                {
                    originalColumnName = renColumnName;
                }

                if (dfDict.TryGetValue(originalColumnName, out var dfColumn))
                {
                    columnFlowRows.Add(PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(dfColumn, dsColumn, datasetTableDataProcessRow, inDataFlow, outDataFlow));
                }
                else
                {
                    // Forward lookup: the name is a key in the dataflow renames, and its value is
                    // an existing dataflow column.
                    if (renamedDataflowColumns.TryGetValue(originalColumnName, out var renamedDataflowColumnName) 
                        && dfDict.TryGetValue(renamedDataflowColumnName, out var dataflowColumn))
                        {
                            columnFlowRows.Add(PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(dataflowColumn, dsColumn, datasetTableDataProcessRow, inDataFlow, outDataFlow));
                            continue;
                        }

                    // Reverse lookup: finds a dataflow rename whose value is this name. With no
                    // such entry, the default pair has a null Key, and the column is skipped.
                    var keyOfRenameDatasetColumn = renamedDataflowColumns.FirstOrDefault(kv => kv.Value == originalColumnName).Key;
                    if (keyOfRenameDatasetColumn is not null && dfDict.TryGetValue(keyOfRenameDatasetColumn, out var dataflowRenamedColumn))
                    {
                        columnFlowRows.Add(PowerBiLineagesHelper.CreateDataLineageColumnsFlowRow(dataflowRenamedColumn, dsColumn, datasetTableDataProcessRow, inDataFlow, outDataFlow));
                    }
                }
            }

            return columnFlowRows;
        }

        /// <summary>
        /// Section delimiter used by ParsePbimashupDocument to split the mashup document.
        /// </summary>
        internal static readonly string[] separator = new[] { "shared #" };
    }
}
