/*
 * Imports one Power BI workspace's reports, paginated reports, dashboards, datasets and dataflows
 * by overriding the base synchronizer's object, column, relation, linked-source, lineage and
 * report-usage steps. Workspace collections come from the REST client on first property access and
 * are kept for the life of the instance. Per-dataset model metadata read through the ADOMD helper,
 * and per-object datasource lookups, are memoized in keyed caches. Each step builds a fresh
 * processor, often handed this instance, and timeouts and errors are recorded into warning lists.
 * GetLinkedSources fills the dataset-table lookup that GetRelations and GetDataLineage read, so it
 * has to run before them. ShowMessageOnFinalizingImport then turns the warning lists into one
 * numbered summary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.PowerBI.Api;
using Microsoft.PowerBI.Api.Models;
using Microsoft.Rest;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.Import.Interfaces;
using System.Data.Common;
using System.Data;
using System.Threading;
using Brivitro.App.Tools;
using System.Windows.Forms;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Import.Models.SynchronizationResults;
using System.Threading.Tasks;
using Brivitro.Import.QueryCommands;
using Brivitro.App.Data.PowerBiReportsAndDatasets;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Models;
using System.Xml.XPath;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Model.Data.PowerBiReportsAndDatasets;
using System.Security.Cryptography.X509Certificates;
using Brivitro.MicrosoftModel.SSRSModel.Models.Reports;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Objects;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.LinkedSources;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Columns;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.Lineage;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Processors.LInkedSources;
using Brivitro.Log.Error;
using Brivitro.App.Data.PowerBiReportsAndDatasets.Services;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI;
using Brivitro.Import.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.PowerBiConnector;
using Tables = Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Tables;

namespace Brivitro.App.Data.PowerBi
{
    using Columns = Brivitro.MicrosoftModel.PowerBiModel.Extensions.ModelFromAPI.Columns;
    /// <summary>
    /// Synchronizes the single workspace that the synchronize parameters name, on top of the base
    /// query synchronizer.
    /// </summary>
    public class SynchronizePowerBi : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        #region Cache

        /// <summary>
        /// Dataset model columns, keyed by the table's external id and filled by GetColumnsCache; a
        /// plain Dictionary, unlike the concurrent caches below.
        /// </summary>
        private readonly Dictionary<string, List<Columns>> columnsCache = new Dictionary<string, List<Columns>>();
        /// <summary>
        /// Dataset model measures, keyed by the table's external id and filled by GetMeasuresCache.
        /// </summary>
        private readonly Dictionary<string, List<Measures>> measuresCache = new Dictionary<string, List<Measures>>();
        /// <summary>
        /// Dataflow definitions keyed by dataflow id; a null definition is stored and reused like
        /// any other.
        /// </summary>
        private readonly Dictionary<string, Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root> dataflowCache = new Dictionary<string, Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root>();
        /// <summary>
        /// Tables, partitions and table storages are cached per dataset external id. Failed or
        /// timed-out fetches return an empty list without storing it, so the next call for that id
        /// queries again.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<Tables>> tablesCache = new ConcurrentDictionary<string, List<Tables>>();
        private readonly ConcurrentDictionary<string, List<Partitions>> partitionsCache = new ConcurrentDictionary<string, List<Partitions>>();
        private readonly ConcurrentDictionary<string, List<TableStorages>> tableStoragesCache = new ConcurrentDictionary<string, List<TableStorages>>();
        /// <summary>
        /// Datasource lists keyed by the workspace id and object id joined with a dot. The null
        /// returned after a handled HTTP error or timeout is not stored, so those lookups are
        /// retried.
        /// </summary>
        private readonly ConcurrentDictionary<string, Datasources> datasetDatasourcesCache = new ConcurrentDictionary<string, Datasources>();
        private readonly ConcurrentDictionary<string, Datasources> dataflowDatasourcesCache = new ConcurrentDictionary<string, Datasources>();
        #endregion

        #region Warnings
        /// <summary>
        /// The table, partition and table-storage getters add a dataset name here, while the
        /// datasource getter adds a dataset id; the final summary shows only the count.
        /// </summary>
        public readonly List<string> datasetsWithTimeouts = new List<string>();
        /// <summary>
        /// Dataflow ids whose datasource request timed out; the same list is also handed to the
        /// dataflow definition helper in GetDataflowCache.
        /// </summary>
        public readonly List<string> dataflowsWithTimeouts = new List<string>();

        /// <summary>
        /// Days whose activity-log request got BadRequest after an earlier day had already returned
        /// logs; each day is added once and listed in the final summary.
        /// </summary>
        public readonly List<DateOnly> failedReportsUsageImportDates = new List<DateOnly>();
        #endregion

        /// <summary>
        /// Built once in the constructor and exposed through the Commands override.
        /// </summary>
        private readonly SynchronizePowerBiQueryCommands commands;
        /// <summary>
        /// Receives this instance at construction; GetRelations reads dataset tables through it.
        /// </summary>
        public readonly PowerBiDatasetMetadataService powerBiDatasetMetadataService;
        #region Cache
        //Reports and RdlReports are initialized Lazily for cases in which schedule imports records as reports and get records prior
        private List<Microsoft.PowerBI.Api.Models.Report> reports;
        /// <summary>
        /// Filled together with rdlReportsContents by InitializeRdlReports; null means not loaded
        /// yet, or that loading stopped early.
        /// </summary>
        private List<Microsoft.PowerBI.Api.Models.Report> rdlReports;
        /// <summary>
        /// Parsed contents of each paginated report whose contents were returned, with ApiId set to
        /// that report's API id.
        /// </summary>
        private List<ReportContents> rdlReportsContents;
        private List<Microsoft.PowerBI.Api.Models.Dataset> datasets;
        private List<Microsoft.PowerBI.Api.Models.Dashboard> dashboards;
        private List<Microsoft.PowerBI.Api.Models.Dataflow> dataflows;
        #endregion
        #region Services
        /// <summary>
        /// Rebuilt each time the owning step runs and kept in fields so
        /// ShowMessageOnFinalizingImport can read their error lists. Before that step runs they are
        /// null, and the summary's null-conditional checks skip them.
        /// </summary>
        private PowerBiLineagesProcessor powerBiLineage;
        private PowerBiDataflowsColumnsProcessor powerBiDataflowColumnsProcessor;
        private PowerBiDatasetsColumnsProcessor powerBiDatasetColumnsProcessor;
        private PowerBiDashboardsColumnsProcessor powerBiDashboardColumnsProcessor;
        private PowerBiReportsColumnsProcessor powerBiReportColumnsProcessor;
        private PowerBiObjectsProcessor powerBiObjectsProcessor;
        #endregion
        #region Other
        public List<PowerBiColumn> powerBiColumnsForLineage = new List<PowerBiColumn>();

        /// <summary>
        /// Filled only by InitializeDatasetTablesRowsByExternalId during GetLinkedSources; read by
        /// GetRelations and passed to the lineage processor.
        /// </summary>
        private readonly Dictionary<string, ObjectRow> datasetTablesRowsByExternalId = new Dictionary<string, ObjectRow>();
        /// <summary>
        /// Grows with every GetLinkedSources call; that method returns it after passing it through
        /// LinkedSourcesHelper.RemoveDuplicates.
        /// </summary>
        public List<LinkedSourceRow> linkedSources = new List<LinkedSourceRow>();
        #endregion

        private PowerBiLinkedSourcesProcessor powerBiLinkedSourcesProcessor;
        private PowerBiRdlDatasetsColumnsProcessor powerBiRdlDatasetsColumnsProcessor;
        public override SynchronizePowerBiQueryCommands Commands => commands;

        /// <summary>
        /// Tri-state cache behind IsXmlaEndpointProvided: null until it is first read or set.
        /// </summary>
        private bool? isXmlaEndpointProvided;
        private bool IsXmlaEndpointProvided
        {
            // Computed once and then stored: the assignment inside the cast both fills the field
            // and yields the value. The result is true only when Param1 converts to true, Host is
            // non-empty and Host differs from the string form of the connection type. For example,
            // with the flag true but Host left at the type's default string, the result is false.
            get => isXmlaEndpointProvided ?? (bool)(isXmlaEndpointProvided =
                Convert.ToBoolean(SynchronizeParameters.Param1) && // is checkbox with XMLA enabled
                    !string.IsNullOrEmpty(SynchronizeParameters.Host) && // is there host provided
                    SynchronizeParameters.Host != Shared.Enums.SharedDatabaseTypeEnum.TypeToString(SynchronizeParameters.Type)); // is the host not set to default
            // Setting a value, including null, overrides or resets the computed result.
            set => isXmlaEndpointProvided = value;
        }

        /// <summary>
        /// The workspace is identified by name through DatabaseName; WorkspaceId resolves that name
        /// to a Guid.
        /// </summary>
        private string WorkspaceName => SynchronizeParameters.DatabaseName;

        /// <summary>
        /// Guid.Empty marks the id as not resolved yet.
        /// </summary>
        [Obsolete("Use WorkspaceId property instead! Marked as obsolete to make sure it will not be used outside the WorkspaceId property.")]
        private Guid workspaceId = Guid.Empty;
        /// <summary>
        /// Cahce for avoiding api calls 
        /// </summary>
        public Guid WorkspaceId
        {
            get
            {
                // Because Guid.Empty is the unresolved marker, a lookup that itself yields
                // Guid.Empty is repeated on every access.
                if (workspaceId == Guid.Empty)
                {
                    workspaceId = PowerBiHelper.GetWorkspaceId(WorkspaceName, SynchronizeParameters);
                }

                return workspaceId;
            }
            // Assigning a known id skips the name lookup.
            set => workspaceId = value;
        }

        private List<Microsoft.PowerBI.Api.Models.Report> Reports
        {
            get
            {
                // Loaded on first access and kept for this instance. The whole report list of the
                // workspace is fetched, and only entries whose ReportType equals "PowerBIReport"
                // are kept; paginated reports are left to RdlReports.
                if (reports == null)
                {
                    try
                    {
                        IList<Microsoft.PowerBI.Api.Models.Report> powerBiReports = PowerBiHelper.GetPowerBIClient(SynchronizeParameters).Reports.GetReportsInGroup(WorkspaceId).Value;
                        reports = powerBiReports
                            .Where(r => r.ReportType.Equals("PowerBIReport"))
                            .ToList();
                    }
                    catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized) // catch when admin consent is missing
                    {
                        // A 401 is logged and becomes a stored empty list, so the request is not
                        // repeated for this instance; other exceptions propagate to the caller.
                        LogHttpOperationException(ex, WorkspaceId.ToString(), "reports");
                        reports = new List<Microsoft.PowerBI.Api.Models.Report>();
                    }
                }

                return reports;
            }
            set => reports = value;
        }

        private List<Microsoft.PowerBI.Api.Models.Report> RdlReports
        {
            get
            {
                if (rdlReports == null)
                {
                    // InitializeRdlReports sets rdlReports and rdlReportsContents in the same
                    // pass.
                    InitializeRdlReports();
                }

                return rdlReports;
            }
            set => rdlReports = value;
        }

        /// <summary>
        /// Fetches the workspace reports again, keeps the paginated ones, and loads the parsed
        /// contents of each, one report at a time.
        /// </summary>
        private void InitializeRdlReports()
        {
            try
            {
                PowerBIClient powerBiClient = PowerBiHelper.GetPowerBIClient(SynchronizeParameters);
                // With no client both fields stay null, so the next RdlReports or
                // RdlReportsContents access tries again.
                if (powerBiClient == null)
                {
                    return;
                }

                Microsoft.PowerBI.Api.Models.Reports powerBiReports = powerBiClient.Reports.GetReportsInGroup(WorkspaceId);
                // A null response also leaves both fields null for a later retry.
                if (powerBiReports?.Value == null)
                {
                    return;
                }

                // ReportType is compared null-safely, so an entry without a type counts as not
                // paginated.
                rdlReports = powerBiReports.Value
                    .Where(r => r.ReportType?.Equals("PaginatedReport") ?? false).ToList();

                rdlReportsContents = new List<ReportContents>();

                foreach (Microsoft.PowerBI.Api.Models.Report rdlReport in rdlReports)
                {
                    // Blocks on each async contents fetch in turn, so the total time grows with
                    // the number of paginated reports. A report whose contents come back null
                    // stays in rdlReports but has no entry in rdlReportsContents.
                    ReportContents reportContents = PowerBiHelper.GetReportContentsAsync(rdlReport, powerBiClient, WorkspaceId).Result;
                    if (reportContents != null)
                    {
                        // ApiId ties the parsed contents back to the API report id.
                        reportContents.ApiId = rdlReport.Id;
                        rdlReportsContents.Add(reportContents);
                    }
                }
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized) // catch when admin consent is missing
            {
                // On 401 both lists become empty and non-null, so later accesses do not retry.
                LogHttpOperationException(ex, WorkspaceId.ToString(), "rdlReports");
                rdlReports = new List<Microsoft.PowerBI.Api.Models.Report>();
                rdlReportsContents = new List<ReportContents>();
            }
        }

        public List<ReportContents> RdlReportsContents
        {
            get
            {
                // Tests rdlReports rather than rdlReportsContents because both are set in one
                // initialization; once rdlReports is loaded, the stored contents are returned as
                // they are.
                if (rdlReports == null)
                {
                    InitializeRdlReports();
                }

                return rdlReportsContents;
            }
        }
        public List<Microsoft.PowerBI.Api.Models.Dataset> Datasets
        {
            get
            {
                // Loaded once per instance; a 401 yields a stored empty list and any other error
                // propagates.
                if (datasets == null)
                {
                    try
                    {
                        PowerBIClient powerBiClient = PowerBiHelper.GetPowerBIClient(SynchronizeParameters);
                        datasets = powerBiClient.Datasets.GetDatasetsInGroup(WorkspaceId).Value.ToList();
                    }
                    catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized) // catch when admin consent is missing
                    {
                        LogHttpOperationException(ex, WorkspaceId.ToString(), "datasets");
                        datasets = new List<Microsoft.PowerBI.Api.Models.Dataset>();
                    }
                }

                return datasets;
            }
            set => datasets = value;
        }
        private List<Microsoft.PowerBI.Api.Models.Dashboard> Dashboards
        {
            get
            {
                // Loaded once per instance; a 401 yields a stored empty list and any other error
                // propagates.
                if (dashboards == null)
                {
                    try
                    {
                        PowerBIClient powerBiClient = PowerBiHelper.GetPowerBIClient(SynchronizeParameters);
                        dashboards = powerBiClient.Dashboards.GetDashboards(WorkspaceId).Value.ToList();
                    }
                    catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized) // catch when admin consent is missing
                    {
                        LogHttpOperationException(ex, WorkspaceId.ToString(), "dashboards");
                        dashboards = new List<Microsoft.PowerBI.Api.Models.Dashboard>();
                    }
                }

                return dashboards;
            }
            set => dashboards = value;
        }
        public List<Dataflow> Dataflows
        {
            get
            {
                // Loaded once per instance; a 401 yields a stored empty list and any other error
                // propagates.
                if (dataflows == null)
                {
                    try
                    {
                        PowerBIClient powerBiClient = PowerBiHelper.GetPowerBIClient(SynchronizeParameters);
                        dataflows = powerBiClient.Dataflows.GetDataflows(WorkspaceId).Value.ToList();
                    }
                    catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized) // catch when admin consent is missing
                    {
                        LogHttpOperationException(ex, WorkspaceId.ToString(), "dataflows");
                        dataflows = new List<Microsoft.PowerBI.Api.Models.Dataflow>();
                    }
                }

                return dataflows;
            }
            set => dataflows = value;
        }

        /// <summary>
        /// Returns one dataset table's model columns, read through the ADOMD helper by dataset name
        /// and numeric table id and memoized under the table's external id. The key ignores tableId
        /// and dataset, so the external id alone has to identify the dataset and table. No
        /// exceptions are caught here.
        /// </summary>
        public List<Columns> GetColumnsCache(string tableExternalId, int tableId, Microsoft.PowerBI.Api.Models.Dataset dataset)
        {
            if (!columnsCache.TryGetValue(tableExternalId, out List<Columns> dataModelSchemaColumns))
            {
                dataModelSchemaColumns = PowerBiAdomdHelper.GetColumns(SynchronizeParameters, dataset.Name, tableId).ToList();
                columnsCache[tableExternalId] = dataModelSchemaColumns;
            }

            return dataModelSchemaColumns;
        }
        /// <summary>
        /// Same memoization as GetColumnsCache, for the measures of one dataset table.
        /// </summary>
        public List<Measures> GetMeasuresCache(string tableExternalId, int tableId, Microsoft.PowerBI.Api.Models.Dataset dataset)
        {
            if (!measuresCache.TryGetValue(tableExternalId, out List<Measures> dataModelSchemaMeasures))
            {
                dataModelSchemaMeasures = PowerBiAdomdHelper.GetMeasures(SynchronizeParameters, dataset.Name, tableId).ToList();
                measuresCache[tableExternalId] = dataModelSchemaMeasures;
            }

            return dataModelSchemaMeasures;
        }

        /// <summary>
        /// Returns the dataflow definition for an id, fetching it once through the helper, which
        /// also receives dataflowsWithTimeouts. Whatever the helper returns, including null, is
        /// stored and reused. A 401 is logged with the dataflow id and returns null without being
        /// stored. The workspaceId argument goes to the fetch, while the log line uses the
        /// WorkspaceId property.
        /// </summary>
        public Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root GetDataflowCache(string dataflowId, ISynchronizeParameters synchronizeParameters, Guid workspaceId, HttpClient clientHttp)
        {
            try
            {
                if (!dataflowCache.TryGetValue(dataflowId, out Brivitro.MicrosoftModel.PowerBiModel.PBIDataflowFromApi.Root dataflow))
                {
                    dataflow = PowerBiHelper.GetPbiDataflowFromApi(dataflowId, synchronizeParameters, workspaceId, clientHttp, dataflowsWithTimeouts);
                    dataflowCache[dataflowId] = dataflow;
                }

                return dataflow;
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)// catch when admin consent is missing
            {
                LogHttpOperationException(ex, WorkspaceId.ToString(), dataflowId, "dataflow");
                return null;
            }
        }
        /// <summary>
        /// Reads a dataset's tables through the ADOMD helper by dataset name and caches them under
        /// externalId. A 401 is logged and returns an empty list. A cancellation whose inner
        /// exception is a TimeoutException records the dataset name for the final summary; any
        /// other cancellation returns an empty list without a record. Neither failure is cached.
        /// </summary>
        public List<Tables> GetTablesCache(string externalId, string datasetName)
        {
            try
            {
                // The lookup and the store are separate operations, so two concurrent callers with
                // the same id can both fetch, and the later store is kept.
                if (!tablesCache.TryGetValue(externalId, out List<Tables> datasetTables))
                {
                    datasetTables = PowerBiAdomdHelper.GetTables(SynchronizeParameters, datasetName).ToList();
                    tablesCache[externalId] = datasetTables;
                }

                return datasetTables;
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)// catch when admin consent is missing
            {
                LogHttpOperationException(ex, WorkspaceId.ToString(), datasetName, "tables");
                return new List<Tables>();
            }
            catch (TaskCanceledException ex)
            {
                if (ex.InnerException is TimeoutException)
                {
                    datasetsWithTimeouts.Add(datasetName);
                    ErrorLog.WriteExecutionLog($"{Environment.NewLine}Timeout for dataset: {datasetName}");
                }

                return new List<Tables>();
            }
        }
        /// <summary>
        /// Same caching and failure handling as GetTablesCache, applied to the dataset's
        /// partitions.
        /// </summary>
        public List<Partitions> GetPartitionsCache(string externalId, string datasetName)
        {
            try
            {
                if (!partitionsCache.TryGetValue(externalId, out List<Partitions> datasetPartitions))
                {
                    datasetPartitions = PowerBiAdomdHelper.GetPartitions(SynchronizeParameters, datasetName).ToList();
                    partitionsCache[externalId] = datasetPartitions;
                }

                return datasetPartitions;
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)// catch when admin consent is missing
            {
                LogHttpOperationException(ex, WorkspaceId.ToString(), datasetName, "partitions");
                return new List<Partitions>();
            }
            catch (TaskCanceledException ex)
            {
                if (ex.InnerException is TimeoutException)
                {
                    datasetsWithTimeouts.Add(datasetName);
                    ErrorLog.WriteExecutionLog($"{Environment.NewLine}Timeout for dataset: {datasetName}");
                }

                return new List<Partitions>();
            }
        }

        /// <summary>
        /// Same caching and failure handling as GetTablesCache, applied to the dataset's table
        /// storages.
        /// </summary>
        public List<TableStorages> GetTableStoragesCache(string externalId, string datasetName)
        {
            try
            {
                if (!tableStoragesCache.TryGetValue(externalId, out List<TableStorages> datasetTablesStorages))
                {
                    datasetTablesStorages = PowerBiAdomdHelper.GetTableStorages(SynchronizeParameters, datasetName).ToList();
                    tableStoragesCache[externalId] = datasetTablesStorages;
                }

                return datasetTablesStorages;
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)// catch when admin consent is missing
            {
                LogHttpOperationException(ex, WorkspaceId.ToString(), datasetName, "table storages");
                return new List<TableStorages>();
            }
            catch (TaskCanceledException ex)
            {
                if (ex.InnerException is TimeoutException)
                {
                    datasetsWithTimeouts.Add(datasetName);
                    ErrorLog.WriteExecutionLog($"{Environment.NewLine}Timeout for dataset: {datasetName}");
                }

                return new List<TableStorages>();
            }
        }

        /// <summary>
        /// Returns a dataset's datasources through the REST client, cached under a key like "w.d"
        /// for workspace id w and dataset id d. Both 401 and 404 are logged and return null. A
        /// timeout adds the dataset id, not its name, to datasetsWithTimeouts. Nulls from these
        /// handled failures are not cached.
        /// </summary>
        public Datasources GetDatasetDatasources(Guid workspaceId, string datasetId, PowerBIClient client)
        {
            try
            {
                string cacheKey = $"{workspaceId}.{datasetId}";
                if (!datasetDatasourcesCache.TryGetValue(cacheKey, out var datasources))
                {
                    datasources = client.Datasets.GetDatasourcesInGroup(workspaceId, datasetId);
                    datasetDatasourcesCache[cacheKey] = datasources;
                }

                return datasources;
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                LogHttpOperationException(ex, WorkspaceId.ToString(), datasetId, "dataset datasources");
                return null;
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                LogHttpOperationException(ex, WorkspaceId.ToString(), datasetId, "dataset datasources");
                return null;
            }
            catch (TaskCanceledException ex)
            {
                if (ex.InnerException is TimeoutException)
                {
                    datasetsWithTimeouts.Add(datasetId);
                    ErrorLog.WriteExecutionLog($"{Environment.NewLine}Timeout for dataset: {datasetId}");
                }

                return null;
            }
        }
        /// <summary>
        /// Dataflow counterpart of GetDatasetDatasources. A null client returns null before any
        /// request is made. Only 401 and timeouts are handled here, so other HTTP errors such as
        /// 404 propagate, and timed-out dataflow ids go to dataflowsWithTimeouts.
        /// </summary>
        public Datasources GetDataflowDatasources(Guid workspaceId, Guid dataflowId, PowerBIClient client)
        {
            if (client == null)
            {
                return null;
            }

            try
            {
                string cacheKey = $"{workspaceId}.{dataflowId}";
                if (!dataflowDatasourcesCache.TryGetValue(cacheKey, out Datasources dataflowDatasources))
                {
                    dataflowDatasources = client.Dataflows.GetDataflowDataSources(workspaceId, dataflowId);
                    dataflowDatasourcesCache[cacheKey] = dataflowDatasources;
                }

                return dataflowDatasources;
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                LogHttpOperationException(ex, WorkspaceId.ToString(), dataflowId.ToString(), "dataflow datasources");
                return null;
            }
            catch (TaskCanceledException ex)
            {
                if (ex.InnerException is TimeoutException)
                {
                    dataflowsWithTimeouts.Add(dataflowId.ToString());
                    ErrorLog.WriteExecutionLog($"{Environment.NewLine}Timeout for dataset: {dataflowId}");
                }

                return null;
            }
        }

        #region Logging

        /// <summary>
        /// Method caused for catching <see cref="Microsoft.Rest.HttpOperationException"/> with http code <see cref="System.Net.HttpStatusCode.Unauthorized"/>.
        /// </summary>
        /// <param name="ex">Exception catched with code 401</param>
        /// <param name="workspaceId">Id of workspace the catched exception occurred.</param>
        /// <param name="objectId">Object/API resource that caused the exception.</param>
        public static void LogHttpOperationException(HttpOperationException ex, string workspaceId, string objectId, string objectType)
        {
            // Interpolating ex writes its ToString form, so the log entry carries the stack trace
            // as well as the message.
            ErrorLog.WriteExecutionLog($"{Environment.NewLine}Error when requesting API for {objectType} from workspace id: {workspaceId}" +
                $"ID of the object that caused the error: {objectId}" +
                $"{Environment.NewLine}Exception message: {ex}");
        }
        /// <summary>
        /// Method caused for catching <see cref="Microsoft.Rest.HttpOperationException"/> with http code <see cref="System.Net.HttpStatusCode.Unauthorized"/>.
        /// </summary>
        /// <param name="ex">Exception catched with code 401</param>
        /// <param name="workspaceId">Id of workspace the catched exception occurred.</param>
        /// <param name="objectType">Object/API resource that caused the exception.</param>
        public static void LogHttpOperationException(HttpOperationException ex, string workspaceId, string objectType)
        {
            // Overload for failures that concern a whole workspace collection rather than a single
            // object, so no object id is logged.
            ErrorLog.WriteExecutionLog($"{Environment.NewLine}Error when requesting API for {objectType} from workspace id: {workspaceId}" +
                $"{Environment.NewLine}Exception message: {ex}");
        }
        #endregion
        /// <summary>
        /// The base constructor runs first; after that the commands and the metadata service are
        /// created, and the metadata service receives this instance.
        /// </summary>
        public SynchronizePowerBi(Classes.Synchronize.SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizePowerBiQueryCommands(synchronizeParameters);
            powerBiDatasetMetadataService = new PowerBiDatasetMetadataService(this);
        }

        /// <summary>
        /// Always returns true without counting anything.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            return true;
        }

        /// <summary>
        /// Builds a new objects processor on each call. Reports and paginated reports are imported
        /// together under the Report type. Datasets and dataflows are imported together under the
        /// Dataset type.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> outObjects = new List<ObjectSynchronizationObject>();
            try
            {
                // Passing the lazy properties as arguments runs their getters, so the first
                // GetObjects call loads reports, paginated reports with their contents, datasets,
                // dashboards and dataflows, whatever object type was requested.
                powerBiObjectsProcessor = new PowerBiObjectsProcessor(this, SynchronizeParameters,
                        Reports, RdlReports, RdlReportsContents, Datasets, Dashboards, Dataflows, SynchronizeParameters.IsObjectFilteredOut);

                // Object types other than the three below leave outObjects empty and still return
                // success.
                if (query.ObjectType == Shared.Enums.FilterObjectTypeEnum.FilterObjectType.Report)
                {
                    powerBiObjectsProcessor.GetReports(query.ObjectType, outObjects);
                    powerBiObjectsProcessor.GetRdlReports(query.ObjectType, outObjects);
                }
                else if (query.ObjectType == Shared.Enums.FilterObjectTypeEnum.FilterObjectType.PowerBiDashboard)
                {
                    powerBiObjectsProcessor.GetDashboards(query.ObjectType, outObjects);
                }
                else if (query.ObjectType == Shared.Enums.FilterObjectTypeEnum.FilterObjectType.Dataset)
                {
                    // Under the Dataset type, dataflows are added before datasets.
                    powerBiObjectsProcessor.GetDataflows(query.ObjectType, outObjects);
                    powerBiObjectsProcessor.GetDatasets(query.ObjectType, outObjects);
                }

            }
            catch (Exception exception)
            {
                // Any failure goes to the handler when one is set, and the objects gathered so far
                // are discarded.
                ExceptionHandler?.Handle(exception, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, outObjects);
        }
        /// <summary>
        /// Fills datasetTablesRowsByExternalId with the dataset table rows that the helper reads
        /// from the synchronize parameters, given the dataflows field as it stands. Rows without an
        /// external id are skipped, and a later row with the same id replaces an earlier one. The
        /// dictionary is added to but never cleared across calls.
        /// </summary>
        private void InitializeDatasetTablesRowsByExternalId()
        {
            List<ObjectRow> objectRows = PowerBiHelper.GetDatasetTablesFromSynchronizeParametersForLineage(SynchronizeParameters, dataflows).ToList();
            foreach (ObjectRow objectRow in objectRows)
            {
                if (!string.IsNullOrWhiteSpace(objectRow.ExternalId))
                {
                    datasetTablesRowsByExternalId[objectRow.ExternalId] = objectRow;
                }
            }
        }
        /// <summary>
        /// Collects linked sources for datasets, dataflows and paginated report datasets. Stored
        /// dataset rows are split by matching ExternalId exactly against API dataset ids and
        /// against dataflow object ids; a row matching neither is ignored. All three passes share
        /// one lineage context holding the database list.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            // Runs first because this is where the table lookup gets filled; GetRelations and
            // GetDataLineage also read it and find no dataset tables if GetLinkedSources has not
            // run.
            InitializeDatasetTablesRowsByExternalId();
            IEnumerable<ObjectRow> datasets = PowerBiHelper.GetDatasetsFromSynchronizeParametersForLinkedSources(SynchronizeParameters);
            IEnumerable<ObjectRow> datasetObjects = datasets.Where(datasetObject =>
                Datasets.Any(dataset => string.Equals(dataset.Id, datasetObject.ExternalId)));
            IEnumerable<ObjectRow> datasetFlows = datasets.Where(datasetObject =>
                Dataflows.Any(dataflow => string.Equals(dataflow.ObjectId.ToString(), datasetObject.ExternalId)));

            DataLineageContext dataLineageContext = new DataLineageContext() { DatabasesList = App.StaticData.UnitOfWork.Database.GetData() };

            powerBiLinkedSourcesProcessor = new PowerBiLinkedSourcesProcessor(this, SynchronizeParameters);
            foreach (ObjectRow datasetObject in datasetObjects)
            {
                linkedSources.AddRange(powerBiLinkedSourcesProcessor.ProcessDatasetsLinkedSources(datasetObject, dataLineageContext));
            }

            foreach (ObjectRow dataflowObject in datasetFlows)
            {
                linkedSources.AddRange(powerBiLinkedSourcesProcessor.ProcessDataflowsLinkedSources(dataflowObject, dataLineageContext));
            }

            // Paginated reports contribute through their parsed contents, so reports whose
            // contents were not loaded add nothing here.
            foreach (ReportContents report in RdlReportsContents)
            {
                linkedSources.AddRange(powerBiLinkedSourcesProcessor.ProcessRdlDatasetsLinkedSource(report, dataLineageContext));
            }

            return LinkedSourcesHelper.RemoveDuplicates(linkedSources);
        }

        /// <summary>
        /// Assigns linked source ids to stored object rows: paginated report datasets first, then
        /// dataflows, then datasets. Both processors receive the same client and the same two
        /// dictionaries, which start empty here.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {

            PowerBIClient powerBIClient = PowerBiHelper.GetPowerBIClient(SynchronizeParameters);
            Dictionary<int, List<Model.Data.Tables.Tables.TableObject>> fetchedTables = new Dictionary<int, List<Model.Data.Tables.Tables.TableObject>>();
            Dictionary<int, Model.Data.Documentations.DocumentationObject> fetchedDocumentations = new Dictionary<int, Model.Data.Documentations.DocumentationObject>();

            GetLinkedSourcesForRdlDatasets(objects, linkedSourceIdResolver);

            LinkedSourcesForObjectsDataflowsProcessor dataflowService = new LinkedSourcesForObjectsDataflowsProcessor(this, linkedSourceIdResolver, objects, powerBIClient, fetchedTables, fetchedDocumentations);
            dataflowService.GetLinkedSourcesForDatafows();

            LinkedSourcesForObjectsDatasetsProcessor datasetService = new LinkedSourcesForObjectsDatasetsProcessor(this, linkedSourceIdResolver, objects, powerBIClient, fetchedTables, fetchedDocumentations);
            datasetService.GetLinkedSourcesForDatasets();
        }

        /// <summary>
        /// Sets LinkedSourceId on stored paginated-report dataset rows by matching each dataset's
        /// MyExternalId from the report contents and resolving its query's data source name to an
        /// id.
        /// </summary>
        private void GetLinkedSourcesForRdlDatasets(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            // Keys compare case-insensitively, and TryAdd keeps the first row when two rows share
            // an external id.
            var rdlObjects = new Dictionary<string, ObjectRow>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var obj in objects)
            {
                if (obj.ExternalId != null)
                {
                    // Classification: RDL Dataset
                    if (obj.Type == Shared.Enums.SharedObjectTypeEnum.ObjectType.PowerBIRdlDataset)
                    {
                        rdlObjects.TryAdd(obj.ExternalId, obj);
                    }
                }
            }

            foreach (var reportContents in RdlReportsContents)
            {
                foreach (var dataSet in reportContents.DataSets)
                {
                    // Datasets without a data source name or an external id cannot be matched and
                    // are skipped. A match overwrites the row's LinkedSourceId with whatever the
                    // resolver returns for that name.
                    if (!string.IsNullOrEmpty(dataSet.Query?.DataSourceName) && !string.IsNullOrEmpty(dataSet.MyExternalId))
                    {
                        if (rdlObjects.TryGetValue(dataSet.MyExternalId, out ObjectRow obj))
                        {
                            obj.LinkedSourceId = linkedSourceIdResolver.FindIdByName(dataSet.Query.DataSourceName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers columns in a fixed order: report fields, paginated report fields, dataset
        /// columns, paginated report dataset columns, dataflow columns, then dashboard columns.
        /// Each is wrapped as a synchronization object under the import database name, and the
        /// query and objectsToSynchronize arguments are not read. Processors are kept in fields so
        /// their warning lists reach ShowMessageOnFinalizingImport. Any exception discards all
        /// columns gathered so far and returns a failed result.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<ColumnSynchronizationObject> outColumns = new List<ColumnSynchronizationObject>();
            try
            {
                powerBiReportColumnsProcessor = new PowerBiReportsColumnsProcessor(SynchronizeParameters, WorkspaceId);
                (List<PowerBiColumn> powerBiReportColumns, List<SSRSReportColumn> rdlReportColumns) = powerBiReportColumnsProcessor.GetReportsColumns();
                foreach (var column in powerBiReportColumns)
                {
                    // Only the report and paginated report columns pass the index-length flag; the
                    // other sources use the constructor without it.
                    ColumnSynchronizationForPowerBiReportObject columnSynchronizationObject = new ColumnSynchronizationForPowerBiReportObject(column, GetCustomFieldsData(),
                        SynchronizeParameters.ImportDatabaseRow.Name, App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                    outColumns.Add(columnSynchronizationObject);
                }
                foreach (var column in rdlReportColumns)
                {
                    ColumnSynchronizationForPowerBiReportObject columnSynchronizationObject = new ColumnSynchronizationForPowerBiReportObject(column, GetCustomFieldsData(),
                        SynchronizeParameters.ImportDatabaseRow.Name, App.StaticData.IsDbVersionWith900BytesNonClusteredIndexLimit);
                    outColumns.Add(columnSynchronizationObject);
                }

                // The dataset processor receives this instance together with the cached Datasets
                // list.
                powerBiDatasetColumnsProcessor = new PowerBiDatasetsColumnsProcessor(this, SynchronizeParameters, Datasets);
                var datasetColumns = powerBiDatasetColumnsProcessor.GetDatasetColumns();
                foreach (PowerBiDatasetColumn column in datasetColumns)
                {
                    ColumnSynchronizationForPowerBiReportObject columnSynchronizationObject = new ColumnSynchronizationForPowerBiReportObject(column, GetCustomFieldsData(),
                        SynchronizeParameters.ImportDatabaseRow.Name);
                    outColumns.Add(columnSynchronizationObject);
                }

                // Paginated report dataset columns come only from the already loaded report
                // contents, with no further requests made here.
                powerBiRdlDatasetsColumnsProcessor = new PowerBiRdlDatasetsColumnsProcessor(RdlReportsContents);
                var rdlDatasetColumns = powerBiRdlDatasetsColumnsProcessor.GetRdlDatasetColumns();
                foreach (var column in rdlDatasetColumns)
                {
                    ColumnSynchronizationForPowerBiReportObject columnSynchronizationObject = new ColumnSynchronizationForPowerBiReportObject(column, GetCustomFieldsData(),
                        SynchronizeParameters.ImportDatabaseRow.Name);
                    outColumns.Add(columnSynchronizationObject);
                }

                powerBiDataflowColumnsProcessor = new PowerBiDataflowsColumnsProcessor(this, SynchronizeParameters, Dataflows);
                var dataflowColumns = powerBiDataflowColumnsProcessor.GetDataflowsColumns();
                foreach (PowerBiDatasetColumn column in dataflowColumns)
                {
                    ColumnSynchronizationForPowerBiReportObject columnSynchronizationObject = new ColumnSynchronizationForPowerBiReportObject(column, GetCustomFieldsData(),
                        SynchronizeParameters.ImportDatabaseRow.Name);
                    outColumns.Add(columnSynchronizationObject);
                }

                // Dashboard columns are read by workspace id rather than from the cached
                // Dashboards list.
                powerBiDashboardColumnsProcessor = new PowerBiDashboardsColumnsProcessor(SynchronizeParameters, WorkspaceId);
                var dashboardColumns = powerBiDashboardColumnsProcessor.GetDashboardsColumns();
                foreach (PowerBiDatasetColumn column in dashboardColumns)
                {
                    ColumnSynchronizationForPowerBiReportObject columnSynchronizationObject = new ColumnSynchronizationForPowerBiReportObject(column, GetCustomFieldsData(),
                        SynchronizeParameters.ImportDatabaseRow.Name);
                    outColumns.Add(columnSynchronizationObject);
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler?.Handle(exception, null, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, outColumns);
        }


        public override List<Classes.Synchronize.DataLineage.DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            // Built from the cached dataflows, reports and paginated report contents, plus the
            // dataset table rows filled by GetLinkedSources; the token goes both to the
            // constructor and to the call.
            powerBiLineage = new PowerBiLineagesProcessor(this, SynchronizeParameters, Dataflows, Reports, RdlReportsContents, datasetTablesRowsByExternalId, cancellationToken);
            return powerBiLineage.GetDataLineage(cancellationToken);
        }

        /// <summary>
        /// Reads the Admin activity events day by day, newest first, for report and dashboard
        /// views. Only events from this workspace are kept, and they become per-day metrics per
        /// report plus one viewer row per report and user. A permission error, a BadRequest before
        /// any day returned logs, or any other failure returns null, so no partial usage comes
        /// back. reportLikeObjectsInDB is not read.
        /// </summary>
        public override ReportsUsageContainer? GetReportsUsage(DateOnly? lastImportedUsageDate, List<Model.Data.Common.Objects.BaseDataObject> reportLikeObjectsInDB)
        {
            // Default window of 30 days counting today.
            int numberOfDays = 30;

            DateOnly today = DateOnly.FromDateTime(DateTime.Now);

            if (lastImportedUsageDate.HasValue)
            {
                // Example: a last import 5 days ago gives daysFromLastImport 5 and numberOfDays 6,
                // covering today back to the last imported day, which is fetched again. A gap of
                // 30 days or more keeps 30. A last date in the future gives zero or fewer days, so
                // the loop does not run and empty lists are returned.
                int daysFromLastImport = today.DayNumber - lastImportedUsageDate.Value.DayNumber;

                if (daysFromLastImport < 30) // we need to take up to 30 days to differentiate between last import times
                    numberOfDays = daysFromLastImport + 1;
            }

            // Each filter is requested on its own, with its own pagination.
            var filters = new List<string>() { "Activity eq 'ViewReport'", "Activity eq 'ViewDashboard'" };
            PowerBIClient client = PowerBiHelper.GetPowerBIClient(SynchronizeParameters);
            List<ReportUsageMetricsRow> reportUsageMetricsRows = new List<ReportUsageMetricsRow>();
            Dictionary<string, ReportViewerRow> reportViewerRowsDict = new Dictionary<string, ReportViewerRow>();

            // Becomes true only after a day yields log entries. Until then a BadRequest is treated
            // as a real failure and ends the whole usage import.
            bool wasTheFirstCallSuccessful = false;

            // These are declared outside the loop so the BadRequest handler can show the last
            // values sent.
            string startDateTimeString = null;
            string endDateTimeString = null;
            string filter = null;
            string continuationToken = null;

            try
            {
                for (int i = 0; i < numberOfDays; i++)
                {
                    // AAD activity logs
                    // can be from WorkspaceId but also from any other Power Bi Shared Services no matter the Workspace

                    DateOnly day = today.AddDays(-i);

                    // Day bounds are sent wrapped in single quotes, formatted with milliseconds
                    // and a literal Z suffix.
                    startDateTimeString = "'" + PowerBiHelper.StartOfDay(day).ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "'";
                    endDateTimeString = "'" + PowerBiHelper.EndOfDay(day).ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "'";

                    List<object> dayLogs = new List<object>();

                    foreach (string filterRow in filters)
                    {
                        filter = filterRow;
                        // Cleared so that each filter starts from its first page.
                        continuationToken = null;

                        while (true) // this goes to the next page if there is more logs for the given day and filter
                        {
                            ActivityEventResponse dayLog = null;
                            try
                            {
                                // The first page sends the date range and filter; later pages send
                                // only the continuation token.
                                dayLog = continuationToken == null
                                    ? client.Admin.GetActivityEvents(startDateTimeString, endDateTimeString, null, filter)
                                    : client.Admin.GetActivityEvents(null, null, continuationToken, null); // we need only the continuationToken to take the next page
                            }
                            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest && wasTheFirstCallSuccessful)
                            {
                                // Data for last consecutive 2-28 days are not available yet
                                if (!failedReportsUsageImportDates.Contains(day))
                                {
                                    // After a successful day, a BadRequest marks this day once and
                                    // ends paging for the current filter; the remaining filter and
                                    // older days are still requested.
                                    failedReportsUsageImportDates.Add(day);
                                }
                                break;
                            }
                            catch (Exception ex) // any other exception
                            {
                                // Other errors, and a BadRequest before any day succeeded, leave
                                // the loop and reach the outer handlers.
                                throw;
                            }


                            // A null response or a missing entity list adds nothing.
                            dayLogs.AddRange(dayLog?.ActivityEventEntities ?? (new List<object>()));
                            continuationToken = dayLog?.ContinuationToken; // if there is no more pages, this equals null

                            // A null or empty token means the last page for this filter was read.
                            if (continuationToken.IsNullOrEmpty())
                                break; // pagination is finished, no further need of call API

                            // The next request sends the token wrapped in single quotes.
                            continuationToken = "'" + continuationToken + "'"; // put quotation marks for the next request
                        }
                    }

                    // A day with no entries produces no rows and leaves wasTheFirstCallSuccessful
                    // unchanged.
                    if (!dayLogs.IsListNullOrEmpty())
                    {
                        // Entries are read as JObjects. Only those whose WorkspaceId equals this
                        // workspace's id string become one-day logs of report id and user key, and
                        // logs missing either value are dropped. The query is deferred, so it runs
                        // again for each of the two passes below.
                        var oneDayReportViews = dayLogs
                            .Select(usageActivity =>
                            {
                                if (usageActivity is JObject jObject && jObject.TryGetValue("WorkspaceId", out JToken jToken) && jToken.ToString() == WorkspaceId.ToString())
                                {
                                    // we are taking from the AAD only logs from our loaded Power Bi Workspace
                                    return new ReportUsageOneDayLog(
                                        PowerBiHelper.GetJObjectValueSafely(jObject, "ReportId"),
                                        PowerBiHelper.GetJObjectValueSafely(jObject, "UserKey")
                                    );
                                }
                                else
                                {
                                    return null;
                                }
                            })
                            .Where(reportLog => reportLog != null && // filter out next nulls (incorrect logs not to break up upper statement)
                                !reportLog.ReportId.IsNullOrEmpty() &&
                                !reportLog.UserId.IsNullOrEmpty());


                        // Prepare Report Usage Metrics RowsList
                        var reportUsageMetricsRow = oneDayReportViews
                            .GroupBy(reportLog => reportLog.ReportId)
                            .Select(reportLogGroup => new ReportUsageMetricsRow()
                            {
                                ReportExternalId = reportLogGroup.Key,
                                NumViews = reportLogGroup.Count(),
                                NumViewers = reportLogGroup
                                    .Select(reportLog => reportLog.UserId)
                                    .Distinct()
                                    .Count(),
                                StartDate = day,
                                EndDate = day
                            });
                        // One metrics row per report per day: NumViews counts events and
                        // NumViewers counts distinct user keys. For example, views of report R by
                        // users A, A and B on one day give NumViews 3 and NumViewers 2.
                        reportUsageMetricsRows.AddRange(reportUsageMetricsRow);


                        // Prepare Report Viewer RowsList
                        foreach (ReportUsageOneDayLog reportLog in oneDayReportViews)
                        {
                            // One viewer row per report and user pair across the whole range, with
                            // keys built as report id, colon, user id.
                            string key = reportLog.ReportId + ":" + reportLog.UserId;

                            if (!reportViewerRowsDict.TryGetValue(key, out ReportViewerRow reportViewerRow))
                            {
                                // The first match for a pair comes from the newest day with a
                                // view, since the days run from today backwards.
                                reportViewerRow = new ReportViewerRow()
                                {
                                    ReportExternalId = reportLog.ReportId,
                                    UserExternalId = reportLog.UserId,
                                    LastReportViewedDate = day // we are iterating backwards so the countructor with argument is not suitable
                                };
                            }
                            else
                            {
                                // Because days run backwards, a later match has an older day and
                                // does not replace the date. When the loop ends, LastReportViewedDate
                                // holds the most recent day in the range on which the user viewed the
                                // report.
                                if (day > reportViewerRow.LastReportViewedDate)
                                    reportViewerRow.LastReportViewedDate = day; // we are iterating backwards so the day will be the older than in previous iteration
                            }

                            // Stores new rows; for an existing row the same reference is written
                            // back.
                            reportViewerRowsDict[key] = reportViewerRow;
                        }
                        wasTheFirstCallSuccessful = true;
                    }
                }

                // Metrics hold one row per report and day, viewer rows one per report and user
                // pair.
                return new ReportsUsageContainer(reportUsageMetricsRows, reportViewerRowsDict.Values.ToList());
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized || ex.Response.StatusCode == System.Net.HttpStatusCode.Forbidden) // catch when admin consent is missing
            {
                // 401 and 403 show a permissions message in place of the exception and return
                // null.
                ExceptionHandler?.ShowMessageBox("Your account does not have the proper permissions to import usage reports. Contact your administrator.",
                    "Power Bi import issue");

                return null;
            }
            catch (HttpOperationException ex) when (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                // Reached when a BadRequest arrives before any day returned logs; shows the API
                // message together with the last request parameters.
                ExceptionHandler?.ShowMessageBox(
                    message: ex.Message + '\n' +
                        "Request parameters:\n" +
                        $"startDateTime={startDateTimeString}\n" +
                        $"endDateTime={endDateTimeString}\n" +
                        $"$filter={filter}\n" +
                        $"continuationToken={continuationToken}",
                    title: "Power Bi import issue"
                );

                return null;
            }
            catch (Exception exception) // any other exception
            {
                // Any other failure goes to the handler with a note that usage is skipped.
                ExceptionHandler?.Handle(exception, $"Reports usage will not be imported.", errorMessageCaption, ProgressManager);
                return null;
            }
        }

        /// <summary>
        /// Dependencies, triggers, unique constraints and parameters are not imported for Power BI;
        /// each of these returns an empty successful result.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }
        /// <summary>
        /// Builds table relationships for each API dataset that has a matching row in
        /// objectsToSynchronize, with ids compared case-insensitively. Relationships are read
        /// through the ADOMD helper by the stored row's Name, and tables through the metadata
        /// service by the API dataset's id and name. Unlike GetObjects and GetColumns, exceptions
        /// are not caught here and reach the caller.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<RelationSynchronizationObject> outRelations = new List<RelationSynchronizationObject>();

            foreach (Microsoft.PowerBI.Api.Models.Dataset dataset in Datasets)
            {
                ObjectRow datasetObject = objectsToSynchronize.FirstOrDefault(x => x.ExternalId != null && x.ExternalId.Equals(dataset.Id, StringComparison.InvariantCultureIgnoreCase));
                if (datasetObject == null)
                    continue;

                IEnumerable<Relationships> dataModelSchemaRelationships = PowerBiAdomdHelper.GetRelationships(SynchronizeParameters, datasetObject.Name);

                // A null metadata result or an empty table list skips the dataset.
                List<Tables> datasetTables = powerBiDatasetMetadataService.GetDatasetMetadata(dataset.Id, dataset.Name)?.Tables;

                if (datasetTables.IsNullOrEmpty())
                    continue;

                // Maps each model table ID to its stored table row, keeping only tables whose
                // external id, built from the dataset row and the table, was registered by
                // GetLinkedSources. ToDictionary throws if two kept tables share an ID.
                Dictionary<double, ObjectRow> dictDatasetTablesRows = datasetTables
                    .Where(table => datasetTablesRowsByExternalId.ContainsKey(PowerBiHelper.GetDatasetTableExternalId(datasetObject, table)))
                    .ToDictionary(
                    table => table.ID,
                    table => datasetTablesRowsByExternalId[PowerBiHelper.GetDatasetTableExternalId(datasetObject, table)]);
                // Nothing can be related when no table of this dataset is stored.
                if (dictDatasetTablesRows.IsNullOrEmpty())
                    continue;

                // Fetch all table details at once so all DAX queries finish, even if not all data will be needed
                Dictionary<double, TableDetails> dictTablesDetails = dictDatasetTablesRows.ToDictionary(
                    table => table.Key,
                    table =>
                    {
                        // Table IDs arrive as doubles, and Convert.ToInt32 rounds to the nearest
                        // integer, so a key of 12.0 becomes 12 for the column query.
                        int tableId = Convert.ToInt32(table.Key);

                        // Columns are keyed by their ID through the column cache, so repeated
                        // datasets reuse earlier reads; a duplicate column ID within one table
                        // would throw.
                        return new TableDetails()
                        {
                            TableRow = table.Value,
                            Columns = GetColumnsCache(table.Value.ExternalId, tableId, dataset).ToDictionary(col => col.ID)
                        };
                    });

                foreach (Relationships relation in dataModelSchemaRelationships)
                {
                    // Get TableDetails from Dictiorany =  List of tables, each containin its Name and list of contained Columns 
                    // from main datasetObject Key dictDatasetTablesRows is a TabeId and Value a row from Object Table 
                    // dictTabelsDetails contain all data from Dictionary one level deeper about Columns contained in Tables
                    if (dictTablesDetails.TryGetValue(relation.FromTableID, out var fromTableDetails) &&
                        dictTablesDetails.TryGetValue(relation.ToTableID, out var toTableDetails) &&
                        fromTableDetails.Columns.TryGetValue(relation.FromColumnID, out var fromColumn) &&
                        toTableDetails.Columns.TryGetValue(relation.ToColumnID, out var toColumn))
                    {
                        // A relation is emitted only when both tables and both columns resolve, so
                        // a relation from table 3 to table 7 is skipped if table 7 has no stored
                        // row. Column names use ExplicitName and fall back to InferredName, and
                        // both ends carry the import database name.
                        RelationSynchronizationObjectForPowerBiReportsAndDatasets relationSynchronizationObject = new RelationSynchronizationObjectForPowerBiReportsAndDatasets(
                            new PowerBiRelation(SynchronizeParameters.ImportDatabaseRow.Name,
                                fromTableDetails.TableRow.Name, fromColumn.ExplicitName ?? fromColumn.InferredName, relation.FromCardinality,
                                SynchronizeParameters.ImportDatabaseRow.Name,
                                toTableDetails.TableRow.Name, toColumn.ExplicitName ?? toColumn.InferredName, relation.ToCardinality),
                            GetCustomFieldsData());
                        outRelations.Add(relationSynchronizationObject);
                    }

                }
            }

            // Returns success even when no relation was built.
            return new RelationsSynchronizationResult(true, outRelations);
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
        /// Builds a numbered list of every problem category gathered during the import and shows it
        /// once. indicator starts at 1 and grows by one for each category present, so two
        /// categories produce items 1 and 2. The box appears only when indicator ended above 1.
        /// Processor fields that were never built are null and skipped by the null-conditional
        /// checks.
        /// </summary>
        public override void ShowMessageOnFinalizingImport()
        {
            StringBuilder sb = new StringBuilder("Following errors occurred during import: " + Environment.NewLine);
            int indicator = 1;

            // Report timeouts are tracked by the report columns processor, so they appear only if
            // GetColumns ran.
            if (powerBiReportColumnsProcessor?.reportsWithTimeouts?.Any() == true)
            {
                int count = powerBiReportColumnsProcessor.reportsWithTimeouts.Count;

                sb.AppendLine($"{indicator}. {PowerBiHelper.GetTimeoutMessage(count, "reports")}");
                indicator++;
            }

            if (datasetsWithTimeouts?.Any() == true)
            {
                int count = datasetsWithTimeouts.Count;

                sb.AppendLine($"{indicator}. {PowerBiHelper.GetTimeoutMessage(count, "datasets")}");
                indicator++;
            }

            // JSON reader failures are collected by the dataset columns processor during
            // GetColumns.
            if (powerBiDatasetColumnsProcessor?.datasetsWithJsonExceptions?.Any() == true)
            {
                int count = powerBiDatasetColumnsProcessor.datasetsWithJsonExceptions.Count;

                sb.AppendLine($"{indicator}. {PowerBiHelper.GetJsonReaderExceptionMessage(count, "datasets")}");
                indicator++;
            }

            if (powerBiDashboardColumnsProcessor?.dashboardsWithTimeouts?.Any() == true)
            {
                int count = powerBiDashboardColumnsProcessor.dashboardsWithTimeouts.Count;

                sb.AppendLine($"{indicator}. {PowerBiHelper.GetTimeoutMessage(count, "dashboards")}");
                indicator++;
            }

            if (dataflowsWithTimeouts?.Any() == true)
            {
                int count = dataflowsWithTimeouts.Count;

                sb.AppendLine($"{indicator}. {PowerBiHelper.GetTimeoutMessage(count, "dataflows")}");
                indicator++;
            }

            if (powerBiReportColumnsProcessor?.reportsWithParsingErrors?.Any() == true)
            {
                int count = powerBiReportColumnsProcessor.reportsWithParsingErrors.Count;

                sb.AppendLine($"{indicator}. Some details could not be parsed for {count} reports. " +
                    "Please <href=mailto:support@vendor.example>contact us.</href>");
                indicator++;
            }

            // The lineage error lists are read from the processor type itself, not through the
            // powerBiLineage field, so they do not depend on this instance.
            if (PowerBiLineagesProcessor.reportsWithLineageErrors?.Any() == true)
            {
                int count = PowerBiLineagesProcessor.reportsWithLineageErrors.Count;

                sb.AppendLine($"{indicator}. Lineage could not be determined for {count} reports. " +
                    "Please <href=mailto:support@vendor.example>contact us.</href>");
                indicator++;
            }

            if (PowerBiLineagesProcessor.datasetsWithLineageErrors?.Any() == true)
            {
                int count = PowerBiLineagesProcessor.datasetsWithLineageErrors.Count;

                sb.AppendLine($"{indicator}. Lineage could not be determined for {count} datasets. " +
                    "Please <href=mailto:support@vendor.example>contact us.</href>");
                indicator++;
            }

            if (failedReportsUsageImportDates?.Any() == true)
            {
                // Dates are listed as yyyy-MM-dd, comma separated, in the order they were
                // recorded, which is newest first.
                sb.AppendLine($"{indicator}. Reports usage data cannot be accesses from Admin API for days:\n" +
                    $"{string.Join(", ", failedReportsUsageImportDates.Select(x => x.ToString("yyyy-MM-dd")))}");
                indicator++;
            }

            if (indicator > 1)
            {
                ExceptionHandler?.ShowMessageBox(sb.ToString(), "Power Bi import issue");
            }
        }
    }
}
