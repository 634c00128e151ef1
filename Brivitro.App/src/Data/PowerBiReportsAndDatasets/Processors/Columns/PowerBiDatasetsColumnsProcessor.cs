/*
 * Builds column rows for the given Power BI datasets in one of two ways. Normally it reads the
 * model metadata the dataset exposes; when that metadata has an empty table list and the dataset
 * reads from an SSAS source, it reads tables and columns already stored in the application's
 * repository instead. GetDatasetColumns creates a client from the import connection and runs
 * ProcessDataset for each dataset, and both paths append to the shared powerBiDatasetColumns
 * field, which is returned as is. The metadata path walks tables, then their columns and measures;
 * the SSAS path adds one row per stored table followed by rows for that table's stored columns.
 * Filtering uses the Dataset filter type on names joined by a dot.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Repository;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;
using Microsoft.Rest;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Columns
{
    using Columns = Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Columns;
    public class PowerBiDatasetsColumnsProcessor
    {
        readonly App.Data.PowerBi.SynchronizePowerBi synchronizePowerBi;
        readonly ISynchronizeParameters synchronizeParameters;
        readonly List<Dataset> datasets;
        /// <summary>
        /// Shared result list filled by the Process methods. It is never cleared, so a second
        /// GetDatasetColumns call on the same instance appends to the earlier rows.
        /// </summary>
        readonly List<PowerBiDatasetColumn> powerBiDatasetColumns = new List<PowerBiDatasetColumn>();
        public readonly List<string> datasetsWithJsonExceptions = new List<string>();

        public PowerBiDatasetsColumnsProcessor(App.Data.PowerBi.SynchronizePowerBi synchronizePowerBi, ISynchronizeParameters synchronizeParameters, List<Dataset> datasets)
        {
            this.synchronizePowerBi = synchronizePowerBi;
            this.synchronizeParameters = synchronizeParameters;
            this.datasets = datasets;
        }

        public List<PowerBiDatasetColumn> GetDatasetColumns()
        {
            // A null client returns the list without processing any dataset.
            var powerBiService = CommandsWithTimeout.PowerBiService(synchronizeParameters.ImportDatabaseRow.Connection);
            if (powerBiService == null)
                return powerBiDatasetColumns;

            foreach (var dataset in datasets)
            {
                ProcessDataset(powerBiService, dataset, FilterObjectTypeEnum.FilterObjectType.Dataset);
            }

            return powerBiDatasetColumns;
        }

        private void ProcessDataset(PowerBIClient powerBiService, Dataset dataset, FilterObjectTypeEnum.FilterObjectType? type)
        {
            if (powerBiService == null || dataset == null || !type.HasValue)
            {
                return;
            }
            PowerBiDatasetMetadata datasetMetadata = synchronizePowerBi.powerBiDatasetMetadataService.GetDatasetMetadata(dataset.Id, dataset.Name);

            // Only metadata whose Tables list exists and is reported empty takes the SSAS branch.
            // Null metadata or a null Tables list goes to ProcessTables, which returns at once on
            // a null list.
            if (datasetMetadata?.Tables?.IsNullOrEmpty() == true)
            {
                var datasourcesMetadata = synchronizePowerBi.GetDatasetDatasources(synchronizePowerBi.WorkspaceId, dataset.Id, powerBiService);
                if (datasourcesMetadata?.Value == null)
                {
                    return;
                }

                // When CheckSSASDatasource rejects the dataset's datasources, the dataset adds no
                // rows.
                if (!PowerBiColumnsHelper.CheckSSASDatasource(datasourcesMetadata))
                {
                    return;
                }

                ProcessTablesSSAS(dataset, datasourcesMetadata, type.Value);
            }
            else
            {
                ProcessTables(datasetMetadata?.Tables, powerBiService, dataset, type.Value);
            }
        }
        
        /// <summary>
        /// Walks the metadata tables of one dataset and hands each kept table's columns and
        /// measures to ProcessColumnsAndMeasures. The dataset's datasources are fetched once up
        /// front, and a missing answer stops the whole dataset.
        /// </summary>
        private void ProcessTables(List<Tables> listTables, PowerBIClient server, Dataset dataset, FilterObjectTypeEnum.FilterObjectType type)
        {
            if (listTables == null || server == null || dataset == null)
            {
                return;
            }

            var datasources = synchronizePowerBi.GetDatasetDatasources(synchronizePowerBi.WorkspaceId, dataset.Id, server);
            if (datasources?.Value == null)
            {
                return;
            }

            foreach (var table in listTables)
            {
                // A table is kept when it has both a name and a parent name, passes the filter as
                // ParentName.Name (for example Sales.Orders), and is not rejected by IsSkipTable.
                if (!string.IsNullOrWhiteSpace(table.Name) && !string.IsNullOrWhiteSpace(table.ParentName)
                    && !synchronizeParameters.IsObjectFilteredOut(table.ParentName + "." + table.Name, type)
                    && !PowerBiColumnsHelper.IsSkipTable(table.Name))
                {
                    var listMeasures = synchronizePowerBi.GetMeasuresCache(table?.ExternalId, (int)table.ID, dataset);
                    var listColumns = synchronizePowerBi.GetColumnsCache(table?.ExternalId, (int)table.ID, dataset);

                    // A null measures or columns list returns from the method, so the remaining
                    // tables of this dataset are not processed either.
                    if (listMeasures == null || listColumns == null)
                    {
                        return;
                    }

                    var isSSAS = PowerBiColumnsHelper.CheckSSASDatasource(datasources);

                    // The comparison is exact and case-sensitive, so only a table named exactly
                    // Model is treated as the model table.
                    var isTableModel = table.Name.Equals("Model");

                    ProcessColumnsAndMeasures(isSSAS, isTableModel, table, dataset, listColumns, listMeasures);
                }
            }
        }

        private void ProcessColumnsAndMeasures(bool isSSAS, bool isTableModel, Tables table, Dataset dataset, List<Columns> listColumns, List<Measures> listMeasures)
        {
            if (table?.Name == null || dataset == null || listColumns == null || listMeasures == null)
            {
                return;
            }
            var tableName = table.Name;

            // For an SSAS source, the Model table's name is taken from its columns when
            // CheckColumnNames accepts them. Otherwise the metadata table name is kept.
            if (isSSAS && isTableModel && PowerBiColumnsHelper.CheckColumnNames(listColumns))
            {
                tableName = PowerBiColumnsHelper.ExtractTableName(listColumns);
            }
            ColumnAndMeasuresToRepo(listColumns, listMeasures, dataset, tableName, isSSAS);
        }

        private void ProcessTablesSSAS(Dataset dataset, Datasources datasources, FilterObjectTypeEnum.FilterObjectType type)
        {
            if(dataset == null || datasources?.Value == null)
            {
                return;
            }
            // One counter spans all datasources, so tables are numbered 1, 2, 3 in order across
            // sources. Only tables that pass the checks use up a number.
            int counter = 1;
            foreach (var datasource in datasources.Value)
            {
                var connectionDetailsList = PowerBiHelper.PrepareConnectionDetails(datasource);
                // A datasource is used only when its server, after TruncateServerDetailAtColon, is
                // not blank and PrepareConnectionDetails returns details. The repository lookup
                // below still uses the untruncated server string.
                if (!string.IsNullOrWhiteSpace(PowerBiHelper.TruncateServerDetailAtColon(datasource.ConnectionDetails?.Server)) && !connectionDetailsList.IsNullOrEmpty())
                {
                    // Tables are looked up by server and database, and duplicate names collapse to
                    // the first table returned, so two stored tables called Orders give a single
                    // row.
                    var tables = App.StaticData.UnitOfWork.Table.GetTablesByDatabaseHostAndName(datasource.ConnectionDetails?.Server, datasource.ConnectionDetails?.Database, null, false).GroupBy(table => table.Name).Select(group => group.First());
                    if (!tables.IsNullOrEmpty())
                    {
                        foreach (var table in tables)
                        {
                            // Here the filter name is DatasetName.TableName rather than a parent
                            // name from metadata.
                            if (!string.IsNullOrWhiteSpace(table.Name) && !string.IsNullOrWhiteSpace(dataset.Name)
                                && !synchronizeParameters.IsObjectFilteredOut(dataset.Name + "." + table.Name, type)
                                && !PowerBiColumnsHelper.IsSkipTable(table.Name))
                            {
                                ProcessTablesSSAS(table, counter++, dataset);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds the table's columns and then its measures using one running position. An
        /// HttpOperationException raised while building them ends this table quietly, and rows
        /// already added are kept.
        /// </summary>
        private void ColumnAndMeasuresToRepo(List<Columns> listColumns, List<Measures> listMeasures, Dataset dataset, string tableName, bool isSSAS)
        {
            if (listColumns == null || listMeasures == null || dataset == null || string.IsNullOrEmpty(tableName))
            {
                return;
            }

            try
            {
                // Positions start at 0 and advance for every column, whether it is skipped or not,
                // and measures continue the count. Three columns and two measures get 0, 1, 2 and
                // then 3, 4.
                int columnPosition = 0;

                foreach (var column in listColumns)
                {
                    ProcessColumn(column, columnPosition++, dataset, tableName, isSSAS);
                }

                foreach (var measure in listMeasures)
                {
                    ProcessMeasure(measure, columnPosition++, dataset, tableName);
                }
            }
            catch (HttpOperationException)
            {
                return;
            }
        }

        private void ProcessColumn(Columns column, int columnPosition, Dataset dataset, string tableName, bool isSSAS)
        {
            // Columns whose explicit name contains RowNumber are dropped, although the caller has
            // already used up their position.
            if (dataset?.Id == null || string.IsNullOrEmpty(tableName) || (column.ExplicitName != null && column.ExplicitName.Contains("RowNumber")))
            {
                return;
            }

            // For SSAS sources, a column named Sales.Amount in table Sales becomes Amount. Replace
            // removes every occurrence of that prefix in the name.
            var columnName = column.ExplicitName ?? column.InferredName;
            if (isSSAS && columnName.Contains(tableName + "."))
            {
                columnName = columnName.Replace(tableName + ".", string.Empty);
            }

            var powerBiDatasetColumn = new PowerBiDatasetColumn(column, columnPosition: columnPosition, tableName: tableName, columnName: columnName, dataset);
            if (string.IsNullOrEmpty(powerBiDatasetColumn.Name))
            {
                return;
            }

            powerBiDatasetColumns.Add(powerBiDatasetColumn);
        }

        private void ProcessMeasure(Measures measure, int columnPosition, Dataset dataset, string tableName)
        {
            if (measure?.Name == null || dataset?.Id == null || string.IsNullOrEmpty(tableName))
            {
                return;
            }

            var powerBiDatasetColumn = new PowerBiDatasetColumn(measure, columnPosition, tableName, dataset);
            if (string.IsNullOrEmpty(powerBiDatasetColumn.Name))
            {
                return;
            }

            powerBiDatasetColumns.Add(powerBiDatasetColumn);
        }

        /// <summary>
        /// Adds one row of type Table for a stored SSAS table at the given position, followed by
        /// rows for its stored columns. If the table row has no name, its columns are not added
        /// either.
        /// </summary>
        private void ProcessTablesSSAS(TableByDatabaseIdObject table, int tablePosition, Dataset dataset)
        {
            if(table == null || dataset == null)
            {
                return;
            }
            var powerBiDatasetColumn = new PowerBiDatasetColumn(data: table, position: tablePosition, dataset.Id, dataType: "Table");
            if (string.IsNullOrEmpty(powerBiDatasetColumn.Name))
            {
                return;
            }

            powerBiDatasetColumns.Add(powerBiDatasetColumn);

            ProcessColumnsSSAS(table, dataset, powerBiDatasetColumn);
        }

        private void ProcessColumnsSSAS(TableByDatabaseIdObject table, Dataset dataset, PowerBiDatasetColumn tableColumnSSAS)
        {
            if(table==null || dataset == null || tableColumnSSAS == null)
            {
                return;
            }
            // Columns come from the repository by table id and are wrapped as ColumnRow before
            // CastSSASColumn converts them.
            var columnsFromRepo = App.StaticData.UnitOfWork.Column.GetColumnsByTableId(table.Id).Select(column => new ColumnRow(column, customFieldsSupport: null));
            if(columnsFromRepo == null)
            {
                return;
            }
            // The counter is incremented before use, so the first column gets position 1.
            var counter = 0;
            foreach (var columnFromRepo in columnsFromRepo)
            {
                counter++;
                var powerBiDatasetColumn = new PowerBiDatasetColumn(PowerBiColumnsHelper.CastSSASColumn(column: columnFromRepo), columnPosition: counter, tableName: table.Name, dataset);
                // A column without a name returns from the method, so the later columns of this
                // table are not added.
                if (string.IsNullOrEmpty(powerBiDatasetColumn.Name))
                {
                    return;
                }

                powerBiDatasetColumns.Add(powerBiDatasetColumn);
            }
        }
    }
}
