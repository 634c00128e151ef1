/*
 * Converts Power BI reports, paginated (RDL) reports, datasets, dataflows and dashboards into
 * ObjectSynchronizationObject entries and appends them to a list the caller passes in. Each public
 * Get* method walks one of the lists given to the constructor and skips names that the injected
 * filter function rejects. Each entry is built with the custom fields and database name taken from
 * SynchronizePowerBi. Datasets and dataflows also yield child table entries. Dataset tables come
 * from dataset metadata or, for SSAS-backed datasets without metadata tables, from tables already
 * stored for the datasource's server and database. Dataflow entities come from dataflow details
 * fetched through one shared HttpClient.
 */
using Brivitro.App.Data.PowerBi;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Model.Data.Object;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using static Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.PowerBiConnector;
using Brivitro.Shared.Enums;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Report = Microsoft.PowerBI.Api.Models.Report;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Objects
{
    public class PowerBiObjectsProcessor
    {
        /// <summary>
        /// Created once per processor and passed to every GetDataflowCache call made by
        /// GetDataflows.
        /// </summary>
        private readonly HttpClient clientHttp = new HttpClient();
        private readonly ISynchronizeParameters synchronizeParameters;
        private readonly List<Microsoft.PowerBI.Api.Models.Dataflow> dataflows;
        private readonly List<Microsoft.PowerBI.Api.Models.Dashboard> dashboards;
        private readonly List<Report> reports;
        private readonly List<Report> rdlReports;
        private readonly List<ReportContents> rdlReportsContents;
        private readonly List<Dataset> datasets;
        private readonly SynchronizePowerBi synchronizePowerBi;
        /// <summary>
        /// Returns true when a name should be excluded. Top-level objects are checked by their
        /// plain name, and tables and entities by "parent.child".
        /// </summary>
        private readonly Func<string, FilterObjectTypeEnum.FilterObjectType, bool> isObjectFilteredFunc;
        private readonly PowerBIClient powerBiClient;

        public readonly List<String> datasetsWithJsonExceptions = new();

        public PowerBiObjectsProcessor(SynchronizePowerBi synchronizePowerBi,
                                       ISynchronizeParameters synchronizeParameters,
                                       List<Report> reports,
                                       List<Report> rdlReports,
                                       List<ReportContents> rdlReportsContents,
                                       List<Dataset> datasets,
                                       List<Microsoft.PowerBI.Api.Models.Dashboard> dashboards,
                                       List<Microsoft.PowerBI.Api.Models.Dataflow> dataflows,
                                       Func<string, FilterObjectTypeEnum.FilterObjectType, bool> isObjectFilteredFunc)
        {
            this.synchronizePowerBi = synchronizePowerBi;
            this.synchronizeParameters = synchronizeParameters;
            this.reports = reports;
            this.rdlReports = rdlReports;
            this.datasets = datasets;
            this.dashboards = dashboards;
            this.dataflows = dataflows;
            this.rdlReportsContents = rdlReportsContents;
            this.isObjectFilteredFunc = isObjectFilteredFunc;
            // Built once from the sync parameters and reused for every GetDatasetDatasources call
            // in GetDatasets.
            this.powerBiClient = PowerBiHelper.GetPowerBIClient(synchronizePowerBi.SynchronizeParameters);
        }

        /// <summary>
        /// Appends one object per report whose name passes the filter. The list is changed in
        /// place, so callers can collect several object kinds into one list by calling several Get*
        /// methods in turn.
        /// </summary>
        public void GetReports(FilterObjectTypeEnum.FilterObjectType filterObjectType,
                               List<ObjectSynchronizationObject> synchronizationObjects)
        {
            foreach (Report report in reports)
            {
                if (!isObjectFilteredFunc(report.Name, filterObjectType)) {
                    var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                        report, synchronizePowerBi.GetCustomFieldsData(),
                        synchronizePowerBi.SynchronizeParameters.DatabaseName);
                    synchronizationObjects.Add(syncObject);
                }
            }
        }

        /// <summary>
        /// Same as GetReports but over the paginated-report list. Both lists hold Report, so the
        /// same factory overload builds their objects.
        /// </summary>
        public void GetRdlReports(FilterObjectTypeEnum.FilterObjectType filterObjectType,
                               List<ObjectSynchronizationObject> synchronizationObjects)
        {
            foreach (Report report in rdlReports)
            {
                if (!isObjectFilteredFunc(report.Name, filterObjectType))
                {
                    var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                        report, synchronizePowerBi.GetCustomFieldsData(),
                        synchronizePowerBi.SynchronizeParameters.DatabaseName);
                    synchronizationObjects.Add(syncObject);
                }
            }
        }

        /// <summary>
        /// Runs two passes. The first adds each Power BI dataset and its tables, taking the tables
        /// from metadata or from the SSAS fallback. The second adds the datasets declared inside
        /// paginated report contents.
        /// </summary>
        public void GetDatasets(FilterObjectTypeEnum.FilterObjectType filterObjectType,
                                List<ObjectSynchronizationObject> synchronizationObjects)
        {
            foreach (Dataset dataset in datasets)
            {
                // Set to true when no metadata tables are available, which sends the dataset down
                // the SSAS lookup path instead of the metadata path.
                bool hasApi = false;
                // The filter here only decides whether the dataset object itself is added. Its
                // tables are still examined below and filtered one by one under "dataset.table"
                // names.
                if (!isObjectFilteredFunc(dataset.Name, filterObjectType))
                {
                    var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                         dataset,
                         synchronizePowerBi.GetCustomFieldsData(),
                         synchronizePowerBi.SynchronizeParameters.DatabaseName);
                    synchronizationObjects.Add(syncObject);
                }

                // A null result means the metadata lookup threw and the exception was logged. It
                // is handled the same way as a dataset with no tables.
                var datasetMetadata = synchronizePowerBi.powerBiDatasetMetadataService.GetDatasetMetadata(dataset.Id, dataset.Name);

                if (datasetMetadata == null || datasetMetadata?.Tables.IsNullOrEmpty() == true)
                {
                    hasApi = true;
                }

                Datasources datasource = synchronizePowerBi.GetDatasetDatasources(synchronizePowerBi.WorkspaceId, dataset.Id, powerBiClient);

                // If no datasources come back, this dataset contributes no tables, even when its
                // metadata holds some.
                if (datasource?.Value != null)
                {
                    if (hasApi)
                    {
                        // Only SSAS-backed datasets take the fallback. Other datasets without
                        // metadata tables contribute just the dataset object.
                        if (PowerBiColumnsHelper.CheckSSASDatasource(datasource))
                        {
                            ProcessTablesSSAS(dataset, datasource, synchronizationObjects, filterObjectType);
                        }
                    }
                    else
                    {
                        foreach (var table in datasetMetadata.Tables)
                        {
                            // ParentName is assigned before the blank-name check, so that check
                            // also skips every table when the dataset name itself is blank.
                            table.ParentName = dataset.Name;

                            if (string.IsNullOrWhiteSpace(table.Name) || string.IsNullOrWhiteSpace(table.ParentName))
                            {
                                continue;
                            }

                            // Example: table "Orders" in dataset "Sales" is checked as
                            // "Sales.Orders".
                            if (isObjectFilteredFunc(table.ParentName + "." + table.Name, filterObjectType))
                            {
                                continue;
                            }

                            if (PowerBiColumnsHelper.IsSkipTable(table.Name))
                            {
                                continue;
                            }

                            // The ID is turned into a string and parsed. Tables whose ID is not an
                            // integer are skipped, because the integer is needed for the column
                            // lookup and the partition match below.
                            if (!int.TryParse(table.ID.ToString(), out var tableId))
                            {
                                continue;
                            }

                            table.ParentExternalId = dataset.Id;
                            // ExternalId must be set here, before GetColumnsCache receives it as
                            // its first argument.
                            table.ExternalId = PowerBiHelper.GetDatasetTableExternalId(dataset, table);

                            var columns = synchronizePowerBi.GetColumnsCache(table.ExternalId, tableId, dataset);
                            // For SSAS-backed datasets, a table called "Model" is renamed from its
                            // columns when CheckColumnNames accepts them, so the new name is used
                            // when the object is created.
                            if (PowerBiColumnsHelper.CheckSSASDatasource(datasource) && table.Name.Equals("Model") && PowerBiColumnsHelper.CheckColumnNames(columns))
                            {
                                table.Name = PowerBiColumnsHelper.ExtractTableName(columns);
                            }

                    // The partition is matched on the parsed table id. It is null when none
                    // matches and is passed on as is.
                    var partition = datasetMetadata.Partitions.FirstOrDefault(d => d.TableID == tableId);

                            var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                                table,
                                synchronizePowerBi.GetCustomFieldsData(),
                                synchronizePowerBi.SynchronizeParameters.DatabaseName,
                                partition);

                            synchronizationObjects.Add(syncObject);
                        }
                    }
                }
            }

            // Second pass, independent of the Power BI datasets above. DataSets is read for its
            // Count, so each report's DataSets must not be null.
            foreach (ReportContents report in rdlReportsContents)
            {
                if (report.DataSets.Count > 0)
                {
                    foreach (DataSet dataset in report.DataSets)
                    {
                        if (isObjectFilteredFunc(dataset.Name, filterObjectType))
                        {
                            continue;
                        }

                        // Empty parts are dropped before joining. Example: dataset "Orders" gives
                        // "Orders.<ApiId>", while an empty name gives just the ApiId text with no
                        // leading dot.
                        dataset.MyExternalId = string.Join(".", new string[] { dataset.Name, report.ApiId.ToString() }.Where(s => !string.IsNullOrEmpty(s)).ToArray());

                        var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                                                                   dataset,
                                                                   synchronizePowerBi.GetCustomFieldsData(),
                                                                   synchronizePowerBi.SynchronizeParameters.DatabaseName);
                        synchronizationObjects.Add(syncObject);
                    }
                }
            }
        }

        /// <summary>
        /// Fallback for datasets without metadata tables. For each datasource, it looks up tables
        /// already stored for that datasource's server and database, then adds one table object per
        /// distinct table name that passes the checks.
        /// </summary>
        private void ProcessTablesSSAS(Dataset dataset,
            Datasources datasources,
            List<ObjectSynchronizationObject> synchronizationObjects,
            FilterObjectTypeEnum.FilterObjectType filterObjectType)
        {
            if (dataset == null || datasources?.Value == null)
            {
                return;
            }

            foreach (var datasource in datasources.Value)
            {
                var connectionDetails = PowerBiHelper.PrepareConnectionDetails(datasource);
                // Skips datasources whose server is blank once cut at the colon, or whose prepared
                // connection details are empty. The lookup below still passes the full server
                // value.
                if (string.IsNullOrWhiteSpace(PowerBiHelper.TruncateServerDetailAtColon(datasource.ConnectionDetails?.Server))
                        || connectionDetails.IsNullOrEmpty())
                {
                    continue;
                }

                var databaseTablesTemp = App.StaticData.UnitOfWork.Table.GetTablesByDatabaseHostAndName(
                    datasource.ConnectionDetails?.Server, 
                    datasource.ConnectionDetails?.Database);

                if (databaseTablesTemp == null)
                {
                    continue;
                }

                // Tables sharing a name collapse to the first one found, so a name that appears
                // several times yields only one object.
                var databaseTables = databaseTablesTemp
                    .GroupBy(table => table.Name)
                    .Select(group => group.First());

                if (databaseTables == null)
                {
                    continue;
                }

                foreach (var table in databaseTables)
                {
                    if (string.IsNullOrWhiteSpace(table.Name) || string.IsNullOrWhiteSpace(dataset.Name))
                    {
                        continue;
                    }

                    // Uses the same "dataset.table" format as the metadata path, so one filter
                    // rule covers tables from both sources.
                    if (isObjectFilteredFunc(dataset.Name + "." + table.Name, filterObjectType))
                    {
                        continue;
                    }

                    if (PowerBiColumnsHelper.IsSkipTable(table.Name))
                    {
                        continue;
                    }

                    ProcessDatasetTableSSAS(table, dataset, synchronizationObjects);
                }
            }
        }

        /// <summary>
        /// Guards against null input, then wraps the converted table in a sync object and appends
        /// it.
        /// </summary>
        private void ProcessDatasetTableSSAS(Brivitro.Model.Data.Tables.Tables.TableByDatabaseIdObject table,
            Dataset dataset,
            List<ObjectSynchronizationObject> synchronizationObjects)
        {
            if (table == null || dataset == null)
            {
                return;
            }

            var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                        ConvertSaasTable(table, dataset),
                        synchronizePowerBi.GetCustomFieldsData(),
                        synchronizePowerBi.SynchronizeParameters.DatabaseName);
            synchronizationObjects.Add(syncObject);
        }

        /// <summary>
        /// Example: dataset Id "abc", Name "Sales" and table "Orders" give Name "Sales.Orders" and
        /// ExternalId "abc.Sales.Orders".
        /// </summary>
        private TablePowerBiObject ConvertSaasTable(Brivitro.Model.Data.Tables.Tables.TableByDatabaseIdObject table, Dataset dataset)
        {
            return new TablePowerBiObject()
            {
                Name = dataset.Name + "." + table.Name,
                Description = table.Description,
                ExternalId = $"{dataset.Id}.{dataset.Name}.{table.Name}"
            };
        }

        /// <summary>
        /// Same naming shape as ConvertSaasTable, using the tabular database's ID and name in place
        /// of the dataset's.
        /// </summary>
        private TablePowerBiObject ConvertXmlaDatasetTable(Microsoft.AnalysisServices.Tabular.Table table, Microsoft.AnalysisServices.Database database)
        {
            return new TablePowerBiObject()
            {
                Name = database.Name + "." + table.Name,
                Description = table.Description,
                ExternalId = $"{database.ID}.{database.Name}.{table.Name}"
            };
        }

        /// <summary>
        /// Same naming shape, keyed by the dataflow's ObjectId. The resulting Name doubles as the
        /// filter key for the entity.
        /// </summary>
        private TablePowerBiObject ConvertDataflowTable(Entity entity, Microsoft.PowerBI.Api.Models.Dataflow dataflow)
        {
            return new TablePowerBiObject()
            {
                Name = dataflow.Name + "." + entity.Name,
                Description = entity.Description,
                ExternalId = $"{dataflow.ObjectId}.{dataflow.Name}.{entity.Name}"
            };
        }

        /// <summary>
        /// Adds each dataflow, then one table object for each entity listed in its fetched details.
        /// </summary>
        public void GetDataflows(FilterObjectTypeEnum.FilterObjectType filterObjectType,
                                   List<ObjectSynchronizationObject> synchronizationObjects)
        {
            foreach (Microsoft.PowerBI.Api.Models.Dataflow dataflow in dataflows)
            {
                // A dataflow without a name is skipped completely, including its entities.
                if (dataflow.Name == null)
                {
                    continue;
                }

                // As with datasets, filtering the dataflow itself does not stop its entities from
                // being processed below.
                if (!isObjectFilteredFunc(dataflow.Name, filterObjectType))
                {
                    var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                        dataflow, synchronizePowerBi.GetCustomFieldsData(),
                        synchronizePowerBi.SynchronizeParameters.DatabaseName);
                    synchronizationObjects.Add(syncObject);
                }
                var dataflowId = dataflow.ObjectId.ToString();
                var dataflowDetails = synchronizePowerBi.GetDataflowCache(dataflowId, synchronizeParameters, synchronizePowerBi.WorkspaceId, clientHttp);

                // Missing details or a missing entity list leaves only the dataflow object, or
                // nothing if the dataflow was filtered.
                if (dataflowDetails?.Entities is null)
                {
                    continue;
                }

                foreach (Entity entity in dataflowDetails.Entities)
                {
                    var entityToProcess = ConvertDataflowTable(entity, dataflow);

                    // Example: entity "Customers" in dataflow "Crm" is checked as "Crm.Customers".
                    if (isObjectFilteredFunc(entityToProcess.Name, filterObjectType))
                    {
                        continue;
                    }

                    var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                        entityToProcess,
                        synchronizePowerBi.GetCustomFieldsData(),
                        synchronizePowerBi.SynchronizeParameters.DatabaseName);

                    synchronizationObjects.Add(syncObject);
                }
            }
        }

        /// <summary>
        /// Adds one object per dashboard that passes the filter, checked by its DisplayName rather
        /// than a Name property.
        /// </summary>
        public void GetDashboards(FilterObjectTypeEnum.FilterObjectType filterObjectType,
                                List<ObjectSynchronizationObject> synchronizationObjects)
        {
            foreach (Microsoft.PowerBI.Api.Models.Dashboard dashboard in dashboards)
            {

                if (!isObjectFilteredFunc(dashboard.DisplayName, filterObjectType))
                {
                    var syncObject = ObjectSynchronizationForPowerBiReportObject.CreateSynchronizationObject(
                        dashboard, synchronizePowerBi.GetCustomFieldsData(),
                        synchronizePowerBi.SynchronizeParameters.DatabaseName);
                    synchronizationObjects.Add(syncObject);
                }
            }
        }
    }
}
