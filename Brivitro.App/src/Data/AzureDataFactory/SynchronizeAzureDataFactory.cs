/*
 * Reads one Azure Data Factory through its management client and turns what it finds into catalog
 * content for an import. The imported content covers pipelines, design-time datasets, runtime
 * source and sink datasets, pipeline parameters, linked sources, columns and data lineage. The
 * factory lists are fetched lazily and cached in fields on first use, and AzureResources is built
 * from all of them on its first access. Most entry points go through AzureResources, so the first
 * of them to run pays for every listing call. GetColumns and the two lineage passes share several
 * concurrent per-id caches of parsed queries, procedures, tables, linked sources and
 * documentations. They also depend on LinkedSourceId values on object rows, which
 * GetLinkedSourcesForObjects fills by matching each runtime's linked service external id.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.AzureDataFactorySynapse;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Enums;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Log.Error;
using Brivitro.Model.Data.AzureDataFactory;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Model.Helpers;
using Brivitro.Shared;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using Microsoft.Azure.Management.DataFactory;
using Microsoft.Azure.Management.DataFactory.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Microsoft.Rest.Azure;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
#pragma warning disable CS0612
#pragma warning disable CS0618

namespace Brivitro.App.Data.AzureDataFactory
{
    /// <summary>
    /// Takes part in the generic synchronization flow by overriding the query-based base class.
    /// Object types that do not exist in a data factory, such as relations, triggers, constraints
    /// and dependencies, answer with empty successful results. The lazily filled list fields are
    /// written without locks. The per-id caches further down are concurrent dictionaries because
    /// the dataset-runtime lineage pass may run on several threads at once.
    /// </summary>
    class SynchronizeAzureDataFactory : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Built once in the constructor from the same parameters as the base class, and handed out
        /// unchanged through the Commands override.
        /// </summary>
        readonly SynchronizeAzureDataFactoryQueryCommands commands;
        /// <summary>
        /// Backing field for the lazily created client. It stays null until the first access of
        /// DataFactoryManagementClient, and it remains null for as long as the factory method keeps
        /// returning null.
        /// </summary>
        private DataFactoryManagementClient dataFactoryManagementClient;
        /// <summary>
        /// Each of these backing fields is null until its property loads it. Null means "not loaded
        /// yet", while an empty list means "loaded, and the factory has none". Nothing in the class
        /// resets them, so one instance reflects the factory as it was at first access.
        /// </summary>
        private List<DatasetResource> datasets;
        private List<PipelineResource> pipelines;
        private List<LinkedServiceResource> linkedServices;
        private List<DataFlowResource> dataFlows;
        private List<GlobalParameterResource> globalParameters;
        /// <summary>
        /// Stays null when run analysis is disabled, because the PipelineRuns getter returns before
        /// it reaches the assignment.
        /// </summary>
        private List<PipelineRunWithActivityRuns> pipelineRuns;
        /// <summary>
        /// Built once from the other lists and then reused by GetColumns, GetRuntimeDatasets,
        /// GetDataLineage, GetLinkedSources and GetLinkedSourcesForObjects.
        /// </summary>
        private AzureResources azureResources;

        /// <summary>
        /// Guard for CountObjects. It is an instance property, so a new synchronizer counts again
        /// even for the same factory.
        /// </summary>
        private bool CountObjectsExecuted { get; set; } = false;
        /// <summary>
        /// Param3 turns pipeline-run analysis on only when it parses as a boolean true. Missing or
        /// unparsable text means false.
        /// </summary>
        private bool AnalyzePipelineRuns => bool.TryParse(SynchronizeParameters.Param3, out var result) ? result : false;
        /// <summary>
        /// Param4 is the look-back window in days, and Param5 is passed on to AzureResources as the
        /// recent-runs count. Both fall back to 7 when they are missing or not a number.
        /// </summary>
        private int PipelineRunsLastDays => PrepareValue.ToInt(SynchronizeParameters.Param4) ?? 7;
        /// <summary>
        /// Passed as the last constructor argument of AzureResources; this class does nothing else
        /// with the number.
        /// </summary>
        private int PipelineRunsRecentRuns => PrepareValue.ToInt(SynchronizeParameters.Param5) ?? 7;
        /// <summary>
        /// Created on first use. If the factory method returns null, the value is not cached, so
        /// every access tries again and every caller must still check for null.
        /// </summary>
        private DataFactoryManagementClient DataFactoryManagementClient
        {
            get
            {
                // The null test is on the field, so a client created once is reused for every
                // listing and run query of this instance.
                if (dataFactoryManagementClient == null)
                {
                    // Host, database name and credentials all come from the connection stored in
                    // the synchronize parameters. The entry points that read the factory test this
                    // property for null first and return an unsuccessful or empty result, rather
                    // than calling into a missing client.
                    dataFactoryManagementClient = CommandsWithTimeout.AzureDataFactory(SynchronizeParameters.Connection);
                }
                return dataFactoryManagementClient;
            }
        }
        /// <summary>
        /// The lists below are loaded lazily from the factory and cached once loaded. While the
        /// client is null they return a fresh empty list without caching it, so a later access can
        /// still load the real data.
        /// </summary>
        private List<PipelineResource> Pipelines
        {
            get
            {
                // A factory with no pipelines caches an empty list here, and it is not queried
                // again on later accesses.
                if (pipelines == null)
                {
                    // Reading DataFactoryManagementClient here may itself create the client, so
                    // the first list access can also be the one that connects.
                    if (DataFactoryManagementClient == null)
                    {
                        return new List<PipelineResource>();
                    }
                    // Any service exception from the paging loop passes through this getter
                    // unchanged and reaches whichever entry point triggered the load.
                    // CountObjects, GetObjects and GetParameters catch it and report through the
                    // exception handler.
                    pipelines = GetAllPipelines();
                }
                return pipelines;
            }
        }
        /// <summary>
        /// Besides AzureResources, this list feeds CountObjects and GetDatasetsWithAzureAuth
        /// directly, so those entry points can trigger its load on their own.
        /// </summary>
        private List<DatasetResource> Datasets
        {
            get
            {
                // Same lazy pattern as Pipelines: the field, not the list length, decides whether
                // the factory is queried.
                if (datasets == null)
                {
                    if (DataFactoryManagementClient == null)
                    {
                        return new List<DatasetResource>();
                    }
                    datasets = GetAllDatasets();
                }
                return datasets;
            }
        }
        /// <summary>
        /// Linked services are read only through AzureResources in this class, where they become
        /// the linked service runtimes used by GetLinkedSources.
        /// </summary>
        private List<LinkedServiceResource> LinkedServices
        {
            get
            {
                if (linkedServices == null)
                {
                    if (DataFactoryManagementClient == null)
                    {
                        return new List<LinkedServiceResource>();
                    }
                    linkedServices = GetAllLinkedServices();
                }
                return linkedServices;
            }
        }
        /// <summary>
        /// Data flows are read only as an input to AzureResources; no entry point in this class
        /// lists them directly.
        /// </summary>
        private List<DataFlowResource> DataFlows
        {
            get
            {
                if (dataFlows == null)
                {
                    if (DataFactoryManagementClient == null)
                    {
                        return new List<DataFlowResource>();
                    }
                    dataFlows = GetAllDataFlows();
                }
                return dataFlows;
            }
        }
        /// <summary>
        /// Global parameters are read only as an input to AzureResources. There they are presumably
        /// used to evaluate expressions, but no code in this class touches them after that.
        /// </summary>
        private List<GlobalParameterResource> GlobalParameters
        {
            get
            {
                if (globalParameters == null)
                {
                    if (DataFactoryManagementClient == null)
                    {
                        return new List<GlobalParameterResource>();
                    }
                    globalParameters = GetAllGlobalParameters();
                }
                return globalParameters;
            }
        }
        /// <summary>
        /// Run history is fetched only when Param3 enables it; otherwise every access returns an
        /// empty list and no query is made.
        /// </summary>
        private List<PipelineRunWithActivityRuns> PipelineRuns
        {
            get
            {
                // Param3 is read again on every access. A call made while analysis is off returns
                // an empty list and caches nothing, so a later call can still load the runs.
                if (!AnalyzePipelineRuns)
                {
                    return new List<PipelineRunWithActivityRuns>();
                }
                // Once loaded, the runs are cached even if Param3 or Param4 change afterwards; the
                // window is fixed at the first load.
                if (pipelineRuns == null)
                {
                    if (DataFactoryManagementClient == null)
                    {
                        return new List<PipelineRunWithActivityRuns>();
                    }
                    // PipelineRunsLastDays is read at this moment. With Param4 missing, the query
                    // covers the last 7 days.
                    pipelineRuns = GetPipelineRuns(PipelineRunsLastDays);
                }
                return pipelineRuns;
            }
        }
        /// <summary>
        /// The first access builds AzureResources from all the lazily loaded lists. That first
        /// access therefore triggers every factory listing call, plus the run queries when they are
        /// enabled.
        /// </summary>
        private AzureResources AzureResources
        {
            get
            {
                if (azureResources == null)
                {
                    // Argument order matters: the constructor receives pipelines, datasets, linked
                    // services, data flows, runs, global parameters and then the recent-runs
                    // count. Each list property triggers its own lazy load while this line is
                    // evaluated.
                    azureResources = new AzureResources(Pipelines, Datasets, LinkedServices, DataFlows, PipelineRuns, GlobalParameters, PipelineRunsRecentRuns);
                }
                return azureResources;
            }
        }
        /// <summary>
        /// Exposes the commands object built in the constructor. The base synchronization code
        /// reaches the factory-specific query commands through this override.
        /// </summary>
        public override SynchronizeAzureDataFactoryQueryCommands Commands => commands;
        /// <summary>
        /// The caches below are shared by the parallel lineage workers and by GetColumns. A lookup
        /// followed by an indexer write can compute the same entry twice under concurrency; the
        /// later write replaces the earlier one, and both hold equivalent data.
        /// </summary>
        private readonly ConcurrentDictionary<int, Parsers.Domain.Statements.Query> storedProcedureQueryByDatasetId =
     new ConcurrentDictionary<int, Parsers.Domain.Statements.Query>();

        /// <summary>
        /// Keyed by the dataset table id. It stores the parsed query together with whether its body
        /// starts with "SELECT * ".
        /// </summary>
        private readonly ConcurrentDictionary<int, (Parsers.Domain.Statements.Query Query, bool IsSelectStarModified)>
            datasetQueryByDatasetId =
                new ConcurrentDictionary<int, (Parsers.Domain.Statements.Query Query, bool IsSelectStarModified)>();

        /// <summary>
        /// Keyed by catalog database id. Each entry holds the procedures of that database as
        /// returned for the Procedure object type. Both the GetColumns stored-procedure branch and
        /// the lineage stored-procedure branch read and fill it, so a database is loaded at most
        /// once per instance unless two threads race.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<BaseDataObject>> proceduresByDatabaseId =
            new ConcurrentDictionary<int, List<BaseDataObject>>();

        /// <summary>
        /// In the shown code the key is always SynchronizeParameters.DatabaseId, and the value
        /// lists the ADFSourceDataset tables of the imported database. The query branches of
        /// GetColumns and of the lineage pass use it to find a dataset's stored row by external id.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<TableByDatabaseIdObject>> tablesByDatabaseId =
            new ConcurrentDictionary<int, List<TableByDatabaseIdObject>>();

        /// <summary>
        /// Keyed by linked source id. It saves a repository call when many datasets share one
        /// linked source in the lineage SQL branches. A null linked source returned by the
        /// repository is cached too.
        /// </summary>
        private readonly ConcurrentDictionary<int, LinkedSourceObject> linkedSourcesById =
            new ConcurrentDictionary<int, LinkedSourceObject>();

        /// <summary>
        /// Keyed by the linked source's source database id. The documentation object found here is
        /// what allows a SQL data flow generator to be built; a null entry means no flows are
        /// generated for that database.
        /// </summary>
        private readonly ConcurrentDictionary<int, DocumentationObject> documentationObjectByDatabaseId =
            new ConcurrentDictionary<int, DocumentationObject>();

        /// <summary>
        /// ShowMessageOnFinalizingImport reads this list and joins the names with commas into one
        /// warning. It is a plain list, not a concurrent collection.
        /// </summary>
        private List<string> DatasetNamesWithDeserializationErrors { get; set; } = new List<string>();

        public SynchronizeAzureDataFactory(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            // The constructor does no network work; the client and all the factory lists are
            // created later, on first use.
            commands = new SynchronizeAzureDataFactoryQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// Each Get… lister below follows the page links until the service returns no next link, so
        /// the result holds every item in the factory. Host is used as the resource group and
        /// DatabaseName as the factory name.
        /// </summary>
        private List<GlobalParameterResource> GetAllGlobalParameters()
        {
            List<GlobalParameterResource> result = new List<GlobalParameterResource>();
            // A null link makes the first iteration call ListByFactory with the resource group and
            // factory name. Later iterations pass only the link returned by the previous page.
            string nextPageLink = null;
            do
            {
                IPage<GlobalParameterResource> page = String.IsNullOrEmpty(nextPageLink) ?
                    DataFactoryManagementClient.GlobalParameters.ListByFactory(SynchronizeParameters.Host, SynchronizeParameters.DatabaseName) :
                    DataFactoryManagementClient.GlobalParameters.ListByFactoryNext(nextPageLink);
                // Items are added before the link is checked, so a final page that carries items
                // and no link still contributes its items.
                result.AddRange(page);
                nextPageLink = page.NextPageLink;
            } while (!string.IsNullOrWhiteSpace(nextPageLink));
            return result;
        }
        private List<DatasetResource> GetAllDatasets()
        {
            List<DatasetResource> result = new List<DatasetResource>();
            // Paging follows the same scheme as GetAllGlobalParameters, starting from a null link.
            string nextPageLink = null;
            do
            {
                // A blank or whitespace link counts as "first page" here, and as "no more pages"
                // in the loop condition.
                IPage<DatasetResource> page = string.IsNullOrWhiteSpace(nextPageLink) ?
                    DataFactoryManagementClient.Datasets.ListByFactory(SynchronizeParameters.Host, SynchronizeParameters.DatabaseName) :
                    DataFactoryManagementClient.Datasets.ListByFactoryNext(nextPageLink);
                result.AddRange(page);
                nextPageLink = page.NextPageLink;
            } while (!string.IsNullOrWhiteSpace(nextPageLink));
            return result;
        }
        private List<PipelineResource> GetAllPipelines()
        {
            List<PipelineResource> result = new List<PipelineResource>();
            // The full pipeline list is read before any filtering; object filters are applied
            // later, in GetPipelinesWithAzureAuth.
            string nextPageLink = null;
            do
            {
                // Each call returns one page of pipeline resources, including their activities and
                // parameters. GetParameters later reads those parameters without another service
                // call.
                IPage<PipelineResource> page = string.IsNullOrWhiteSpace(nextPageLink) ?
                    DataFactoryManagementClient.Pipelines.ListByFactory(SynchronizeParameters.Host, SynchronizeParameters.DatabaseName) :
                DataFactoryManagementClient.Pipelines.ListByFactoryNext(nextPageLink);
                result.AddRange(page);
                nextPageLink = page.NextPageLink;
            } while (!string.IsNullOrWhiteSpace(nextPageLink));
            return result;
        }
        private List<LinkedServiceResource> GetAllLinkedServices()
        {
            List<LinkedServiceResource> result = new List<LinkedServiceResource>();
            // Linked services are read in full. Matching to catalog databases happens later, in
            // GetLinkedSources.
            string nextPageLink = null;
            do
            {
                IPage<LinkedServiceResource> page = string.IsNullOrWhiteSpace(nextPageLink) ?
                    DataFactoryManagementClient.LinkedServices.ListByFactory(SynchronizeParameters.Host, SynchronizeParameters.DatabaseName) :
                DataFactoryManagementClient.LinkedServices.ListByFactoryNext(nextPageLink);
                // An empty page with a next link keeps the loop going, so empty intermediate pages
                // are tolerated.
                result.AddRange(page);
                nextPageLink = page.NextPageLink;
            } while (!string.IsNullOrWhiteSpace(nextPageLink));
            return result;
        }
        private List<DataFlowResource> GetAllDataFlows()
        {
            List<DataFlowResource> result = new List<DataFlowResource>();
            // Data flows use the same paging loop, and like the other lists they are read once per
            // instance through the DataFlows property.
            string nextPageLink = null;
            do
            {
                IPage<DataFlowResource> page = string.IsNullOrWhiteSpace(nextPageLink) ?
                    DataFactoryManagementClient.DataFlows.ListByFactory(SynchronizeParameters.Host, SynchronizeParameters.DatabaseName) :
                DataFactoryManagementClient.DataFlows.ListByFactoryNext(nextPageLink);
                // The loop ends only when the service stops sending a link. A service error thrown
                // mid-way discards the pages read so far, because the result is returned only at
                // the end.
                result.AddRange(page);
                nextPageLink = page.NextPageLink;
            } while (!string.IsNullOrWhiteSpace(nextPageLink));
            return result;
        }
        /// <summary>
        /// Collects the succeeded pipeline runs in the last `days` days, each together with its
        /// activity runs. The window is measured from local now. For example, days = 7 covers from
        /// now minus 7 days up to now.
        /// </summary>
        private List<PipelineRunWithActivityRuns> GetAllPipelineRuns(int days)
        {

            List<PipelineRunWithActivityRuns> result = new List<PipelineRunWithActivityRuns>();
            string nextPageLink = null;
            do
            {
                // Only pipeline runs whose Status equals "Succeeded" are requested; failed,
                // cancelled and in-progress runs never reach AzureResources.
                string operand = "Status";
                string @operator = "Equals";
                RunQueryFilter runFilterParameters = new RunQueryFilter(operand, @operator, new List<string>() { "Succeeded" });
                // startTime and endTime are taken from DateTime.Now inside the loop, so they are
                // recomputed for each page of runs.
                DateTime startTime = DateTime.Now.AddDays(-days);
                DateTime endTime = DateTime.Now;
                // The continuation token travels inside the filter parameters. Each page therefore
                // rebuilds them with the token from the previous response, and the loop ends when
                // no token comes back.
                RunFilterParameters parameters = new RunFilterParameters(startTime, endTime, nextPageLink, new List<RunQueryFilter> { runFilterParameters }, null);
                // One query per page, scoped by resource group (Host) and factory name
                // (DatabaseName). The continuation token in parameters selects the page.
                PipelineRunsQueryResponse queryByFactoryResult = DataFactoryManagementClient.PipelineRuns.QueryByFactory(SynchronizeParameters.Host, SynchronizeParameters.DatabaseName, parameters);
                // A missing response or value list ends paging and keeps the runs collected so
                // far, instead of failing the whole read.
                if (queryByFactoryResult == null || queryByFactoryResult.Value == null)
                {
                    break;
                }
                // For every succeeded run, its activity runs are fetched with a separate paged
                // query keyed by the run's RunId. A window holding many runs therefore issues at
                // least one extra call per run.
                foreach (var item in queryByFactoryResult.Value)
                {
                    // The activity runs query uses the same time window and "Succeeded" status
                    // filter, with its own continuation token, and is paged until no token
                    // comes back.
                    List<ActivityRun> activityRuns = new List<ActivityRun>();
                    // A fresh token for each pipeline run, so paging through one run's activities
                    // never leaks into the next run.
                    string activityContinuationToken = null;
                    do
                    {
                        RunFilterParameters activityParameters = new RunFilterParameters(startTime, endTime, activityContinuationToken, new List<RunQueryFilter> { runFilterParameters }, null);
                        // The same status filter object is reused, so only succeeded activity runs
                        // are collected for each pipeline run.
                        ActivityRunsQueryResponse queryResponse = DataFactoryManagementClient.ActivityRuns.QueryByPipelineRun(SynchronizeParameters.Host, SynchronizeParameters.DatabaseName, item.RunId, activityParameters);
                        // A null response or value list adds nothing. Its missing token then ends
                        // this inner loop, and the pipeline run is kept with whatever activities
                        // were gathered.
                        if (queryResponse?.Value != null)
                        {
                            activityRuns.AddRange(queryResponse.Value);
                        }
                        activityContinuationToken = queryResponse?.ContinuationToken;
                    } while (!string.IsNullOrWhiteSpace(activityContinuationToken));
                    // A run is recorded even when no activity runs were found, with an empty
                    // activity list.
                    result.Add(new PipelineRunWithActivityRuns(item, activityRuns));
                }
                // The null-conditional is redundant after the earlier null break, but it is
                // harmless; a null token ends the outer loop.
                nextPageLink = queryByFactoryResult?.ContinuationToken;
            } while (!string.IsNullOrWhiteSpace(nextPageLink));

            return result;
        }
        private List<PipelineRunWithActivityRuns> GetPipelineRuns(int days)
        {
            // Same client guard as the PipelineRuns getter. It lets this method be called directly
            // without risking a call on a missing client.
            if (DataFactoryManagementClient == null)
            {
                return new List<PipelineRunWithActivityRuns>();
            }
            return GetAllPipelineRuns(days);
        }
        #region Import objects
        /// <summary>
        /// Runs only once per instance; repeated calls report success without recounting. Source
        /// and sink datasets are reported with a fixed count of 1, whatever their real number.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            // A second call after a successful count returns true at once, without touching the
            // factory or reporting counts again.
            if (CountObjectsExecuted)
            {
                return true;
            }

            try
            {
                // A missing client makes counting fail without an exception, and the flag stays
                // false so a later call can try again.
                if (DataFactoryManagementClient == null)
                {
                    return false;
                }
                // Reading Pipelines.Count loads and caches every pipeline. The later object
                // listing therefore reuses the same data instead of querying again.
                ReadCount(SharedObjectTypeEnum.ObjectType.ADFPipeline, Pipelines.Count);
                // Reading Datasets here loads and caches the design-time dataset list in the same
                // way.
                ReadCount(SharedObjectTypeEnum.ObjectType.ADFDataset, Datasets.Count);
                ReadCount(SharedObjectTypeEnum.ObjectType.ADFSourceDataset, 1);
                ReadCount(SharedObjectTypeEnum.ObjectType.ADFSinkDataset, 1);

                // Set only after every count succeeded, so a failed attempt is tried again on the
                // next call.
                CountObjectsExecuted = true;
                return true;
            }
            catch (Exception ex)
            {
                // The exception handler is optional. When it is null the error is swallowed
                // silently and only the false result remains.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }
        }

        /// <summary>
        /// Dispatches on the filter object type. Types not listed here return an unsuccessful
        /// result, not an empty successful one.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            try
            {
                if (DataFactoryManagementClient == null)
                {
                    return new ObjectsSynchronizationResult(false);
                }

                // The filter object type from the import query decides which of the four listings
                // runs; exactly one branch is taken per call.
                if (query.ObjectType == Shared.Enums.FilterObjectTypeEnum.FilterObjectType.ADFDataset)
                {
                    // Design-time datasets come straight from the factory's dataset resources and
                    // carry no runtime information.
                    return GetDatasetsWithAzureAuth(query.ObjectType);
                }
                else if (query.ObjectType == Shared.Enums.FilterObjectTypeEnum.FilterObjectType.ADFPipeline)
                {
                    // Pipelines come from the cached pipeline resources, one catalog object per
                    // pipeline.
                    return GetPipelinesWithAzureAuth(query.ObjectType);
                }
                else if(query.ObjectType == Shared.Enums.FilterObjectTypeEnum.FilterObjectType.ADFSourceDataset)
                {
                    // Source and sink datasets are read from AzureResources, so this branch
                    // triggers building it, including the run queries when they are enabled.
                    return GetRuntimeDatasets(query.ObjectType, Helpers.AzureDataFactorySynapse.DatasetTypeEnum.Source);
                }
                else if(query.ObjectType == Shared.Enums.FilterObjectTypeEnum.FilterObjectType.ADFSinkDataset)
                {
                    return GetRuntimeDatasets(query.ObjectType, Helpers.AzureDataFactorySynapse.DatasetTypeEnum.Sink);
                }
                else
                {
                    return new ObjectsSynchronizationResult(false);
                }
            }
            catch (Exception ex)
            {
                // Unlike CountObjects and GetParameters, this handler call passes a null message,
                // so the handler receives only the exception itself.
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }
        }
        /// <summary>
        /// Produces columns for runtime source and sink datasets and for every design-time dataset.
        /// Runtimes without a dataset or an object name are skipped.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            // Columns from all branches go into this one list, which is returned with a successful
            // result even when it stays empty.
            var resultColumns = new List<ColumnSynchronizationObject>();
            // The null test on AzureResources forces it to be built. The checks on its
            // DatasetRuntimes and Datasets make sure both loops below have something to enumerate.
            if (DataFactoryManagementClient == null || AzureResources?.DatasetRuntimes == null || AzureResources?.Datasets == null)
            {
                return new ColumnsSynchronizationResult(false);
            }

            var dbContext = new ExtendedDataLineageContext();
            dbContext.DatabasesList = App.StaticData.UnitOfWork.Database.GetData();

            // Runtime datasets come first; one runtime contributes to at most one of the source or
            // sink branches, chosen by its DatasetType.
            foreach (var datasetRuntime in AzureResources.DatasetRuntimes)
            {
                // The object name is required because it becomes the TableName of every column
                // produced below.
                if (datasetRuntime?.Dataset != null && !string.IsNullOrEmpty(datasetRuntime?.ObjectName))
                {
                    // Any dataset type other than Source or Sink maps to null, which matches
                    // neither branch below, so such runtimes add no columns.
                    SharedObjectTypeEnum.ObjectType? objectType = datasetRuntime.DatasetType switch
                    {
                        DatasetTypeEnum.Source => SharedObjectTypeEnum.ObjectType.ADFSourceDataset,
                        DatasetTypeEnum.Sink => SharedObjectTypeEnum.ObjectType.ADFSinkDataset,
                        _ => null,
                    };
                    if (objectType == SharedObjectTypeEnum.ObjectType.ADFSourceDataset)
                    {
                        // With no source query, the columns come from the dataset definition. When
                        // the definition has no columns, they are taken from the matching table in
                        // the linked source.
                        if (datasetRuntime.SourceQuery == null || datasetRuntime.SourceQuery.SourceQueryType == SourceQueryType.None)
                        {
                            // An empty column list is treated the same as a missing one and sends
                            // the code to the catalog lookup.
                            if (datasetRuntime.Dataset.Columns == null || datasetRuntime.Dataset.Columns.Count == 0)
                            {
                                // The object row is matched on both external id and object type,
                                // so a source and a sink sharing an external id stay separate.
                                ObjectRow currentObjectRow = objectsToSynchronize
                                    .FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId && x.ObjectTypeValue == objectType);
                                if (currentObjectRow != null)
                                {
                                    // The linked source id on the object row decides which catalog
                                    // tables are candidates. Without one assigned by
                                    // GetLinkedSourcesForObjects, this lookup has nothing to
                                    // match.
                                    var tablesForLinkedSourceId =
                                        LinkedSourcesHelper.GetTablesForLinkedSourceId(currentObjectRow.LinkedSourceId);

                                    // The schema/name match is tried first. For file datasets it
                                    // is replaced by a location-prefix match, and then by the
                                    // first location matching the date pattern built from the
                                    // name. The last match found wins.
                                    var filter = DataFlowHelpersShared.ConnectionPredicate(datasetRuntime.Schema, datasetRuntime.Name);
                                    // With no match this is null, and the code below may still
                                    // find a table for file datasets.
                                    var tableInDb = tablesForLinkedSourceId.Where(filter).FirstOrDefault();

                                    if (datasetRuntime.IsFile)
                                    {
                                        // The prefix test ignores case. For example, a dataset
                                        // name "sales/2024" matches a stored location
                                        // "Sales/2024/01/data.csv".
                                        tableInDb = tablesForLinkedSourceId.FirstOrDefault(o => !string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(datasetRuntime.Name, StringComparison.OrdinalIgnoreCase));

                                        // The runtime name becomes a date-aware pattern, so paths
                                        // with concrete dates can match a name that contains date
                                        // placeholders.
                                        string regexPattern = DateRegexGenerator.GenerateDateRegexFromPattern(datasetRuntime.Name);

                                        try
                                        {
                                            // An invalid pattern throws here, before any location
                                            // is tested. The catch below then keeps whatever the
                                            // prefix match found.
                                            var regex = new Regex(regexPattern);

                                            foreach (var o in tablesForLinkedSourceId)
                                            {
                                                // Tables without a location are skipped. The first
                                                // location that matches ends the loop.
                                                if (o.Location != null && regex.IsMatch(o.Location))
                                                {
                                                    tableInDb = o;
                                                    break;
                                                }
                                            }
                                        }
                                        catch (RegexParseException ex)
                                        {
                                            ErrorLog.WriteExecutionLog($"{Environment.NewLine}Error in Azure Data Factory Expressions interpreting{Environment.NewLine}Exception message: " +
                                                $"{ex}{Environment.NewLine}" + ex.Message);
                                        }
                                    }

                                    // When no table matched, this source dataset gets no columns,
                                    // and nothing is logged for it.
                                    if (tableInDb != null)
                                    {
                                        // The catalog columns are copied with their stored ordinal
                                        // positions, lengths, nullability and descriptions, but
                                        // they are attached to the dataset's external id and name.
                                        var columns = App.StaticData.UnitOfWork.Column.GetDataByTable(tableInDb.Id);

                                        foreach (ColumnObject column in columns)
                                        {
                                            // Catalog-based columns carry no Level, Path or
                                            // subtype, unlike the columns built from dataset
                                            // definitions.
                                            ColumnSynchronizationObject resultColumn = new ColumnSynchronizationObject
                                            {
                                                Name = column.Name,
                                                DatabaseName = SynchronizeParameters.DatabaseName,
                                                TableExternalId = datasetRuntime.ExternalId,
                                                TableName = datasetRuntime.ObjectName,
                                                TableSchema = string.Empty,
                                                Position = column.OrdinalPosition,
                                                DataLength = column.DataLength,
                                                Datatype = column.Datatype,
                                                Description = column.Description,
                                                IsComputed = column.IsComputed,
                                                IsIdentity = column.IsIdentity,
                                                Nullable = column.Nullable,
                                                TableType = SharedObjectTypeEnum.TypeToString(objectType)
                                            };
                                            resultColumns.Add(resultColumn);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Columns without a name or position get a 1-based counter. For
                                // example, the third unnamed column becomes "column_3" at position
                                // 3.
                                int counter = 1;
                                // A definition's column list is used as it stands. Given positions
                                // are kept, and only missing positions fall back to the counter.
                                foreach (Helpers.AzureDataFactorySynapse.Models.Column column in datasetRuntime.Dataset.Columns)
                                {
                                    // Level defaults to 1 and Path is kept as given, so nested
                                    // structures described by the definition keep their hierarchy.
                                    ColumnSynchronizationObject resultColumn = new ColumnSynchronizationObject
                                    {
                                        Name = column.Name ?? $"column_{counter}",
                                        DatabaseName = SynchronizeParameters.DatabaseName,
                                        TableExternalId = datasetRuntime.ExternalId,
                                        TableName = datasetRuntime.ObjectName,
                                        TableSchema = string.Empty,
                                        Position = column.Position ?? counter,
                                        Datatype = column.DataType,
                                        Level = column.Level ?? 1,
                                        Path = column.Path,
                                        TableType = SharedObjectTypeEnum.TypeToString(objectType),
                                        Type = SharedObjectSubtypeEnum.TypeToString(
                    SharedObjectTypeEnum.ObjectType.Column,
                    column.Subtype
                )
                                    };
                                    resultColumns.Add(resultColumn);
                                    counter++;
                                }
                            }
                        }
                        else if (datasetRuntime.SourceQuery.SourceQueryType == SourceQueryType.StoredProcedure)
                        {
                            // Stored-procedure sources are matched to their object row the same
                            // way as plain sources: by external id and the ADFSourceDataset type.
                            ObjectRow currentObjectRow = objectsToSynchronize
                                .FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId && x.ObjectTypeValue == objectType);

                            if (currentObjectRow != null)
                            {
                               
                                // Only the first database of the linked source is searched for the
                                // procedure.
                                var sourceDatabase = LinkedSourcesHelper.GetDatabasesForLinkedSourceId(currentObjectRow.LinkedSourceId)
                                .FirstOrDefault();

                                // A linked source without databases leaves the dataset without
                                // columns.
                                if (sourceDatabase != null)
                                {
                                    // Procedures are loaded once per database and reused for every
                                    // dataset that points at the same database.
                                    if (!proceduresByDatabaseId.TryGetValue(sourceDatabase.DatabaseId, out var procedures))
                                    {
                                        // Procedures are loaded through the shared application
                                        // unit of work and filtered to the Procedure object type.
                                        procedures = App.StaticData.UnitOfWork.Procedure.GetProceduresByDatabase(sourceDatabase.DatabaseId, SharedObjectTypeEnum.ObjectType.Procedure);
                                        // The indexer overwrites any entry another thread stored
                                        // in between; both threads load the same data.
                                        proceduresByDatabaseId[sourceDatabase.DatabaseId] = procedures;
                                    }
                                    // The source query value holds the procedure reference. A bare
                                    // name is qualified with the linked database's default schema.
                                    var procedureName = ExtractSchemaAndProcedure(datasetRuntime.SourceQuery.Value,
                                        sourceDatabase.DefaultSchema);

                                    // Both parts empty means the reference did not match the
                                    // expected name format. In that case no procedure lookup is
                                    // tried.
                                    if (!string.IsNullOrEmpty(procedureName.Schema) ||
                                        !string.IsNullOrEmpty(procedureName.Procedure))
                                    {
                                        // Schema and name are compared with ordinal string
                                        // equality. A reference differing only in case, such as
                                        // "DBO" against "dbo", finds no procedure.
                                        var procedureData = procedures
                                            .FirstOrDefault(p =>
                                                p.Schema == procedureName.Schema && p.Name == procedureName.Procedure);

                                        if (procedureData != null)
                                        {
                                            // The key is the procedure's Id, so datasets that call
                                            // the same procedure parse its definition only once.
                                            if (!storedProcedureQueryByDatasetId.TryGetValue(procedureData.Id,
                                                    out var datasetQuery))
                                            {
                                                // A null result is cached as well, so a procedure
                                                // that cannot be parsed is not parsed again by later
                                                // datasets or by the lineage pass.
                                                datasetQuery = ExtractQueryForStoredProcedure(procedureData);
                                                storedProcedureQueryByDatasetId[procedureData.Id] = datasetQuery;
                                            }

                                            // A null query means the procedure definition was
                                            // missing, could not be parsed, or did not end in a
                                            // query. Such datasets get no columns.
                                            if (datasetQuery != null)
                                            {
                                                var counter = 1;
                                                // Positions here always come from the counter,
                                                // starting at 1, because parsed result columns carry
                                                // no position.
                                                foreach (var column in datasetQuery.ResultColumns)
                                                {
                                                    var resultColumn = new ColumnSynchronizationObject
                                                    {
                                                        Name = column.Name ?? $"column_{counter}",
                                                        DatabaseName = SynchronizeParameters.DatabaseName,
                                                        TableExternalId = datasetRuntime.ExternalId,
                                                        TableName = datasetRuntime.ObjectName,
                                                        TableSchema = string.Empty,
                                                        Position = counter,
                                                        Datatype = column.DataType,
                                                        Level = 1,
                                                        Path = string.Empty,
                                                        TableType = SharedObjectTypeEnum.TypeToString(objectType),
                                                        Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.QuerySource)
                                                    };
                                                    resultColumns.Add(resultColumn);
                                                    counter++;
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else if (datasetRuntime.SourceQuery.SourceQueryType == SourceQueryType.Query)
                        {
                            // Query sources need both the object row, which gives the linked
                            // source, and the stored dataset table, which gives the query text.
                            ObjectRow currentObjectRow = objectsToSynchronize
                                .FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId && x.ObjectTypeValue == objectType);
                            if (currentObjectRow != null)
                            {
                                // The first dataset that reaches this branch loads the table list
                                // of the imported database; every later one reuses it.
                                if (!tablesByDatabaseId.TryGetValue(SynchronizeParameters.DatabaseId, out var tables))
                                {
                                    tables = App.StaticData.UnitOfWork.Table.GetTablesByDatabase(SynchronizeParameters.DatabaseId,
                                        SharedObjectTypeEnum.ObjectType.ADFSourceDataset);
                                    tablesByDatabaseId[SynchronizeParameters.DatabaseId] = tables;
                                }
                                // The runtime's external id picks the stored row whose Definition
                                // holds the query text saved by GetRuntimeDatasets.
                                var tableData = tables.FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId);
                                // Query-based datasets need their own stored table row to read the
                                // query text from. Without one, or without a linked database, the
                                // dataset is skipped with no columns.
                                if (tableData == null)
                                {
                                    // continue moves to the next runtime dataset without adding
                                    // columns.
                                    continue;
                                }
                                // Only the first database of the linked source supplies the
                                // default schema used in the select-star branch.
                                var sourceDatabase = LinkedSourcesHelper.GetDatabasesForLinkedSourceId(currentObjectRow.LinkedSourceId)
                                    .FirstOrDefault();
                                if (sourceDatabase == null)
                                {
                                    continue;
                                }
                                // Candidate tables for a select-star query are the catalog tables
                                // of the dataset's linked source.
                                var tablesForLinkedSourceId =
                                    LinkedSourcesHelper.GetTablesForLinkedSourceId(currentObjectRow.LinkedSourceId);
                                // The cache key is the stored dataset row's Id. A failed parse is
                                // cached as (null, false) and skipped below.
                                if (!datasetQueryByDatasetId.TryGetValue(tableData.Id, out var datasetQuery))
                                {
                                    // ExtractQuery keeps only the first statement, and only when
                                    // it is a query.
                                    datasetQuery = ExtractQuery(tableData);
                                    datasetQueryByDatasetId[tableData.Id] = datasetQuery;
                                }
                                // A null query means missing text, a parse failure, or a first
                                // statement that is not a query.
                                if (datasetQuery.Query == null)
                                {
                                    continue;
                                }

                                // For "SELECT * " queries the parser's result columns cannot be
                                // used, so the columns of each referenced table are copied
                                // instead. The counter keeps running across tables: two tables
                                // with 3 and 2 columns give positions 1 to 5.
                                if (datasetQuery.IsSelectStarModified)
                                {
                                    var counter = 1;
                                    // Each table named in the query is resolved separately. Tables
                                    // that cannot be found in the linked source add nothing and do
                                    // not advance the counter.
                                    foreach (var table in datasetQuery.Query.Tables)
                                    {
                                        // A table written without a schema in the query is looked
                                        // up under the first linked database's default schema. For
                                        // example, "FROM orders" with default schema "dbo"
                                        // searches for dbo.orders.
                                        var filter = DataFlowHelpersShared.ConnectionPredicate(
                                            string.IsNullOrWhiteSpace(table.Identifier?.Schema)
                                                ? sourceDatabase.DefaultSchema
                                                : table.Identifier?.Schema, table.Identifier?.Name);
                                        // Only the first catalog table matching the predicate is
                                        // used for each referenced table.
                                        var tableInDb = tablesForLinkedSourceId
                                            .Where(filter)
                                            .FirstOrDefault();

                                        if (tableInDb != null)
                                        {
                                            // Catalog column names are taken as they are, so a
                                            // name null in the catalog becomes "column_n" with the
                                            // running counter.
                                            var columns = App.StaticData.UnitOfWork.Column.GetDataByTable(tableInDb.Id);

                                            foreach (ColumnObject column in columns)
                                            {
                                                var resultColumn = new ColumnSynchronizationObject
                                                {
                                                    Name = column.Name ?? $"column_{counter}",
                                                    DatabaseName = SynchronizeParameters.DatabaseName,
                                                    TableExternalId = datasetRuntime.ExternalId,
                                                    TableName = datasetRuntime.ObjectName,
                                                    TableSchema = string.Empty,
                                                    Position = counter,
                                                    Datatype = column.Datatype,
                                                    Level = 1,
                                                    Path = string.Empty,
                                                    TableType = SharedObjectTypeEnum.TypeToString(objectType),
                                                    Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.QuerySource)
                                                };
                                                resultColumns.Add(resultColumn);
                                                counter++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    var counter = 1;
                                    // For queries that list their columns, the parser's result
                                    // columns define the dataset columns in select-list order.
                                    foreach (var column in datasetQuery.Query.ResultColumns)
                                    {
                                        var resultColumn = new ColumnSynchronizationObject
                                        {
                                            Name = column.Name ?? $"column_{counter}",
                                            DatabaseName = SynchronizeParameters.DatabaseName,
                                            TableExternalId = datasetRuntime.ExternalId,
                                            TableName = datasetRuntime.ObjectName,
                                            TableSchema = string.Empty,
                                            Position = counter,
                                            Datatype = column.DataType,
                                            Level = 1,
                                            Path = string.Empty,
                                            TableType = SharedObjectTypeEnum.TypeToString(objectType),
                                            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.QuerySource)
                                        };
                                        resultColumns.Add(resultColumn);
                                        counter++;
                                    }
                                }
                            }
                        }
                    }
                    else if (objectType == SharedObjectTypeEnum.ObjectType.ADFSinkDataset)
                    {
                        // Sink datasets have no source query handling. Their columns come either
                        // from the definition or from a matched catalog table.
                        if (datasetRuntime.Dataset.Columns == null || datasetRuntime.Dataset.Columns.Count == 0)
                        {
                            // The object row must carry the ADFSinkDataset type, which keeps sink
                            // and source columns apart for the same external id.
                            ObjectRow currentObjectRow = objectsToSynchronize
                                .FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId && x.ObjectTypeValue == objectType);
                            if (currentObjectRow != null)
                            {
                                // As for sources, the linked source id assigned to the row decides
                                // the candidate tables.
                                var tablesForLinkedSourceId = LinkedSourcesHelper.GetTablesForLinkedSourceId(currentObjectRow.LinkedSourceId);
                                var filter = DataFlowHelpersShared.ConnectionPredicate(datasetRuntime.Schema, datasetRuntime.Name);
                                var tableInDb = tablesForLinkedSourceId.Where(filter).FirstOrDefault();

                                if (datasetRuntime.IsFile)
                                {
                                    tableInDb = tablesForLinkedSourceId.FirstOrDefault(o => !string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(datasetRuntime.Name, StringComparison.OrdinalIgnoreCase));

                                    string regexPattern = DateRegexGenerator.GenerateDateRegexFromPattern(datasetRuntime.Name);
                                    try
                                    {
                                        var regex = new Regex(regexPattern);
                                        foreach (var o in tablesForLinkedSourceId)
                                        {
                                            if (o.Location != null && regex.IsMatch(o.Location))
                                            {
                                                tableInDb = o;
                                                break;
                                            }
                                        }
                                    }
                                    catch (RegexParseException ex)
                                    {
                                        ErrorLog.WriteExecutionLog($"{Environment.NewLine}Error in Azure Data Factory Expressions interpreting{Environment.NewLine}Exception message: " +
                                            $"{ex}{Environment.NewLine}" + ex.Message);
                                    }
                                }

                                if (tableInDb != null)
                                {
                                    var columns = App.StaticData.UnitOfWork.Column.GetDataByTable(tableInDb.Id);

                                    foreach (ColumnObject column in columns)
                                    {
                                        ColumnSynchronizationObject resultColumn = new ColumnSynchronizationObject
                                        {
                                            Name = column.Name,
                                            DatabaseName = SynchronizeParameters.DatabaseName,
                                            TableExternalId = datasetRuntime.ExternalId,
                                            TableName = datasetRuntime.ObjectName,
                                            TableSchema = string.Empty,
                                            Position = column.OrdinalPosition,
                                            DataLength = column.DataLength,
                                            Datatype = column.Datatype,
                                            Description = column.Description,
                                            IsComputed = column.IsComputed,
                                            IsIdentity = column.IsIdentity,
                                            Nullable = column.Nullable,
                                            TableType = SharedObjectTypeEnum.TypeToString(objectType)
                                        };
                                        resultColumns.Add(resultColumn);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Sink definition columns are built with the same rules as source
                            // definition columns: counter-based names and positions only where the
                            // definition leaves them out.
                            int counter = 1;
                            foreach (Helpers.AzureDataFactorySynapse.Models.Column column in datasetRuntime.Dataset.Columns)
                            {
                                ColumnSynchronizationObject resultColumn = new ColumnSynchronizationObject
                                {
                                    Name = column.Name ?? $"column_{counter}",
                                    DatabaseName = SynchronizeParameters.DatabaseName,
                                    TableExternalId = datasetRuntime.ExternalId,
                                    TableName = datasetRuntime.ObjectName,
                                    TableSchema = string.Empty,
                                    Position = column.Position ?? counter,
                                    Datatype = column.DataType,
                                    Level = column.Level ?? 1,
                                    Path = column.Path,
                                    TableType = SharedObjectTypeEnum.TypeToString(objectType),
                                    Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, column.Subtype)
                                };
                                resultColumns.Add(resultColumn);
                                counter++;
                            }
                        }
                    }
                }
            }

            // Design-time datasets are always listed after the runtime ones. Unlike the runtime
            // columns, they carry no table external id.
            foreach (Helpers.AzureDataFactorySynapse.Models.Dataset dataset in AzureResources.Datasets)
            {
                // The counter restarts for each dataset, so positions begin again at 1 for every
                // design-time dataset.
                var counter = 1;
                // Every design-time dataset is listed with the ADFDataset table type, regardless
                // of runtime use or filters.
                foreach (Helpers.AzureDataFactorySynapse.Models.Column column in dataset.Columns)
                {
                    ColumnSynchronizationObject resultColumn = new ColumnSynchronizationObject
                    {
                        Name = column.Name ?? $"column_{counter}",
                        DatabaseName = SynchronizeParameters.DatabaseName,
                        TableName = dataset.Name,
                        TableSchema = string.Empty,
                        Position = column.Position ?? counter,
                        Datatype = column.DataType,
                        Level = column.Level ?? 1,
                        Path = column.Path,
                        TableType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ADFDataset),
                        Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, column.Subtype)
                    };
                    resultColumns.Add(resultColumn);
                    counter++;
                }
            }

            // Columns are returned in the order built: runtime sources and sinks first, then
            // design-time datasets.
            return new ColumnsSynchronizationResult(true, resultColumns);
        }
        /// <summary>
        /// Only the runtimes of the requested direction are returned, and each is named by its full
        /// runtime name.
        /// </summary>
        private ObjectsSynchronizationResult GetRuntimeDatasets(FilterObjectTypeEnum.FilterObjectType filterType, DatasetTypeEnum datasetType)
        {
            // Runtime datasets become catalog objects here; their columns are produced later by
            // GetColumns using the same external ids.
            List<ObjectSynchronizationObject> resultTables = new List<ObjectSynchronizationObject>();
            if (DataFactoryManagementClient == null || AzureResources?.DatasetRuntimes == null)
            {
                return new ObjectsSynchronizationResult(false);
            }
            // The filter is deferred and is evaluated in the loop below, after the object type has
            // been resolved.
            var datasetRuntimes = AzureResources.DatasetRuntimes.Where(x => x.DatasetType == datasetType);
            string objectType;
            // Only Source and Sink have a catalog object type. Any other value makes the whole
            // call fail below.
            switch (datasetType)
            {
            case DatasetTypeEnum.Source:
                objectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ADFSourceDataset);
                    break;
                case DatasetTypeEnum.Sink:
                    objectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ADFSinkDataset);
                    break;
                default:
                    objectType = null;
                    break;
            }
            if (objectType == null)
            {
                return new ObjectsSynchronizationResult(false);
            }
            foreach (var datasetRuntime in datasetRuntimes)
            {
                // A runtime without an object name is skipped even if it has a full runtime name,
                // because GetColumns uses the object name as the table name.
                if (string.IsNullOrWhiteSpace(datasetRuntime?.ObjectName))
                {
                    continue;
                }
                // Object filters are tested against the full runtime name, while GetColumns names
                // the columns' table by ObjectName.
                if (SynchronizeParameters.IsObjectFilteredOut(datasetRuntime.FullRuntimeName, filterType))
                {
                    continue;
                }
                // Cancellation is checked per item and returns an unsuccessful result, discarding
                // the objects gathered so far. The pipeline and dataset listers do the same.
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return new ObjectsSynchronizationResult(false);
                }
                // Line breaks are removed because runtime names built from expressions can contain
                // them, and the name is used as an object name.
                string name = !string.IsNullOrWhiteSpace(datasetRuntime.FullRuntimeName) ? datasetRuntime.FullRuntimeName.Replace("\r", "").Replace("\n", "") : datasetRuntime.FullRuntimeName;
                // A full runtime name that is empty after the earlier checks adds no object and is
                // passed over quietly.
                if (!string.IsNullOrEmpty(name))
                {
                    // The external id links this object to the same runtime in GetColumns,
                    // GetLinkedSourcesForObjects and the lineage passes.
                    var adfOutputObject = new AdfOutputObject { Name = name, ExternalId = datasetRuntime.ExternalId, Type = objectType };
                    // A source query becomes the object's definition; the query branches of
                    // GetColumns and the lineage code later parse it from there.
                    if (!string.IsNullOrEmpty(datasetRuntime.SourceQuery?.Value))
                    {
                        adfOutputObject.Definition = datasetRuntime.SourceQuery.Value;
                    }

                    // GetFieldsColumnIndexesAndFieldTitles is called once per object; each object
                    // receives its own field layout.
                    ObjectSynchronizationForAzureDataFactoryObject tableResult = new ObjectSynchronizationForAzureDataFactoryObject(adfOutputObject, GetFieldsColumnIndexesAndFieldTitles(), SynchronizeParameters.DatabaseName);
                    resultTables.Add(tableResult);
                }
            }
            return new ObjectsSynchronizationResult(true, resultTables);
        }
        private ObjectsSynchronizationResult GetDatasetsWithAzureAuth(FilterObjectTypeEnum.FilterObjectType filterObjectType)
        {
            List<ObjectSynchronizationObject> resultTables = new List<ObjectSynchronizationObject>();

            if (DataFactoryManagementClient == null || Datasets == null)
            {
                return new ObjectsSynchronizationResult(false);
            }

            foreach (var dataset in Datasets)
            {
                // Datasets without a name are skipped before the filter test, since the filter
                // works on names.
                if (string.IsNullOrWhiteSpace(dataset?.Name))
                {
                    continue;
                }
                // The filter receives the dataset name together with the filter object type passed
                // in by GetObjects.
                if (SynchronizeParameters.IsObjectFilteredOut(dataset.Name, filterObjectType))
                {
                    continue;
                }
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return new ObjectsSynchronizationResult(false);
                }
                // The factory folder name becomes the object's schema, and an empty string when
                // the dataset has no folder, so datasets in different folders stay
                // distinguishable.
                ObjectSynchronizationForAzureDataFactoryObject tableResult = new ObjectSynchronizationForAzureDataFactoryObject(
                new AdfOutputObject
                {
                    Name = dataset.Name,
                    Schema = dataset.Properties?.Folder?.Name ?? string.Empty,
                    Description = dataset.Properties?.Description,
                    Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ADFDataset),
                    Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ADFDataset, SharedObjectSubtypeEnum.ObjectSubtype.Dataset)
                },
                GetFieldsColumnIndexesAndFieldTitles(),
                SynchronizeParameters.DatabaseName);
                resultTables.Add(tableResult);
            }
            return new ObjectsSynchronizationResult(true, resultTables);
        }
        private ObjectsSynchronizationResult GetPipelinesWithAzureAuth(FilterObjectTypeEnum.FilterObjectType filterObjectType)
        {
            List<ObjectSynchronizationObject> resultTables = new List<ObjectSynchronizationObject>();

            if (DataFactoryManagementClient == null || Pipelines == null)
            {
                return new ObjectsSynchronizationResult(false);
            }

            foreach (var pipelineResource in Pipelines)
            {
                // Pipelines without a name are skipped, the same way unnamed datasets are.
                if (string.IsNullOrWhiteSpace(pipelineResource?.Name))
                {
                    continue;
                }
                if (SynchronizeParameters.IsObjectFilteredOut(pipelineResource.Name, filterObjectType))
                {
                    continue;
                }
                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return new ObjectsSynchronizationResult(false);
                }
                // Pipelines use their folder as schema and always get the PipelineTrigger subtype,
                // whatever their real trigger setup.
                ObjectSynchronizationForAzureDataFactoryObject tableResult = new ObjectSynchronizationForAzureDataFactoryObject(
                new AdfOutputObject
                {
                    Name = pipelineResource.Name,
                    Schema = pipelineResource.Folder?.Name ?? string.Empty,
                    Description = pipelineResource.Description,
                    Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ADFPipeline),
                    Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.ADFPipeline, SharedObjectSubtypeEnum.ObjectSubtype.PipelineTrigger)
                },
                GetFieldsColumnIndexesAndFieldTitles(),
                SynchronizeParameters.DatabaseName);
                resultTables.Add(tableResult);
            }
            return new ObjectsSynchronizationResult(true, resultTables);
        }
        #endregion Import objects
        #region Import data lineage
        /// <summary>
        /// Lineage comes from two passes: pipeline activities, which link their source and sink
        /// datasets, and dataset runtimes, which link each dataset to the tables of its linked
        /// source. Only source and sink dataset rows left unchanged by this synchronization are
        /// used for the second pass.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            // Both passes add to this bag from any thread. It is turned into a list only after
            // both passes are done.
            var dataProcesses = new ConcurrentBag<DataProcessRow>();

            // Building AzureResources here happens on the calling thread, before any parallel work
            // starts. The workers therefore read lists that are already loaded.
            if (DataFactoryManagementClient == null ||  AzureResources?.Pipelines == null || AzureResources?.DatasetRuntimes == null)
            {
                return new List<DataProcessRow>();
            }

            // The query is deferred, so each AddDatasetRuntimeProcess call enumerates TableRows
            // again. Only source and sink rows whose state is NoChange are searched.
            var tables = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(x =>
                (x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.ADFSourceDataset ||
                 x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.ADFSinkDataset) &&
                x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.NoChange);

            // One unit of work is shared by all parallel workers, and the returned lineage is
            // gathered in a concurrent bag, so the order of the results is not fixed.
            using var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create();
            {

                var allTablesForLineage = unitOfWork.Value.Column.GetColumnsForLineageByDatabaseId(
                    SynchronizeParameters.DatabaseId).ToList();

                // The sequential path runs the same two passes in the same order, for
                // configurations where parallel import is blocked.
                if (!ConfigHelper.BlockParallelDataLineageImport())
                {
                    // The degree of parallelism comes from a shared threading helper, not from the
                    // number of pipelines.
                    var parallelOptions = new ParallelOptions()
                    {
                        MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
                    };
                    // Parallel.ForEach blocks until every pipeline is processed, so the runtime
                    // pass below never overlaps with the pipeline pass.
                    Parallel.ForEach(AzureResources.Pipelines, parallelOptions, pipeline =>
                    {
                        AddPipelineProcess(pipeline, dataProcesses, unitOfWork.Value);
                    });

                    // The dataset-runtime pass writes to the shared caches from several threads,
                    // which is why those caches are concurrent dictionaries.
                    Parallel.ForEach(AzureResources.DatasetRuntimes, parallelOptions, datasetRuntime =>
                    {
                        AddDatasetRuntimeProcess(datasetRuntime, dataProcesses, tables, unitOfWork.Value);
                    });
                }
                else
                {
                    // The sequential loops make exceptions surface directly, rather than wrapped
                    // in an AggregateException as Parallel.ForEach does.
                    foreach (var pipeline in AzureResources.Pipelines)
                    {
                        AddPipelineProcess(pipeline, dataProcesses, unitOfWork.Value);
                    }
                    foreach (var datasetRuntime in AzureResources.DatasetRuntimes)
                    {
                        AddDatasetRuntimeProcess(datasetRuntime, dataProcesses, tables, unitOfWork.Value);
                    }
                }
            }
            // The order of the returned list follows the bag's enumeration, not the order of
            // pipelines or runtimes.
            return dataProcesses.ToList();
        }
        /// <summary>
        /// Builds one process for each activity runtime that has at least one dataset. Sources
        /// become inflows and sinks become outflows. Datasets of any other type, and datasets not
        /// found in the catalog, are left out.
        /// </summary>
        private void AddPipelineProcess(Pipeline pipeline, ConcurrentBag<DataProcessRow> dataProcesses, IUnitOfWork unitOfWork)
        {
            // A pipeline without activities adds nothing and does not advance the progress
            // counter.
            if (pipeline.Activities == null)
            {
                return;
            }
            foreach (var activity in pipeline.Activities)
            {
                // Null activities and activities without runtimes are skipped one by one, so one
                // bad entry does not stop the others in the pipeline.
                if (activity == null || activity.ActivityRuntimes == null)
                {
                    continue;
                }
                foreach (var activityRuntime in activity.ActivityRuntimes)
                {
                    // An activity runtime must have at least one dataset to become a process; one
                    // activity with several runtimes yields several processes.
                    if (activityRuntime?.DatasetRuntimes == null || activityRuntime.DatasetRuntimes.Count == 0)
                    {
                        continue;
                    }
                    // The process takes the activity's name and the runtime's external id, with
                    // the pipeline as its parent.
                    var process = new DataProcessRow
                    {
                        Name = activity.Name,
                        ExternalId = activityRuntime.ExternalId,
                        ParentName = pipeline.Name,
                        ParentObjectType = SharedObjectTypeEnum.ObjectType.ADFPipeline,
                        Source = UserTypeEnum.UserType.Brivitro,
                        LineageSource = LineageSourceEnum.LineageSource.AzureSynapse
                    };

                    foreach (Helpers.AzureDataFactorySynapse.Models.Runtime.DatasetRuntime datasetRuntime in activityRuntime.DatasetRuntimes)
                    {
                        if (datasetRuntime == null)
                        {
                            continue;
                        }
                        // Both values stay null only for dataset types that the switch skips with
                        // continue.
                        FlowDirectionEnum.Direction? direction = null;
                        SharedObjectTypeEnum.ObjectType? objectType = null;
                        switch (datasetRuntime.DatasetType)
                        {
                            case DatasetTypeEnum.Source:
                                direction = FlowDirectionEnum.Direction.Inflow;
                                objectType = SharedObjectTypeEnum.ObjectType.ADFSourceDataset;
                                break;
                            case DatasetTypeEnum.Sink:
                                direction = FlowDirectionEnum.Direction.Outflow;
                                objectType = SharedObjectTypeEnum.ObjectType.ADFSinkDataset;
                                break;
                            // continue inside this switch skips to the next dataset runtime of the
                            // same activity runtime.
                            default:
                                continue;
                        }
                        // The lookup uses the imported database id, the runtime's external id and
                        // the type string. A source runtime is therefore never matched to a sink
                        // row with the same external id.
                        var datasetInDb = unitOfWork.Table.GetDataByExternalId(
                            SynchronizeParameters.ImportDatabaseRow.IdValue,
                            datasetRuntime.ExternalId,
                            SharedObjectTypeEnum.TypeToString(objectType));
                        // Datasets are looked up by external id within the imported database. A
                        // runtime whose dataset was not imported adds no flow.
                        if (datasetInDb != null)
                        {
                            // CreateDataFlowRow returns null for an unknown stored object type,
                            // and such a dataset is silently left out.
                            var dataFlowRow = CreateDataFlowRow(datasetInDb, direction.Value, process);
                            if (dataFlowRow != null)
                            {
                                // The direction was fixed by the dataset type above, so inflows
                                // collect sources and outflows collect sinks.
                                if (direction == FlowDirectionEnum.Direction.Inflow)
                                {
                                    process.InflowRows.Add(dataFlowRow);
                                }
                                else if (direction == FlowDirectionEnum.Direction.Outflow)
                                {
                                    process.OutflowRows.Add(dataFlowRow);
                                }
                            }
                        }
                    }
                    // Zip pairs the first inflow with the first outflow, the second with the
                    // second, and so on. It does not build every combination. When one side has
                    // more rows than the other, the extra rows get no column flows.
                    foreach (var cartesian in process.InflowRows.Zip(process.OutflowRows, (a, b) => Tuple.Create(a, b)))
                    {
                        // With two inflows and one outflow, only the first inflow is paired. The
                        // second one keeps its table-level flow but gets no column flows.
                        var left = cartesian.Item1;
                        var right = cartesian.Item2;

                        // The activity's translator JSON decides how columns are mapped between
                        // each paired source and sink.
                        process.Columns.AddRange(GetActivityColumnFlows(activity.DataFactoryTranslator, left, right, process, unitOfWork));
                    }

                    // The process is added even when none of its datasets was found in the
                    // catalog, in which case it has no flows at all.
                    dataProcesses.Add(process);
                    // Progress advances once per activity runtime processed. Because the progress
                    // manager is optional, a null manager just skips the update.
                    ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.GetDataLineage);
                }
            }
        }
        /// <summary>
        /// Links a source or sink dataset to the matching objects of its linked source. File
        /// datasets match by location; table datasets match by name, stored procedure or query;
        /// REST datasets match by URL and method. Any other runtime type throws. File, REST and
        /// plain-table matches get one process per matched table, with columns paired by exact
        /// name. Direction follows the dataset role: a source dataset receives from the table, and
        /// a sink dataset writes into it.
        /// </summary>
        private void AddDatasetRuntimeProcess(Helpers.AzureDataFactorySynapse.Models.Runtime.DatasetRuntime datasetRuntime,
            ConcurrentBag<DataProcessRow> dataProcesses, IEnumerable<ObjectRow> tables, IUnitOfWork unitOfWork)
        {
            // Null entries in the runtime list are skipped.
            if (datasetRuntime == null)
            {
                return;
            }
            // Only runtimes whose dataset row is in the NoChange set get linked-source lineage;
            // others return without adding anything.
            ObjectRow currentObjectRow = tables.FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId);
            if (currentObjectRow == null)
            {
                return;
            }

            // For file, REST and plain-table datasets this list holds the matched tables. The
            // branches below decide whether the shared loop at the end sees them.
            List<TableObject> customColumnsFlowTables = new List<TableObject>();
            // All databases of the linked source are loaded here. The stored-procedure and query
            // branches loop over them, not only the first one.
            var sourceDatabases = LinkedSourcesHelper.GetDatabasesForLinkedSourceId(currentObjectRow.LinkedSourceId);
            var tablesForLinkedSourceId =
                LinkedSourcesHelper.GetTablesForLinkedSourceId(currentObjectRow.LinkedSourceId);

            // Prefix matches and date-pattern matches are both added here, unlike in GetColumns
            // where one replaces the other.
            if (datasetRuntime is Helpers.AzureDataFactorySynapse.Models.Runtime.FileDatasetRuntime fileDatasetRuntime)
            {
                // The prefix match ignores case, as in GetColumns. Every matching table is
                // collected, not just the first.
                customColumnsFlowTables = tablesForLinkedSourceId
                .Where(o => !string.IsNullOrEmpty(o.Location) && o.Location.StartsWith(fileDatasetRuntime.Name, StringComparison.OrdinalIgnoreCase)).ToList();

                // The date pattern is built from the base runtime name, while the prefix test
                // above uses the file runtime's own Name.
                string regexPattern = DateRegexGenerator.GenerateDateRegexFromPattern(datasetRuntime.Name);

                try
                {
                    // A pattern that does not parse is logged by the catch below, and the prefix
                    // matches collected so far are kept.
                    var regex = new Regex(regexPattern);

                    foreach (var o in tablesForLinkedSourceId)
                    {
                        if (o.Location != null && regex.IsMatch(o.Location))
                        {
                            customColumnsFlowTables.Add(o);
                        }
                    }
                }
                catch (RegexParseException ex)
                {
                    ErrorLog.WriteExecutionLog($"{Environment.NewLine}Error in Azure Data Factory Expressions interpreting{Environment.NewLine}Exception message: " +
                        $"{ex}{Environment.NewLine}" + ex.Message);
                }

                // Each matched table becomes its own process named "Default process", parented to
                // the dataset row.
                foreach (var tableInDb in customColumnsFlowTables)
                {
                    var syncObject = new SynchronizationDataProcessObject(currentObjectRow, "Default process");
                    // The table is read through the shared application unit of work, not the one
                    // passed in.
                    var sourceTable = App.StaticData.UnitOfWork.Table.GetDataById(tableInDb.Id);
                    DataProcessRow dataProcessRow = new DataProcessRow(syncObject)
                    {
                        LineageSource = LineageSourceEnum.LineageSource.LinkedSource
                    };
                    DataFlowRow leftSideFlowRow = null;
                    DataFlowRow rightSideFlowRow = null;
                    List<ColumnObject> columnsIn = new List<ColumnObject>();
                    List<ColumnObject> columnsOut = new List<ColumnObject>();

                    // The dataset row's object type, not the runtime's DatasetType, decides the
                    // direction. This works because the rows were filtered to the two dataset
                    // types.
                    switch (currentObjectRow.ObjectTypeValue)
                    {
                        // For a source dataset, data flows from the catalog table (left) into the
                        // dataset (right).
                        case SharedObjectTypeEnum.ObjectType.ADFSourceDataset:
                            leftSideFlowRow = new DataFlowRow(
                                dataProcessRow,
                                new SynchronizationDataFlowObject(sourceTable,
                                    FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                        .Direction.Left)))
                            {
                                LineageSource = dataProcessRow.LineageSource
                            };
                            // Only the right-hand flow is created with the Insert row state; the
                            // left one uses the constructor default.
                            rightSideFlowRow = new DataFlowRow(
                                dataProcessRow,
                                new SynchronizationDataFlowObject(currentObjectRow,
                                    FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                        .Direction.Right)),
                                ManagingRowsEnum.ManagingRows.Insert)
                            {
                                LineageSource = dataProcessRow.LineageSource
                            };
                            // Inflow columns are the table's, and outflow columns are the
                            // dataset's own stored columns, as written by GetColumns.
                            columnsIn =
                                App.StaticData.UnitOfWork.Column.GetDataByTable(sourceTable
                                    .Id);
                            columnsOut =
                                App.StaticData.UnitOfWork.Column.GetDataByTable(
                                    currentObjectRow.ObjectId);
                            break;

                        // For a sink dataset the sides swap: the dataset is on the left and the
                        // target table on the right.
                        case SharedObjectTypeEnum.ObjectType.ADFSinkDataset:
                            leftSideFlowRow = new DataFlowRow(
                                dataProcessRow,
                                new SynchronizationDataFlowObject(currentObjectRow,
                                    FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                        .Direction.Left)))
                            {
                                LineageSource = dataProcessRow.LineageSource
                            };
                            rightSideFlowRow = new DataFlowRow(
                                dataProcessRow,
                                new SynchronizationDataFlowObject(sourceTable,
                                    FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                        .Direction.Right)),
                                ManagingRowsEnum.ManagingRows.Insert)
                            {
                                LineageSource = dataProcessRow.LineageSource
                            };
                            // For sinks, the dataset's columns are the inflow side and the table's
                            // columns the outflow side.
                            columnsIn =
                                App.StaticData.UnitOfWork.Column.GetDataByTable(
                                    currentObjectRow.ObjectId);
                            columnsOut = App.StaticData.UnitOfWork.Column.GetDataByTable(
                                sourceTable.Id);
                            break;
                    }
                    // Both flow rows exist only for the two handled dataset types; any other
                    // object type produces no process.
                    if (leftSideFlowRow != null && rightSideFlowRow != null)
                    {
                        dataProcessRow.InflowRows.Add(leftSideFlowRow);
                        dataProcessRow.OutflowRows.Add(rightSideFlowRow);
                        var columnFlows = new List<DataLineageColumnsFlowRow>();
                        // Columns are paired by exact, case-sensitive name. Inflow columns without
                        // a same-named outflow column get no column flow.
                        foreach (var columnIn in columnsIn)
                        {
                            var column = columnsOut.FirstOrDefault(x =>
                                x.Name == columnIn.Name);
                            if (column != null)
                            {
                                // The custom-fields argument is null, so these column flows carry
                                // no custom field data.
                                DataLineageColumnsFlowRow columnFlowRow =
                                    new DataLineageColumnsFlowRow((BaseCustomFieldsSupport)null)
                                    {
                                        RowState = (ManagingRowsEnum.ManagingRows.Insert),
                                        InflowColumnName = columnIn.Name,
                                        OutflowColumnName = column.Name,
                                        InflowRow = leftSideFlowRow,
                                        OutflowRow = rightSideFlowRow,
                                        InflowColumnId = columnIn.ColumnId,
                                        OutflowColumnId = column.ColumnId,
                                        ProcessRow = dataProcessRow,
                                        Source = UserTypeEnum.UserType.Brivitro,
                                        LineageSource = dataProcessRow.LineageSource,
                                        InflowColumnType = SharedObjectTypeEnum.TypeToString(
                                            SharedObjectTypeEnum.ObjectType.Column),
                                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(
                                            SharedObjectTypeEnum.ObjectType.Column)
                                    };
                                columnFlows.Add(columnFlowRow);
                            }
                        }
                        dataProcessRow.Columns.AddRange(columnFlows);
                        // One process is added per matched table, even when no column names match,
                        // leaving a process with table-level flows only.
                        dataProcesses.Add(dataProcessRow);
                        ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.GetDataLineage);
                    }
                }
                // Clearing keeps the shared loop at the end from building a second process for
                // each file table.
                customColumnsFlowTables.Clear();
            }
            else if (datasetRuntime is Helpers.AzureDataFactorySynapse.Models.Runtime.TableDatasetRuntime)
            {
                // The file and table branches build and add their processes here, then empty
                // customColumnsFlowTables so the shared loop at the end of the method does not
                // add processes for the same tables again.
                if (datasetRuntime.SourceQuery?.SourceQueryType == SourceQueryType.Table)
                {
                    // Plain table sources use the same schema/name predicate as GetColumns, but
                    // every match is kept here, not just the first.
                    var filter = DataFlowHelpersShared.ConnectionPredicate(datasetRuntime.Schema, datasetRuntime.Name);
                    // The runtime's own schema is used as it stands; there is no default-schema
                    // fallback in this branch.
                    customColumnsFlowTables = tablesForLinkedSourceId.Where(filter).ToList();


                    foreach (var tableInDb in customColumnsFlowTables)
                    {
                        var syncObject = new SynchronizationDataProcessObject(currentObjectRow, "Default process");
                        var sourceTable = App.StaticData.UnitOfWork.Table.GetDataById(tableInDb.Id);

                        DataProcessRow dataProcessRow = new DataProcessRow(syncObject)
                        {
                            LineageSource = LineageSourceEnum.LineageSource.LinkedSource
                        };
                        DataFlowRow leftSideFlowRow = null;
                        DataFlowRow rightSideFlowRow = null;
                        List<ColumnObject> columnsIn = new List<ColumnObject>();
                        List<ColumnObject> columnsOut = new List<ColumnObject>();
                        // Direction is chosen the same way as in the file branch: a source dataset
                        // receives from the table, and a sink dataset writes into it.
                        switch (currentObjectRow.ObjectTypeValue)
                        {
                            case SharedObjectTypeEnum.ObjectType.ADFSourceDataset:
                                leftSideFlowRow = new DataFlowRow(
                                    dataProcessRow,
                                    new SynchronizationDataFlowObject(sourceTable,
                                        FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                            .Direction.Left)))
                                {
                                    LineageSource = dataProcessRow.LineageSource
                                };
                                rightSideFlowRow = new DataFlowRow(
                                    dataProcessRow,
                                    new SynchronizationDataFlowObject(currentObjectRow,
                                        FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                            .Direction.Right)),
                                    ManagingRowsEnum.ManagingRows.Insert)
                                {
                                    LineageSource = dataProcessRow.LineageSource
                                };
                                columnsIn =
                                    App.StaticData.UnitOfWork.Column.GetDataByTable(sourceTable
                                        .Id);
                                columnsOut =
                                    App.StaticData.UnitOfWork.Column.GetDataByTable(
                                        currentObjectRow.ObjectId);
                                break;

                            case SharedObjectTypeEnum.ObjectType.ADFSinkDataset:
                                leftSideFlowRow = new DataFlowRow(
                                    dataProcessRow,
                                    new SynchronizationDataFlowObject(currentObjectRow,
                                        FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                            .Direction.Left)))
                                {
                                    LineageSource = dataProcessRow.LineageSource
                                };
                                rightSideFlowRow = new DataFlowRow(
                                    dataProcessRow,
                                    new SynchronizationDataFlowObject(sourceTable,
                                        FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                            .Direction.Right)),
                                    ManagingRowsEnum.ManagingRows.Insert)
                                {
                                    LineageSource = dataProcessRow.LineageSource
                                };
                                columnsIn =
                                    App.StaticData.UnitOfWork.Column.GetDataByTable(
                                        currentObjectRow.ObjectId);
                                columnsOut = App.StaticData.UnitOfWork.Column.GetDataByTable(
                                    sourceTable.Id);
                                break;
                        }
                        // Processes and progress are only emitted when both sides exist, matching
                        // the file branch.
                        if (leftSideFlowRow != null && rightSideFlowRow != null)
                        {
                            dataProcessRow.InflowRows.Add(leftSideFlowRow);
                            dataProcessRow.OutflowRows.Add(rightSideFlowRow);
                            var columnFlows = new List<DataLineageColumnsFlowRow>();
                            foreach (var columnIn in columnsIn)
                            {
                                var column = columnsOut.FirstOrDefault(x =>
                                    x.Name == columnIn.Name);
                                if (column != null)
                                {
                                    DataLineageColumnsFlowRow columnFlowRow =
                                        new DataLineageColumnsFlowRow((BaseCustomFieldsSupport)null)
                                        {
                                            RowState = (ManagingRowsEnum.ManagingRows.Insert),
                                            InflowColumnName = columnIn.Name,
                                            OutflowColumnName = column.Name,
                                            InflowRow = leftSideFlowRow,
                                            OutflowRow = rightSideFlowRow,
                                            InflowColumnId = columnIn.ColumnId,
                                            OutflowColumnId = column.ColumnId,
                                            ProcessRow = dataProcessRow,
                                            Source = UserTypeEnum.UserType.Brivitro,
                                            LineageSource = dataProcessRow.LineageSource,
                                            InflowColumnType = SharedObjectTypeEnum.TypeToString(
                                                SharedObjectTypeEnum.ObjectType.Column),
                                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(
                                                SharedObjectTypeEnum.ObjectType.Column)
                                        };
                                    columnFlows.Add(columnFlowRow);
                                }
                            }
                            dataProcessRow.Columns.AddRange(columnFlows);
                            dataProcesses.Add(dataProcessRow);
                            ProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.GetDataLineage);
                        }
                    }
                    // Cleared for the same reason as in the file branch, so the shared tail does
                    // not add these tables again.
                    customColumnsFlowTables.Clear();
                }
                else
                {
                    // Stored-procedure and query datasets produce SQL-derived processes instead of
                    // one process per table.
                    if (datasetRuntime.SourceQuery?.SourceQueryType == SourceQueryType.StoredProcedure)
                    {
                        // The procedure is looked up in every database of the linked source, not
                        // only the first one.
                        foreach (var sourceDatabase in sourceDatabases)
                        {
                            // Shares its cache with GetColumns. When GetColumns already ran for
                            // this database, no repository call is made here.
                            if (!proceduresByDatabaseId.TryGetValue(sourceDatabase.DatabaseId, out var procedures))
                            {
                                procedures = App.StaticData.UnitOfWork.Procedure.GetProceduresByDatabase(sourceDatabase.DatabaseId, SharedObjectTypeEnum.ObjectType.Procedure);
                                proceduresByDatabaseId[sourceDatabase.DatabaseId] = procedures;
                            }
                            // The same reference can resolve to different schemas in different
                            // databases when it has no explicit schema, because each database
                            // supplies its own default.
                            var procedureName = ExtractSchemaAndProcedure(datasetRuntime.SourceQuery.Value,
                            sourceDatabase.DefaultSchema);

                            // A reference that fails the name pattern returns two empty strings in
                            // every database, so nothing is added.
                            if (!string.IsNullOrEmpty(procedureName.Schema) ||
                                !string.IsNullOrEmpty(procedureName.Procedure))
                            {
                                // When the procedure exists in several linked databases, each of
                                // them adds its own process below.
                                var procedureData = procedures
                                    .FirstOrDefault(p =>
                                        p.Schema == procedureName.Schema && p.Name == procedureName.Procedure);

                                if (procedureData != null)
                                {
                                    // The cache is shared with GetColumns, so each procedure is
                                    // parsed once per instance.
                                    if (!storedProcedureQueryByDatasetId.TryGetValue(procedureData.Id,
                                            out var datasetQuery))
                                    {
                                        datasetQuery = ExtractQueryForStoredProcedure(procedureData);
                                        storedProcedureQueryByDatasetId[procedureData.Id] = datasetQuery;
                                    }

                                    if (datasetQuery != null)
                                    {
                                        // The process is named schema.procedure, and the flows
                                        // generated from the procedure's final query are moved
                                        // into it.
                                        var syncObject = new DataProcessRow
                                        {
                                            Name = procedureData.Schema + "." + procedureData.Name,
                                            ParentId = currentObjectRow.ObjectId,
                                            ParentObjectType =
                                                SharedObjectTypeEnum.StringToType(currentObjectRow.TypeAsString),
                                            Source = UserTypeEnum.UserType.Brivitro,
                                            DatabaseId = currentObjectRow.DatabaseId.Value,
                                            ParentExternalId = currentObjectRow.ExternalId
                                        };

                                        // The input for the flow generator is loaded from the
                                        // dataset's own stored table row.
                                        var inputData = DataFlowHelper
                                            .LoadDataForLineage(
                                                App.StaticData.UnitOfWork.Table.GetDataById(currentObjectRow.ObjectId));

                                        string defaultSchema = null;
                                        DocumentationObject documentation = null;
                                        SqlLanguage? sqlDialect = null;

                                        // The linked source id comes from the loaded input data,
                                        // not from currentObjectRow, although both describe the
                                        // same dataset row.
                                        var linkedSourceId = inputData?.MainObjectRow?.LinkedSourceId;
                                        if (linkedSourceId != null)
                                        {
                                            // The first lookup of a linked source id stores the
                                            // result; later datasets with the same linked source
                                            // reuse it.
                                            if (!linkedSourcesById.TryGetValue(linkedSourceId.Value,
                                                    out var linkedSource))
                                            {
                                                linkedSource =
                                                    App.StaticData.UnitOfWork.LinkedSources.GetLinkedSource(
                                                        linkedSourceId.Value);
                                                linkedSourcesById[linkedSourceId.Value] = linkedSource;
                                            }

                                            if (linkedSource?.SourceDatabaseId != null)
                                            {
                                                if (
                                                    !documentationObjectByDatabaseId.TryGetValue(
                                                        linkedSource.SourceDatabaseId.Value,
                                                        out documentation))
                                                {
                                                    // The source database's documentation supplies the
                                                    // catalog the SQL generator resolves table names
                                                    // against.
                                                    documentation = App.StaticData.UnitOfWork.Database.GetDataById(
                                                        linkedSource.SourceDatabaseId.Value);
                                                    documentationObjectByDatabaseId[
                                                            linkedSource.SourceDatabaseId.Value] =
                                                        documentation;
                                                }
                                            }

                                            // An empty default schema on the linked source leaves
                                            // defaultSchema null, and the generator applies its
                                            // own default.
                                            if (!string.IsNullOrEmpty(linkedSource?.DefaultSchema))
                                            {
                                                defaultSchema = linkedSource.DefaultSchema;
                                            }

                                            // The dialect string stored on the linked source is
                                            // parsed; an unrecognised value yields whatever
                                            // TryParseSqlDialect returns for it.
                                            sqlDialect =
                                                SqlDialectHelper.TryParseSqlDialect(linkedSource.SqlDialect);
                                        }

                                        // Without the documentation of the linked source database,
                                        // no SQL flows can be generated, and the process is not
                                        // added.
                                        if (documentation != null)
                                        {
                                            var lineageSourceData =
                                                new DataFlowHelper.LineageSourceData(defaultSchema, documentation,
                                                    sqlDialect);
                                            // The generator is created per process, with the "SQL
                                            // Process" label and the loaded input data.
                                            var flowGenerator =
                                                new DataFlowGenerator("SQL Process", inputData, lineageSourceData);

                                            // Generation errors are swallowed so that one
                                            // unparsable query does not stop the lineage of the
                                            // other datasets. The process is still added, possibly
                                            // without flows.
                                            try
                                            {
                                                // The body of the procedure's final query is what
                                                // gets analysed, not the whole procedure definition.
                                                var results = flowGenerator
                                                    .Generate(datasetQuery.Body, currentObjectRow, SqlLanguage.Default, default, ProgressManager);
                                                // The flows from every generated process are moved
                                                // into the single process named after the procedure.
                                                syncObject.MoveFlowsFromProcesses(results.GetAllProcesses());
                                            }
                                            catch
                                            {
                                                // ignore any error
                                            }

                                            dataProcesses.Add(syncObject);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (datasetRuntime.SourceQuery?.SourceQueryType == SourceQueryType.Query)
                    {
                        // Shares the table cache with GetColumns, keyed by the imported database
                        // id.
                        if (!tablesByDatabaseId.TryGetValue(SynchronizeParameters.DatabaseId, out var datasetTables))
                        {
                            datasetTables = App.StaticData.UnitOfWork.Table.GetTablesByDatabase(SynchronizeParameters.DatabaseId,
                                SharedObjectTypeEnum.ObjectType.ADFSourceDataset);
                            tablesByDatabaseId[SynchronizeParameters.DatabaseId] = datasetTables;
                        }

                        // The cached list holds only ADFSourceDataset rows. A sink dataset with a
                        // query therefore finds no row here and returns without lineage.
                        var tableData = datasetTables.FirstOrDefault(x => x.ExternalId == datasetRuntime.ExternalId);
                        // The return skips the shared table loop as well, since no tables were
                        // gathered for query datasets.
                        if (tableData == null)
                        {
                            return;
                        }
                        // A cached (null, false) entry from an earlier failed parse is reused
                        // without parsing again.
                        if (!datasetQueryByDatasetId.TryGetValue(tableData.Id, out var datasetQuery))
                        {
                            datasetQuery = ExtractQuery(tableData);
                            datasetQueryByDatasetId[tableData.Id] = datasetQuery;
                        }

                        // As in GetColumns, a "SELECT * " query links each referenced table
                        // directly, by equal column names, instead of parsing its column list.
                        if (datasetQuery.IsSelectStarModified)
                        {
                            // The outer loop is over linked databases, so a query table found in
                            // two databases' schemas can produce a process for each database.
                            foreach (var sourceDatabase in sourceDatabases)
                            {
                                foreach (var table in datasetQuery.Query.Tables)
                                {
                                    // An unqualified table name is tried under each database's
                                    // default schema in turn.
                                    var filter = DataFlowHelpersShared.ConnectionPredicate(
                                        string.IsNullOrWhiteSpace(table.Identifier?.Schema)
                                            ? sourceDatabase.DefaultSchema
                                            : table.Identifier?.Schema, table.Identifier?.Name);
                                    // Candidates are the tables of the linked source as a whole,
                                    // not only those of the current database.
                                    var tableInDb = tablesForLinkedSourceId
                                        .Where(filter)
                                        .FirstOrDefault();

                                    if (tableInDb != null)
                                    {
                                        var syncObject = new SynchronizationDataProcessObject(currentObjectRow, "Default process");
                                        var sourceTable = App.StaticData.UnitOfWork.Table.GetDataById(tableInDb.Id);

                                        DataProcessRow dataProcessRow = new DataProcessRow(syncObject)
                                        {
                                            LineageSource = LineageSourceEnum.LineageSource.LinkedSource
                                        };
                                        // These query datasets are always sources, so the table is
                                        // always the left side and the dataset the right side.
                                        DataFlowRow leftSideFlowRow = new DataFlowRow(
                                            dataProcessRow,
                                            new SynchronizationDataFlowObject(sourceTable,
                                                FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                                    .Direction.Left)))
                                        {
                                            LineageSource = dataProcessRow.LineageSource
                                        };
                                        DataFlowRow rightSideFlowRow = new DataFlowRow(
                                            dataProcessRow,
                                            new SynchronizationDataFlowObject(currentObjectRow,
                                                FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                                    .Direction.Right)),
                                            ManagingRowsEnum.ManagingRows.Insert)
                                        {
                                            LineageSource = dataProcessRow.LineageSource
                                        };
                                        // Columns are paired by exact name between the referenced
                                        // table and the dataset's stored columns, which for
                                        // select-star queries were copied from those same tables.
                                        List<ColumnObject> columnsIn =
                                            App.StaticData.UnitOfWork.Column.GetDataByTable(
                                                tableInDb.Id);
                                        List<ColumnObject> columnsOut =
                                            App.StaticData.UnitOfWork.Column.GetDataByTable(
                                                currentObjectRow.ObjectId);

                                        dataProcessRow.InflowRows.Add(leftSideFlowRow);
                                        dataProcessRow.OutflowRows.Add(rightSideFlowRow);
                                        var columnFlows = new List<DataLineageColumnsFlowRow>();
                                        foreach (var columnIn in columnsIn)
                                        {
                                            var column = columnsOut.FirstOrDefault(x =>
                                                x.Name == columnIn.Name);
                                            if (column != null)
                                            {
                                                DataLineageColumnsFlowRow columnFlowRow =
                                                    new DataLineageColumnsFlowRow(
                                                        (BaseCustomFieldsSupport)null)
                                                    {
                                                        RowState = ManagingRowsEnum
                                                            .ManagingRows.Insert,
                                                        InflowColumnName = columnIn.Name,
                                                        OutflowColumnName = column.Name,
                                                        InflowRow = leftSideFlowRow,
                                                        OutflowRow = rightSideFlowRow,
                                                        InflowColumnId = columnIn.ColumnId,
                                                        OutflowColumnId = column.ColumnId,
                                                        ProcessRow = dataProcessRow,
                                                        Source = UserTypeEnum.UserType.Brivitro,
                                                        LineageSource = dataProcessRow.LineageSource,
                                                        InflowColumnType = SharedObjectTypeEnum.TypeToString(
                                                            SharedObjectTypeEnum.ObjectType.Column),
                                                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(
                                                            SharedObjectTypeEnum.ObjectType.Column)
                                                    };
                                                columnFlows.Add(columnFlowRow);
                                            }
                                        }

                                        dataProcessRow.Columns.AddRange(columnFlows);
                                        // No progress update is made for these select-star
                                        // processes, unlike in the file and table branches.
                                        dataProcesses.Add(dataProcessRow);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A SQL process is generated once per linked database, so a linked
                            // source with two databases adds two processes for the same query.
                            foreach (var sourceDatabase in sourceDatabases)
                            {
                                // tableData is known to be non-null here because of the earlier
                                // return, so the test that matters is on the parsed query.
                                if (tableData != null && datasetQuery.Query != null)
                                {
                                    // Each query process is named "SQL Process" and parented to
                                    // the dataset row through its object id and external id.
                                    var syncObject = new DataProcessRow
                                    {
                                        Name = "SQL Process",
                                        ParentId = currentObjectRow.ObjectId,
                                        ParentObjectType =
                                            SharedObjectTypeEnum.StringToType(currentObjectRow.TypeAsString),
                                        Source = UserTypeEnum.UserType.Brivitro,
                                        DatabaseId = currentObjectRow.DatabaseId.Value,
                                        ParentExternalId = currentObjectRow.ExternalId
                                    };

                                    var inputData = DataFlowHelper
                                        .LoadDataForLineage(
                                            App.StaticData.UnitOfWork.Table.GetDataById(currentObjectRow.ObjectId));

                                    string defaultSchema = null;
                                    DocumentationObject documentation = null;
                                    SqlLanguage? sqlDialect = null;

                                    // The linked source is resolved from the input data, as in the
                                    // stored-procedure branch, and it is independent of the
                                    // sourceDatabase loop variable.
                                    var linkedSourceId = inputData?.MainObjectRow?.LinkedSourceId;
                                    if (linkedSourceId != null)
                                    {
                                        if (!linkedSourcesById.TryGetValue(linkedSourceId.Value,
                                                out var linkedSource))
                                        {
                                            linkedSource =
                                                App.StaticData.UnitOfWork.LinkedSources.GetLinkedSource(
                                                    linkedSourceId.Value);
                                            linkedSourcesById[linkedSourceId.Value] = linkedSource;
                                        }

                                        if (linkedSource?.SourceDatabaseId != null)
                                        {
                                            if (
                                                !documentationObjectByDatabaseId.TryGetValue(
                                                    linkedSource.SourceDatabaseId.Value,
                                                    out documentation))
                                            {
                                                documentation = App.StaticData.UnitOfWork.Database.GetDataById(
                                                    linkedSource.SourceDatabaseId.Value);
                                                documentationObjectByDatabaseId[
                                                        linkedSource.SourceDatabaseId.Value] =
                                                    documentation;
                                            }
                                        }

                                        if (!string.IsNullOrEmpty(linkedSource?.DefaultSchema))
                                        {
                                            defaultSchema = linkedSource.DefaultSchema;
                                        }

                                        sqlDialect =
                                            SqlDialectHelper.TryParseSqlDialect(linkedSource.SqlDialect);
                                    }

                                    // Without documentation no generator is built and no process
                                    // is added for this database.
                                    if (documentation != null)
                                    {
                                        var lineageSourceData =
                                            new DataFlowHelper.LineageSourceData(defaultSchema, documentation,
                                                sqlDialect);
                                        var flowGenerator =
                                            new DataFlowGenerator("SQL Process", inputData, lineageSourceData);

                                        try
                                        {
                                            // The parsed query's body text is what the generator
                                            // analyses.
                                            var results = flowGenerator
                                                .Generate(datasetQuery.Query.Body, currentObjectRow, SqlLanguage.Default, default, ProgressManager);
                                            // The same try-and-ignore handling as in the
                                            // stored-procedure branch applies; a failed generation
                                            // still leaves syncObject to be added below.
                                            syncObject.MoveFlowsFromProcesses(results.GetAllProcesses());
                                        }
                                        catch
                                        {
                                            // ignore any error
                                        }

                                        dataProcesses.Add(syncObject);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            else if (datasetRuntime is Helpers.AzureDataFactorySynapse.Models.Runtime.RestApiDatasetRuntime restApiDatasetRuntime)
            {
                // The URL without its query string is compared, so query parameters in the dataset
                // do not prevent a match.
                string restApiUrl = restApiDatasetRuntime.UrlWithoutQuery;

                // A runtime without a URL adds no lineage and skips the shared tail.
                if (string.IsNullOrWhiteSpace(restApiUrl))
                {
                    return;
                }

                // A table matches when its host, trimmed of slashes, followed by its name equals
                // the URL, a space and the request method. For example, host "svc/" and name
                // "/items POST" give "svc/items POST", which matches URL "svc/items" with method
                // "POST".
                customColumnsFlowTables = tablesForLinkedSourceId
                .Where(x =>
                    !string.IsNullOrWhiteSpace(x.Host) &&
                    !string.IsNullOrWhiteSpace(x.Name) &&
                    (x.Host.Trim('/') + x.Name) == restApiUrl + ' ' + restApiDatasetRuntime.RequestMethod
                )
                .ToList();
            }
            else
            {
                // In the parallel path this exception is collected by Parallel.ForEach and
                // rethrown from GetDataLineage as an AggregateException.
                throw new ArgumentException("Unknown dataset type");
            }
            // Shared tail for the REST branch; the file and table branches reach it with no tables.
            // Unlike those branches, it reads through the passed unit of work and reports no
            // progress.
            foreach (var tableInDb in customColumnsFlowTables)
            {
                // One process per matched REST table, built like the file and table processes.
                var syncObject = new SynchronizationDataProcessObject(currentObjectRow, "Default process");
                var sourceTable = unitOfWork.Table.GetDataById(tableInDb.Id);

                DataProcessRow dataProcessRow = new DataProcessRow(syncObject)
                {
                    LineageSource = LineageSourceEnum.LineageSource.LinkedSource
                };
                DataFlowRow leftSideFlowRow = null;
                DataFlowRow rightSideFlowRow = null;
                List<ColumnObject> columnsIn = new List<ColumnObject>();
                List<ColumnObject> columnsOut = new List<ColumnObject>();
                // Direction follows the dataset row type, as in the other linked-source branches.
                switch (currentObjectRow.ObjectTypeValue)
                {
                    case SharedObjectTypeEnum.ObjectType.ADFSourceDataset:
                        leftSideFlowRow = new DataFlowRow(
                            dataProcessRow,
                            new SynchronizationDataFlowObject(sourceTable,
                                FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                    .Direction.Left)))
                        {
                            LineageSource = dataProcessRow.LineageSource
                        };
                        rightSideFlowRow = new DataFlowRow(
                            dataProcessRow,
                            new SynchronizationDataFlowObject(currentObjectRow,
                                FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                    .Direction.Right)),
                            ManagingRowsEnum.ManagingRows.Insert)
                        {
                            LineageSource = dataProcessRow.LineageSource
                        };
                        columnsIn =
                            unitOfWork.Column.GetDataByTable(sourceTable
                                .Id);
                        columnsOut =
                            unitOfWork.Column.GetDataByTable(
                                currentObjectRow.ObjectId);
                        break;

                    case SharedObjectTypeEnum.ObjectType.ADFSinkDataset:
                        leftSideFlowRow = new DataFlowRow(
                            dataProcessRow,
                            new SynchronizationDataFlowObject(currentObjectRow,
                                FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                    .Direction.Left)))
                        {
                            LineageSource = dataProcessRow.LineageSource
                        };
                        rightSideFlowRow = new DataFlowRow(
                            dataProcessRow,
                            new SynchronizationDataFlowObject(sourceTable,
                                FlowDirectionEnum.TypeToString(FlowDirectionEnum
                                    .Direction.Right)),
                            ManagingRowsEnum.ManagingRows.Insert)
                        {
                            LineageSource = dataProcessRow.LineageSource
                        };
                        columnsIn =
                            unitOfWork.Column.GetDataByTable(
                                currentObjectRow.ObjectId);
                        columnsOut = unitOfWork.Column.GetDataByTable(
                            sourceTable.Id);
                        break;
                }
                // Processes are added only when both sides were set, which holds for the source
                // and sink dataset types.
                if (leftSideFlowRow != null && rightSideFlowRow != null)
                {
                    dataProcessRow.InflowRows.Add(leftSideFlowRow);
                    dataProcessRow.OutflowRows.Add(rightSideFlowRow);
                    var columnFlows = new List<DataLineageColumnsFlowRow>();
                    foreach (var columnIn in columnsIn)
                    {
                        var column = columnsOut.FirstOrDefault(x =>
                            x.Name == columnIn.Name);
                        if (column != null)
                        {
                            DataLineageColumnsFlowRow columnFlowRow =
                                new DataLineageColumnsFlowRow((BaseCustomFieldsSupport)null)
                                {
                                    RowState = (ManagingRowsEnum.ManagingRows.Insert),
                                    InflowColumnName = columnIn.Name,
                                    OutflowColumnName = column.Name,
                                    InflowRow = leftSideFlowRow,
                                    OutflowRow = rightSideFlowRow,
                                    InflowColumnId = columnIn.ColumnId,
                                    OutflowColumnId = column.ColumnId,
                                    ProcessRow = dataProcessRow,
                                    Source = UserTypeEnum.UserType.Brivitro,
                                    LineageSource = dataProcessRow.LineageSource,
                                    InflowColumnType = SharedObjectTypeEnum.TypeToString(
                                        SharedObjectTypeEnum.ObjectType.Column),
                                    OutflowColumnType = SharedObjectTypeEnum.TypeToString(
                                        SharedObjectTypeEnum.ObjectType.Column)
                                };
                            columnFlows.Add(columnFlowRow);
                        }
                    }
                    dataProcessRow.Columns.AddRange(columnFlows);
                    // The process is added even when no column names match.
                    dataProcesses.Add(dataProcessRow);
                }
            }
        }
        /// <summary>
        /// Returns the last statement of the procedure when it is a query, or the last statement of
        /// a trailing BEGIN…END block when that is a query. Otherwise, including a missing
        /// definition or a parse failure, it returns null.
        /// </summary>
        private Parsers.Domain.Statements.Query ExtractQueryForStoredProcedure(BaseDataObject procedure)
        {
            // Starts as the null writer, so the finally block has something to release even when
            // the method returns before a real writer is taken.
            var logWriter = LineageLoggerManager.TextWriterWrapper.Null;
            // A procedure without a definition returns at once; the finally block still runs and
            // releases the null writer.
            if (procedure.Definition == null)
            {
                return null;
            }
            try
            {
                // A real log writer is taken only once parsing is about to start.
                logWriter = LineageLoggerManager.GetLogWriter();
                logWriter.Writer.WriteLine("Parsing procedure [" + procedure.Name + "]");
                // The definition is parsed as a CREATE PROCEDURE in the default SQL language.
                // Parser diagnostics are discarded into StreamWriter.Null.
                var parsedProcedure = new SqlInterpreter(procedure.Definition, StreamWriter.Null, SqlLanguage.Default, "")
                    .GetCreateProcedure().Procedure;
                logWriter.Writer.WriteLine("Finished parsing procedure [" + procedure.Name + "]");

                // Only the last statement matters. A procedure ending with an UPDATE after its
                // SELECT gives no query.
                var lastStatement = parsedProcedure.Statements.LastOrDefault();
                if (lastStatement is Parsers.Domain.Statements.Query query)
                {
                    return query;
                }
                // Only one nested level is inspected. A SELECT inside a BEGIN…END that is itself
                // nested in another block is not found.
                if (lastStatement is BeginEndScope scope
                    && scope.Statements.LastOrDefault() is Parsers.Domain.Statements.Query scopeQuery)
                {
                    return scopeQuery;
                }
                return null;
            }
            catch
            {
                return null;
            }
            finally
            {
                // The log writer is released on every path, including a parse failure.
                LineageLoggerManager.StopUsingLogWriter(logWriter);
            }
        }
        /// <summary>
        /// Parses the dataset's stored query text and returns its first statement if that statement
        /// is a query. The flag is true only for bodies that start with "SELECT * " with a trailing
        /// space, ignoring case, so "SELECT *\nFROM t" does not count. A failure returns (null,
        /// false).
        /// </summary>
        private (Parsers.Domain.Statements.Query Query, bool IsSelectStarModified) ExtractQuery(BaseDataObject table)
        {
            // Initialised to the null writer so the finally block can release it on the early
            // return.
            var logWriter = LineageLoggerManager.TextWriterWrapper.Null;
            // A dataset row without stored query text gives (null, false) without parsing.
            if (table.Definition == null)
            {
                return (null, false);
            }
            try
            {
                // The helper hands back the log writer it created through the out parameter, and
                // that writer is released in finally.
                var interpreter = DataFlowHelper.CreateInterpreter(table.Definition, SqlLanguage.Default, out logWriter, "");
                logWriter.Writer.WriteLine("Parsing new  script");
                // TimedParse runs the interpreter and returns the parsed statements. A timeout or
                // parse error is handled by the catch below.
                var statements = SQLParserHelper.TimedParse(interpreter, true);
                logWriter.Writer.WriteLine("Finished parsing new script");

                // Only the first statement is considered, so a script whose first statement is not
                // a query yields no result even if a later one is.
                if (!statements.IsNullOrEmpty() && statements.FirstOrDefault() is Parsers.Domain.Statements.Query query)
                {
                    // The test is on the query's Body text. A null body counts as not select-star.
                    bool isSelectStar = query.Body?.StartsWith("SELECT * ", StringComparison.InvariantCultureIgnoreCase) ?? false;
                    return (query, isSelectStar);
                }
                return (null, false);
            }
            catch
            {
                return (null, false);
            }
            finally
            {
                LineageLoggerManager.StopUsingLogWriter(logWriter);
            }
        }
        /// <summary>
        /// Parses a procedure reference into schema and name, falling back to defaultSchema when no
        /// schema is given. For example "[dbo].[LoadOrders]" gives ("dbo", "LoadOrders"), and
        /// "LoadOrders" with defaultSchema "stg" gives ("stg", "LoadOrders"). Anything with
        /// parameters, spaces or a leading EXEC fails the match and returns two empty strings,
        /// which callers treat as "no procedure found".
        /// </summary>
        public static (string Schema, string Procedure) ExtractSchemaAndProcedure(string input, string defaultSchema)
        {
            // A null default schema becomes empty, so an unqualified name still yields a non-null
            // schema for the equality comparison callers make against stored procedures.
            defaultSchema ??= string.Empty;
            // Regular expression to match the format [[schema.]procedure], [[schema].procedure], [schema.procedure], [schema].procedure, [procedure], or procedure
            var regex = new Regex(@"^(?:\[?(?<schema>\w+)\]?\.)?\[?(?<procedure>\w+)\]?$");
            // Regex.Match throws ArgumentNullException for a null input. \w accepts only letters,
            // digits and underscores, so a name such as "Load-Orders" or "dbo.my proc" does not
            // match.
            var match = regex.Match(input);

            // A successful match needs the whole input to be the reference; leading or trailing
            // spaces fail it.
            if (match.Success)
            {
                // Extract the schema and procedure parts from the match
                var schema = match.Groups["schema"].Success ? match.Groups["schema"].Value : defaultSchema;
                // The procedure group is not optional in the pattern, so on a successful match it
                // always has a value.
                var procedure = match.Groups["procedure"].Value;

                // Schema and procedure are returned without brackets.
                return (schema, procedure);
            }

            // If the input doesn't match the expected format, return empty strings
            return (string.Empty, string.Empty);
        }
        /// <summary>
        /// Builds column-level flows between two dataset rows for one copy activity. When there is
        /// no translator, every input column is matched to the output column with the same name,
        /// compared case-sensitively. A translator must have type "TabularTranslator"; any other
        /// type yields no column flows. A tabular translator with no mappings falls back to name
        /// matching. Explicit mappings use only the pairs whose source and sink both resolve. Any
        /// parse or lookup failure returns an empty list, so one bad activity cannot stop the
        /// lineage import.
        /// </summary>
        private List<DataLineageColumnsFlowRow> GetActivityColumnFlows(string translatorStr, DataFlowRow dataFlowRowIn, DataFlowRow dataFlowRowOut,
            DataProcessRow dataProcess, IUnitOfWork unitOfWork)
        {
            try
            {
                // Both sides are read by the object ids stored on the flow rows, through the unit
                // of work passed in from the lineage pass.
                var columnsInUnsorted = unitOfWork.Column.GetDataByTable(dataFlowRowIn.ObjectId);
                var columnsOutUnsorted = unitOfWork.Column.GetDataByTable(dataFlowRowOut.ObjectId);

                var dataLineageColumnsFlowRow = new List<DataLineageColumnsFlowRow>();

                // A missing column list on either side gives an empty result instead of a partial
                // one.
                if (columnsInUnsorted == null || columnsOutUnsorted == null)
                {
                    return dataLineageColumnsFlowRow;
                }

                // An empty or null translator string means no translator, and the plain name
                // matching at the end is used.
                if (!string.IsNullOrEmpty(translatorStr))
                {
                    // Malformed JSON throws here, and the outer catch turns that into an empty
                    // list.
                    var token = JToken.Parse(translatorStr);
                    var translator = token.ToObject<ColumnTranslator>();

                    // The pattern match also rejects a null translator, for example when the JSON
                    // is the literal null.
                    if (translator is not { Type: "TabularTranslator" })
                    {
                        return dataLineageColumnsFlowRow;
                    }

                    // An explicit but empty mapping list behaves like no translator at all.
                    if (translator.Mappings == null || !translator.Mappings.Any())
                    {
                        foreach (var columnIn in columnsInUnsorted)
                        {
                            if (columnIn == null)
                                continue;

                            // string.Equals without options is an ordinal, case-sensitive
                            // comparison, so "Id" and "ID" do not pair.
                            var columnOut = columnsOutUnsorted.FirstOrDefault(el =>
                                string.Equals(el.Name, columnIn.Name));
                            if (columnOut != null)
                            {
                                var flowRow =
                                    AzureDataFactoryHelpers.CreateAzureDataFactoryColumnFlowRow(dataProcess,
                                        dataFlowRowIn, dataFlowRowOut, columnIn, columnOut);
                                if (flowRow != null)
                                {
                                    dataLineageColumnsFlowRow.Add(flowRow);
                                }
                            }
                        }

                        return dataLineageColumnsFlowRow;
                    }

                    // Each mapping can add at most one flow, and the mapping order decides the
                    // order of the flows.
                    foreach (var column in translator.Mappings)
                    {
                        // A mapping missing either side cannot form a column pair, so it is
                        // skipped rather than guessed.
                        if (column.Source == null || column.Sink == null)
                        {
                            continue;
                        }

                        // Find returns the first column with that exact name; duplicate names in
                        // the catalog resolve to the first one.
                        var columnIn = columnsInUnsorted.Find(el => string.Equals(el.Name, column.Source.Name));
                        var columnOut = columnsOutUnsorted.Find(el => string.Equals(el.Name, column.Sink.Name));
                        // A mapping whose source or sink column is not in the catalog is dropped,
                        // and the remaining mappings still apply.
                        if (columnIn != null && columnOut != null)
                        {
                            var flowRow = AzureDataFactoryHelpers.CreateAzureDataFactoryColumnFlowRow(dataProcess,
                                dataFlowRowIn, dataFlowRowOut, columnIn, columnOut);
                            if (flowRow != null)
                            {
                                dataLineageColumnsFlowRow.Add(flowRow);
                            }
                        }
                    }
                }
                else
                {
                    // Null input columns are skipped, and each remaining input column pairs with
                    // the first output column of the same name.
                    foreach (var columnIn in columnsInUnsorted)
                    {
                        if (columnIn == null)
                            continue;

                        var columnOut = columnsOutUnsorted.FirstOrDefault(el => string.Equals(el.Name, columnIn.Name));
                        if (columnOut != null)
                        {
                            var flowRow = AzureDataFactoryHelpers.CreateAzureDataFactoryColumnFlowRow(dataProcess,
                                dataFlowRowIn, dataFlowRowOut, columnIn, columnOut);
                            if (flowRow != null)
                            {
                                dataLineageColumnsFlowRow.Add(flowRow);
                            }
                        }
                    }
                }
                // Reached for explicit mappings and for the no-translator path.
                return dataLineageColumnsFlowRow;
            }
            catch
            {
                // Any exception from the catalog reads, JSON handling or flow creation yields no
                // column flows for this pair.
                return new List<DataLineageColumnsFlowRow>();
            }
        }
        /// <summary>
        /// Returns null when the stored object type string does not map to a known type, so such
        /// datasets never appear as flows.
        /// </summary>
        private DataFlowRow CreateDataFlowRow(TableObject dbObject, FlowDirectionEnum.Direction direction, DataProcessRow dataProcessRow)
        {
            // A null table row or process gives no flow row, and the caller then skips the
            // dataset.
            if (dataProcessRow == null || dbObject == null)
            {
                return null;
            }
            // The stored type string is parsed back to the enum. For example, an ADFSourceDataset
            // row yields ADFSourceDataset.
            var objectType = SharedObjectTypeEnum.StringToType(dbObject.ObjectType);
            if (!objectType.HasValue)
            {
                return null;
            }
            // The flow row refers to the catalog table by its Id and database id, so the column
            // lookups in GetActivityColumnFlows read its columns through ObjectId.
            DataFlowRow flowRow = new DataFlowRow()
            {
                RowState = ManagingRowsEnum.ManagingRows.Insert,
                Direction = FlowDirectionEnum.TypeToString(direction),
                ObjectType = objectType.Value,
                Name = dbObject.Name,
                Schema = dbObject.Schema,
                Source = UserTypeEnum.UserType.Brivitro,
                LineageSource = dataProcessRow.LineageSource,
                Process = dataProcessRow,
                ObjectId = dbObject.Id,
                DatabaseId = dbObject.DatabaseId
            };
            return flowRow;
        }

        #endregion
        /// <summary>
        /// Data factories have no unique constraints, so the result is an empty success.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            // no unique constraints in azure data factory
            return new UniqueConstraintsSynchronizationResult(true);
        }
        /// <summary>
        /// Dependencies are not read for data factories; the result is an empty success.
        /// </summary>
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            // no dependencies needed for azure data factory
            return new DependenciesSynchronizationResult(true);
        }
        /// <summary>
        /// Pipeline parameters are exposed as IN parameters of a procedure named after the
        /// pipeline, numbered from 1 in dictionary order.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            // When parameter reading is turned off, the call succeeds without touching the
            // factory.
            if (!canReadParameters)
            {
                return new ParametersSynchronizationResult(true);
            }
            // Without a client the result is unsuccessful, unlike the skipped case above, which
            // reports success.
            if (DataFactoryManagementClient == null)
            {
                return new ParametersSynchronizationResult(false);
            }

            List<ParameterSynchronizationObject> resultParameters = new List<ParameterSynchronizationObject>();
            try
            {
                // The cached pipeline list is reused; only pipelines loaded on first access
                // contribute parameters.
                foreach (var pipeline in Pipelines)
                {
                    // A pipeline without parameters adds nothing. The counter restarts at 1 for
                    // each pipeline.
                    var parameters = pipeline.Parameters;
                    if (parameters != null && parameters.Count > 0)
                    {
                        var counter = 1;
                        foreach (KeyValuePair<string, ParameterSpecification> parameter in parameters)
                        {
                            // The parameter's key is its name, and its declared type becomes the
                            // data type, or null when the specification is missing.
                            var parameterData = new AdfParameter { Name = parameter.Key };
                            parameterData.Datatype = parameter.Value?.Type;
                            parameterData.ProcedureName = pipeline.Name;
                            parameterData.ProcedureSchema = string.Empty;
                            parameterData.DatabaseName = SynchronizeParameters.DatabaseName;
                            // Every pipeline parameter is recorded as an input; pipelines have no
                            // output parameters here.
                            parameterData.ParameterMode = "IN";
                            parameterData.Position = counter;
                            counter++;
                            // Custom field data is fetched for each parameter object separately.
                            var resultParameter = new ParameterSynchronizationObjectForAzureDataFactory(parameterData, GetCustomFieldsData());
                            resultParameters.Add(resultParameter);
                        }
                    }
                }
                return new ParametersSynchronizationResult(true, resultParameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new ParametersSynchronizationResult(false);
            }
        }

        /// <summary>
        /// The datasets whose columns could not be read are reported together once the import
        /// finishes, instead of one message per dataset.
        /// </summary>
        public override void ShowMessageOnFinalizingImport()
        {
            // No message box is shown when the list is empty.
            if (DatasetNamesWithDeserializationErrors.Any())
            {
                // Names are joined with a comma and no space. For example, "ds1" and "ds2" become
                // "ds1,ds2".
                string message = "Errors occured during getting columns of following datasets: " +
                                 Environment.NewLine +
                                 String.Join(',', DatasetNamesWithDeserializationErrors);
                // The exception handler is optional, so a null handler shows nothing.
                ExceptionHandler?.ShowMessageBox(message.ToString(),
                    "Azure Data Factory columns import issue", MessageBoxButtonsEnum.MessageBoxButtons.Ok,
                    MessageBoxIconEnum.MessageBoxIcon.Warning, null);
            }
        }
        /// <summary>
        /// Relations are not read for data factories, so the result is an empty success.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }
        /// <summary>
        /// Triggers are not read for data factories, so the result is an empty success.
        /// </summary>
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        /// <summary>
        /// Creates one linked source per linked service with connection details, named
        /// "service::address". When catalog databases match the connection, the first of them
        /// provides the source database and default schema.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            var linkedSources = new List<LinkedSourceRow>();
            // The import database must already have an id, because every linked source row is
            // attached to it.
            if (DataFactoryManagementClient == null || AzureResources?.LinkedServiceRuntimes == null || SynchronizeParameters?.ImportDatabaseRow?.Id == null)
            {
                return linkedSources;
            }
            // The full database catalog is loaded once here and used to match each linked
            // service's connection details against documented databases.
            var dbContext = new ExtendedDataLineageContext();
            dbContext.DatabasesList = App.StaticData.UnitOfWork.Database.GetData();

            foreach (var runtimeLinkedService in AzureResources.LinkedServiceRuntimes)
            {
                // Cancellation returns the linked sources collected so far, unlike the object
                // listings, which return an unsuccessful result.
                if (this.SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    return linkedSources;
                }
                // Linked services without connection details are skipped and produce no linked
                // source.
                if (runtimeLinkedService?.ConnectionDetails != null)
                {
                    // Several catalog databases can match one connection. Only the first id
                    // returned is used.
                    var documentationIds = DataFlowHelpersShared.GetDocumentationsIds(dbContext.DatabasesList, runtimeLinkedService.ConnectionDetails);

                    // For example, service "Warehouse" with host "srv" and database "sales" gives
                    // "Warehouse::srv\sales".
                    string name = $"{runtimeLinkedService.LinkedServiceName}::{GetLinkedServiceAddress(runtimeLinkedService.ConnectionDetails.Host, runtimeLinkedService.ConnectionDetails.DatabaseName)}";
                    DocumentationObject linkedSourceDocumentationObject = null;
                    if (!documentationIds.IsNullOrEmpty())
                    {
                        // The id is resolved against the same catalog list that was used for
                        // matching.
                        var documentationFoundId = documentationIds.FirstOrDefault();
                        linkedSourceDocumentationObject = dbContext.DatabasesList?.FirstOrDefault(x => x.Id == documentationFoundId);
                    }

                    // The external id ties the row to the linked service, and
                    // GetLinkedSourcesForObjects later resolves dataset links through it. The
                    // connection details are not stored on the row.
                    linkedSources.Add(new LinkedSourceRow(name, SynchronizeParameters.ImportDatabaseRow.IdValue,
                        UserTypeEnum.UserType.Brivitro, connectionDetails: null,
                        externalId: runtimeLinkedService.ExternalId,
                        sourceDatabaseId: linkedSourceDocumentationObject?.Id,
                        defaultSchema: linkedSourceDocumentationObject?.DefaultSchema));
                }
            }
            return linkedSources;
        }

        /// <summary>
        /// Builds the address part of a linked source name from host and database.
        /// </summary>
        private static string GetLinkedServiceAddress(string host, string databaseName)
        {
            // Both blank gives an empty address, so the name ends in "::".
            if (string.IsNullOrWhiteSpace(host) && string.IsNullOrWhiteSpace(databaseName))
            {
                return string.Empty;
            }

            if (string.IsNullOrWhiteSpace(host))
            {
                return databaseName;
            }

            if (string.IsNullOrWhiteSpace(databaseName))
            {
                return host;
            }

            // A host equal to the database name, ignoring case, is written once. For example,
            // "Files" and "files" give "Files".
            if (String.Equals(host, databaseName, StringComparison.InvariantCultureIgnoreCase))
            {
                return host;
            }

            // A separator is added only when the host does not already end in one. For example,
            // "srv/" and "db" give "srv/db", and "srv" and "db" give "srv\db".
            string separator = host.EndsWith('/') || host.EndsWith('\\') ? string.Empty : "\\";

            return host + separator + databaseName;
        }

        /// <summary>
        /// Assigns linked source ids by matching each runtime's linked service external id. Objects
        /// with no resolved id keep their current value.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            // Without a client, runtimes, objects or a resolver, nothing is assigned and the
            // objects keep their current ids.
            if (DataFactoryManagementClient == null || AzureResources?.DatasetRuntimes == null || objects == null || linkedSourceIdResolver == null)
            {
                return;
            }

            // Runtimes are walked in list order. When several runtimes share an external id, the
            // last one that resolves sets the id.
            foreach (var runtimeDataset in AzureResources.DatasetRuntimes)
            {
                // External ids are compared ordinally; only the first object with that id is
                // updated.
                var currentObject = objects.FirstOrDefault(x => string.Equals(runtimeDataset.ExternalId, x.ExternalId));
                if (currentObject != null)
                {
                    // The resolver maps the linked service's external id to a linked source id, as
                    // stored by GetLinkedSources.
                    int? linkedSourceId = linkedSourceIdResolver.FindIdByExternalId(runtimeDataset.LinkedService.ExternalId);
                    if (linkedSourceId != null)
                    {
                        currentObject.LinkedSourceId = linkedSourceId.Value;
                    }
                }
            }
        }
    }
}
