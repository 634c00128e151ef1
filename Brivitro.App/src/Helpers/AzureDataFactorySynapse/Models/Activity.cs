/*
 * Models one pipeline activity for lineage, from either a Synapse or a Data Factory activity
 * definition. Each constructor resolves the activity's input and output datasets by reference
 * name: from the matching data flow for data-flow activities, or from the supplied datasets for
 * copy activities. It then sets ActivityOptions and calls ProcessActivityRuntimes.
 * ProcessActivityRuntimes turns each RunEnvironment into ActivityRuntime entries held in a private
 * ActivityRuntimeManager, and GetDatasetRuntime resolves each dataset's expressions into a table,
 * file or REST API runtime. Inputs, Outputs, ParentActivity and ActivityOptions must be set before
 * runtimes are processed, because that step reads all of them.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.Enums;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime;
using Brivitro.Model.Data.DataLineage;
using Microsoft.Azure.Management.DataFactory.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ActivityRun = Microsoft.Azure.Management.DataFactory.Models.ActivityRun;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    /// <summary>
    /// Inputs and Outputs are filled only by the constructors. A later public call to
    /// ProcessActivityRuntimes with new run environments builds runtimes against those same dataset
    /// lists.
    /// </summary>
    public class Activity
    {
        /// <summary>
        /// ParentActivity and PipelineRuns are not set here. Because ParentActivity is still null
        /// when ProcessActivityRuntimes runs, this constructor only takes the plain
        /// one-runtime-per-run-id path.
        /// </summary>
        public Activity(Azure.Analytics.Synapse.Artifacts.Models.Activity activity, IEnumerable<Dataset> datasets, IEnumerable<DataFlow> dataFlows, IEnumerable<RunEnvironment> runEnvironments)
        {
            if (activity != null)
            {
                Name = activity.Name;
            }

            // A null datasets argument leaves Inputs and Outputs empty, even for a data-flow
            // activity whose datasets would come from dataFlows.
            if (datasets != null)
            {
                if (activity is Azure.Analytics.Synapse.Artifacts.Models.ExecuteDataFlowActivity dataFlowActivity)
                {
                    if (dataFlows != null)
                    {
                        // Takes the first data flow whose Name equals the activity's data flow
                        // reference name, using the default ordinal, case-sensitive string
                        // comparison. A null reference name never matches, so the activity then
                        // gets no datasets.
                        DataFlow dataFlow = dataFlows?.FirstOrDefault(x => x.Name != null && x.Name.Equals(dataFlowActivity.Dataflow?.ReferenceName));
                        if (dataFlow != null)
                        {
                            // The data flow's own DatasetWithReference entries are added as they
                            // are, so they keep whatever source query they already carry.
                            foreach (var inputDataset in dataFlow.Inputs)
                            {
                                Inputs.Add(inputDataset);
                            }

                            foreach (var outputDataset in dataFlow.Outputs)
                            {
                                Outputs.Add(outputDataset);
                            }
                        }
                    }
                }
                else
                {
                    if (activity is Azure.Analytics.Synapse.Artifacts.Models.CopyActivity copyActivity)
                    {
                        // The Synapse translator is kept as a raw object, while the Data Factory
                        // constructor stores its translator as text in DataFactoryTranslator.
                        SynapseTranslator = copyActivity.Translator;
                        // Each input reference is matched by name against datasets, and references
                        // with no match are dropped without error. Two references to the same
                        // dataset produce two entries.
                        foreach (var input in copyActivity.Inputs)
                        {
                            Dataset dataset = datasets?.FirstOrDefault(x => x.Name != null && x.Name.Equals(input?.ReferenceName));
                            if (dataset != null)
                            {
                                // The two-argument DatasetWithReference constructor attaches no
                                // source query to Synapse inputs.
                                Inputs.Add(new DatasetWithReference(dataset, input));
                            }
                        }

                        foreach (var output in copyActivity.Outputs)
                        {
                            Dataset dataset = datasets?.FirstOrDefault(x => x.Name != null && x.Name.Equals(output?.ReferenceName));
                            if (dataset != null)
                            {
                                Outputs.Add(new DatasetWithReference(dataset, output));
                            }
                        }
                    }
                }
            }

            // Options must be set before ProcessActivityRuntimes, because GetDatasetRuntime reads
            // SourceApiMethod and SinkApiMethod from them for REST API datasets.
            ActivityOptions = new ActivityOptions();
            ActivityOptions.SetApiOptions(activity);
            ProcessActivityRuntimes(runEnvironments);
        }

        /// <summary>
        /// activityWithParentActivity and pipelineRuns must be non-null, since both are
        /// dereferenced immediately and ToList throws ArgumentNullException on a null sequence.
        /// </summary>
        public Activity(ActivityWithParentActivity activityWithParentActivity, IEnumerable<Dataset> datasets, IEnumerable<DataFlow> dataFlows,
            IEnumerable<PipelineRun> pipelineRuns, IEnumerable<RunEnvironment> runEnvironments)
        {
            PipelineRuns = pipelineRuns.ToList();
            
            var activity = activityWithParentActivity.Activity;
            // ParentActivity has to be set before ProcessActivityRuntimes runs at the end, because
            // a sequential ForEach parent switches that method to per-iteration runtimes.
            ParentActivity = activityWithParentActivity.ParentActivity;

            if (activity != null)
            {
                Name = activity.Name;
            }

            if (datasets != null)
            {
                if (activity is Microsoft.Azure.Management.DataFactory.Models.ExecuteDataFlowActivity dataFlowActivity)
                {
                    if (dataFlows != null)
                    {
                        DataFlow dataFlow = dataFlows?.FirstOrDefault(x => x.Name != null && x.Name.Equals(dataFlowActivity.DataFlow?.ReferenceName));
                        if (dataFlow != null)
                        {
                            foreach (var inputDataset in dataFlow.Inputs)
                            {
                                Inputs.Add(inputDataset);
                            }

                            foreach (var outputDataset in dataFlow.Outputs)
                            {
                                Outputs.Add(outputDataset);
                            }
                        }
                    }
                }
                else
                {
                    if (activity is Microsoft.Azure.Management.DataFactory.Models.CopyActivity copyActivity)
                    {
                        if (copyActivity.Translator != null)
                        {
                            // Translator is an untyped object, so only its ToString text is kept.
                            DataFactoryTranslator = copyActivity.Translator.ToString();
                        }

                        // The default SourceQuery remains when the copy activity's raw JSON does
                        // not match one of the recognised source shapes below.
                        SourceQuery sourceQuery = new SourceQuery();
                        // Walks the raw JSON path typeProperties.source.type in
                        // AdditionalProperties, and each level must be a JObject. For example, a
                        // source object with type "SqlServerSource" and an sqlReaderQuery property
                        // becomes a Query.
                        if (copyActivity.AdditionalProperties != null && copyActivity.AdditionalProperties.TryGetValue(TYPE_PROPERTIES_KEY, out var typeProps) &&
                            typeProps is JObject typePropertiesJObject && typePropertiesJObject.TryGetValue(SOURCE_KEY, out var sourceToken) && sourceToken is JObject sourceObject &&
                            sourceObject.TryGetValue(TYPE_KEY, out var typeToken) && typeToken.ToString() is string type)
                        {
                            // For SQL_SERVER_SOURCE_TYPE, a stored procedure name takes precedence
                            // over sqlReaderQuery when both are present. Any other type value
                            // leaves the default query.
                            if (type == SQL_SERVER_SOURCE_TYPE && sourceObject.TryGetValue(SQL_READER_STORED_PROCEDURE_NAME_KEY, out var storedProcedureToken) &&
                                storedProcedureToken.ToString() is string storedProcedure)
                            {
                                sourceQuery = new SourceQuery(SourceQueryType.StoredProcedure, storedProcedure);
                            }
                            else if (type == SQL_SERVER_SOURCE_TYPE && sourceObject.TryGetValue(SQL_READER_QUERY_KEY, out var queryToken) &&
                                queryToken.ToString() is string queryValue)
                            {
                                sourceQuery = new SourceQuery(SourceQueryType.Query, queryValue);
                            }
                            else if (type == SALESFORCE_V2_SOURCE_TYPE && sourceObject.TryGetValue(QUERY_KEY, out var salesforceToken) &&
                                salesforceToken.ToString() is string salesforceQueryValue)
                            {
                                sourceQuery = new SourceQuery(SourceQueryType.Query, salesforceQueryValue);
                            }
                        }

                        // Only the inputs receive the extracted source query.
                        foreach (var input in copyActivity.Inputs)
                        {
                            Dataset dataset = datasets?.FirstOrDefault(x => x.Name != null && x.Name.Equals(input?.ReferenceName));
                            if (dataset != null)
                            {
                                Inputs.Add(new DatasetWithReference(dataset, input, sourceQuery));
                            }
                        }

                        foreach (var output in copyActivity.Outputs)
                        {
                            Dataset dataset = datasets?.FirstOrDefault(x => x.Name != null && x.Name.Equals(output?.ReferenceName));
                            if (dataset != null)
                            {
                                // Outputs get a null SourceQuery, so both query branches in
                                // GetDatasetRuntime are skipped for sinks.
                                Outputs.Add(new DatasetWithReference(dataset, output, null));
                            }
                        }
                    }
                }
            }

            ActivityOptions = new ActivityOptions();
            ActivityOptions.SetApiOptions(activity);
            ProcessActivityRuntimes(runEnvironments);
        }

        /// <summary>
        /// Holds the runtimes built so far. ProcessActivityRuntimes uses it to detect run ids that
        /// already exist and to add or update entries.
        /// </summary>
        private ActivityRuntimeManager ActivityRuntimeManager { get; set; } = new ActivityRuntimeManager();

        public string Name { get; private set; }
        public List<DatasetWithReference> Inputs { get; private set; } = new List<DatasetWithReference>();
        public List<DatasetWithReference> Outputs { get; private set; } = new List<DatasetWithReference>();

        public string DataFactoryTranslator { get; private set; }
        public object SynapseTranslator { get; private set; }

        public List<PipelineRun> PipelineRuns { get; private set; } = new List<PipelineRun>();

        /// <summary>
        /// A new list is built from the manager's values on every read, so changing the returned
        /// list does not change the stored runtimes.
        /// </summary>
        public List<ActivityRuntime> ActivityRuntimes => ActivityRuntimeManager?.ActivityRuntimes?.Values?.ToList() ?? new List<ActivityRuntime>();

        public Microsoft.Azure.Management.DataFactory.Models.Activity ParentActivity { get; set; }
        public List<PipelineResource> PipelineResources { get; private set; }
        public ActivityOptions ActivityOptions { get; set; }


        /// <summary>
        /// JSON property names and source type values are read from a copy activity's raw
        /// typeProperties to find its source query.
        /// </summary>
        private const string TYPE_PROPERTIES_KEY = "typeProperties";
        private const string SOURCE_KEY = "source";
        private const string TYPE_KEY = "type";
        private const string SQL_SERVER_SOURCE_TYPE = "SqlServerSource";
        private const string SQL_READER_STORED_PROCEDURE_NAME_KEY = "sqlReaderStoredProcedureName";
        private const string SQL_READER_QUERY_KEY = "sqlReaderQuery";
        private const string SALESFORCE_V2_SOURCE_TYPE = "SalesforceV2Source";
        private const string QUERY_KEY = "query";
        public const string CONST_RUN_ID = "CONST_RUN_ID";


        /// <summary>
        /// A null sequence returns at once and null entries are skipped. Each environment produces
        /// either one runtime per ForEach iteration or a single runtime keyed by its RunId.
        /// </summary>
        public void ProcessActivityRuntimes(IEnumerable<RunEnvironment> runEnvironments)
        {
            if (runEnvironments == null)
            {
                return;
            }

            foreach (var runEnvironment in runEnvironments)
            {
                if (runEnvironment != null)
                {
                    // Per-iteration runtimes are built only when the parent is a ForEach with
                    // IsSequential exactly true. A null or false flag, or any other parent, uses
                    // the plain branch further down.
                    if (ParentActivity != null && ParentActivity is ForEachActivity forEachActivity && forEachActivity.IsSequential == true)
                    {
                        ExtractActivityName(Name);
                        // The Items expression decides where iterations come from. An empty
                        // expression makes this environment contribute nothing, since the continue
                        // also bypasses the plain branch.
                        var itemsValue = forEachActivity.Items?.Value;
                        if (string.IsNullOrEmpty(itemsValue))
                        {
                            continue;
                        }

                        // Returns the first single-quoted name in the expression, so
                        // "@activity('LookupRows').output.value" gives "LookupRows", and an
                        // expression with no quotes gives an empty string.
                        var lookUpActivityName = ExtractNameFromActivityString(itemsValue);

                        // Items starting with "@activity" come from a lookup run's output and
                        // items starting with "@pipeline" come from a pipeline parameter. Any
                        // other prefix creates no runtime for this environment.
                        if (itemsValue.StartsWith("@activity"))
                        {
                            List<ActivityRunWithParameters> activityRunWithParametersList = new List<ActivityRunWithParameters>();
                            var orderedList = new List<Tuple<int, List<Parameter>>>();

                            if (runEnvironment.ActivityRuns != null)
                            {
                                // Takes the first Lookup run with the extracted name. When no name
                                // was extracted, the first Lookup run of any name is used.
                                var lookUpActivity = runEnvironment.ActivityRuns?.FirstOrDefault(x => x.ActivityType == "Lookup" && (string.IsNullOrEmpty(lookUpActivityName) || x.ActivityName == lookUpActivityName));
                                if (lookUpActivity != null)
                                {
                                    // Each tuple pairs an iteration order with that item's
                                    // parameters, and these orders are matched against the 1-based
                                    // group positions computed below.
                                    orderedList.AddRange(RunEnvironment.ListOutputPropertiesForItems(lookUpActivityName, lookUpActivity.Output));
                                    // Runs carrying a non-blank string iterationHash are grouped
                                    // by hash, and each group counts as one iteration. Groups are
                                    // sorted by their earliest ActivityRunStart and numbered from
                                    // 1. For example, a group starting at 5 and one starting at 2
                                    // get orders 2 and 1.
                                    foreach (var run in runEnvironment.ActivityRuns?.Where(ar => ar.AdditionalProperties != null && ar.AdditionalProperties.TryGetValue("iterationHash", out var iterationHash) && iterationHash is string iterationHashString && !string.IsNullOrWhiteSpace(iterationHashString))?.GroupBy(ar => ar.AdditionalProperties["iterationHash"].ToString())
                                        .Select(group => new { MinStartDate = group.Min(ar => ar.ActivityRunStart), ActivityRuns = group.ToList() })
                                        .OrderBy(g => g.MinStartDate)
                                        .Select((group, index) => new { ActivityRuns = group.ActivityRuns, Order = index + 1 })
                                        .ToList())
                                    {
                                        // An iteration group with no tuple of the same order is
                                        // ignored. Otherwise the return values of every run in the
                                        // group are appended to that tuple's parameter list, so
                                        // inner activity outputs become parameters for that item.
                                        var oldParameters = orderedList.FirstOrDefault(x => x.Item1 == run.Order);
                                        if (oldParameters != null)
                                        {
                                            foreach (var activityRun in run.ActivityRuns)
                                            {
                                                oldParameters.Item2.AddRange(RunEnvironment.ListReturnValues(activityRun.ActivityName, activityRun.Output));
                                            }
                                        }
                                    }
                                }
                            }

                            foreach (var keyValuePair in orderedList)
                            {
                                // The order number becomes the id suffix. Run "abc" with order 2
                                // gives runtime id "abc-2", which keeps iterations of one run
                                // distinct in the manager.
                                var activityRunWithParameters = new ActivityRunWithParameters { ActivityRunId = keyValuePair.Item1.ToString() };

                                if (keyValuePair.Item2 != null)
                                {
                                    activityRunWithParameters.Parameters.AddRange(keyValuePair.Item2);
                                }

                                activityRunWithParametersList.Add(activityRunWithParameters);
                            }

                            foreach (var activityRunWithParameters in activityRunWithParametersList)
                            {
                                if (activityRunWithParametersList != null)
                                {
                                    // A copy of the environment carrying this iteration's
                                    // parameters makes the dataset expressions resolve to the
                                    // values for that item.
                                    var newRunEnvironment = new RunEnvironment(runEnvironment, activityRunWithParameters.Parameters);
                                    var activityRuntime = new ActivityRuntime(Name, runEnvironment.RunId + "-" + activityRunWithParameters.ActivityRunId);
                                    foreach (var input in Inputs)
                                    {
                                        var datasetRuntime = GetDatasetRuntime(input, newRunEnvironment, DatasetTypeEnum.Source);
                                        if (datasetRuntime != null)
                                        {
                                            activityRuntime.DatasetRuntimes.Add(datasetRuntime);
                                        }
                                    }
                                    foreach (var output in Outputs)
                                    {
                                        var datasetRuntime = GetDatasetRuntime(output, newRunEnvironment, DatasetTypeEnum.Sink);
                                        if (datasetRuntime != null)
                                        {
                                            activityRuntime.DatasetRuntimes.Add(datasetRuntime);
                                        }
                                    }

                                    // This branch makes no existence check, so AddOrUpdate
                                    // receives every iteration's runtime.
                                    ActivityRuntimeManager.AddOrUpdate(activityRuntime);
                                }
                            }
                        }
                        else if (itemsValue.StartsWith("@pipeline"))
                        {
                            List<ActivityRunWithParameters> activityRunWithParametersList = new List<ActivityRunWithParameters>();
                            var orderedList = new List<Tuple<int, List<Parameter>>>();

                            if (runEnvironment.ActivityRuns != null)
                            {
                                // The parameter is found by comparing its NameWithPrefix with the
                                // whole Items expression. Its value is then split into ordered
                                // items, with an empty prefix passed to ListOutputProperties.
                                var parameter = runEnvironment.Parameters.FirstOrDefault(x => x.NameWithPrefix == itemsValue);
                                if (parameter != null)
                                {
                                    orderedList = RunEnvironment.ListOutputProperties(string.Empty, parameter.Value);
                                }
                            }

                            // Converts each ordered item into an ActivityRunWithParameters, in the
                            // same way as the lookup path.
                            foreach (var keyValuePair in orderedList)
                            {
                                var activityRunWithParameters = new ActivityRunWithParameters { ActivityRunId = keyValuePair.Item1.ToString() };
                                if (keyValuePair.Item2 != null)
                                {
                                    activityRunWithParameters.Parameters.AddRange(keyValuePair.Item2);
                                }
                                activityRunWithParametersList.Add(activityRunWithParameters);
                            }

                            foreach (var activityRunWithParameters in activityRunWithParametersList)
                            {
                                if (activityRunWithParametersList != null)
                                {
                                    var newRunEnvironment = new RunEnvironment(runEnvironment, activityRunWithParameters.Parameters);
                                    var activityRuntime = new ActivityRuntime(Name, runEnvironment.RunId + "-" + activityRunWithParameters.ActivityRunId);
                                    foreach (var input in Inputs)
                                    {
                                        if (input != null)
                                        {
                                            var datasetRuntime = GetDatasetRuntime(input, newRunEnvironment, DatasetTypeEnum.Source);
                                            if (datasetRuntime != null)
                                            {
                                                activityRuntime.DatasetRuntimes.Add(datasetRuntime);
                                            }
                                        }
                                    }

                                    foreach (var output in Outputs)
                                    {
                                        if (output != null)
                                        {
                                            var datasetRuntime = GetDatasetRuntime(output, newRunEnvironment, DatasetTypeEnum.Sink);
                                            if (datasetRuntime != null)
                                            {
                                                activityRuntime.DatasetRuntimes.Add(datasetRuntime);
                                            }
                                        }
                                    }

                                    ActivityRuntimeManager.AddOrUpdate(activityRuntime);
                                }
                            }
                        }

                        // Skips the plain branch, so the child of a sequential ForEach never also
                        // gets a runtime keyed by the bare RunId.
                        continue;
                    }
                    // A blank RunId is skipped. A RunId the manager already reports is also
                    // skipped, so when several environments share a RunId only the first is turned
                    // into a runtime.
                    if (!string.IsNullOrWhiteSpace(runEnvironment.RunId) && !ActivityRuntimeManager.CheckIfActivityWithRunIdExists(runEnvironment.RunId))
                    {
                        var activityRuntime = new ActivityRuntime(Name, runEnvironment.RunId);

                        foreach (var input in Inputs)
                        {
                            if (input != null)
                            {
                                var datasetRuntime = GetDatasetRuntime(input, runEnvironment, DatasetTypeEnum.Source);
                                if (datasetRuntime != null)
                                {
                                    activityRuntime.DatasetRuntimes.Add(datasetRuntime);
                                }
                            }
                        }

                        foreach (var output in Outputs)
                        {
                            if (output != null)
                            {
                                var datasetRuntime = GetDatasetRuntime(output, runEnvironment, DatasetTypeEnum.Sink);
                                if (datasetRuntime != null)
                                {
                                    activityRuntime.DatasetRuntimes.Add(datasetRuntime);
                                }
                            }
                        }

                        ActivityRuntimeManager.AddOrUpdate(activityRuntime);
                    }
                }

            }
        }

        /// <summary>
        /// When the input parses as a JSON object, returns its "value" text (empty if absent) and
        /// true. Otherwise returns the input unchanged and false. For example, {"value":"dbo.Load"}
        /// gives ("dbo.Load", true) and dbo.Load gives ("dbo.Load", false). Only
        /// JsonReaderException is caught here.
        /// </summary>
        private static (string ExtractedValue, bool ValueIsJson) GetValueFromJsonOrString(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return (string.Empty, false);
            }

            try
            {
                var json = JObject.Parse(input);
                return ((json["value"])?.ToString() ?? string.Empty, true);
            }
            catch (Newtonsoft.Json.JsonReaderException) { }

            return (input, false);
        }

        /// <summary>
        /// Returns the text between the first '[' and the first ']', so "Copy [Orders]" gives
        /// "Orders". The first ']' must come after the first '['; otherwise Substring receives a
        /// negative length and throws.
        /// </summary>
        private static string ExtractActivityName(string constructedString)
        {
            if (string.IsNullOrWhiteSpace(constructedString) || !constructedString.Contains('[') || !constructedString.Contains(']'))
            {
                return string.Empty;
            }

            var startIndex = constructedString.IndexOf('[') + 1;
            var endIndex = constructedString.IndexOf(']');
            return constructedString.Substring(startIndex, endIndex - startIndex);
        }

        /// <summary>
        /// The pattern captures the first run of characters between single quotes. An adjacent pair
        /// of quotes matches and yields an empty string.
        /// </summary>
        private static string ExtractNameFromActivityString(string input)
        {
            if (string.IsNullOrEmpty(input))
            { 
                return string.Empty;
            }

            string pattern = @"'([^']*)'";
            Match match = Regex.Match(input, pattern);

            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Branches are tried in this order: REST API, file, table. An API-connected dataset with
        /// table details therefore never becomes a table runtime, and file details on a non-file
        /// connection fall through to the table check.
        /// </summary>
        public DatasetRuntime GetDatasetRuntime(DatasetWithReference datasetWithReference, RunEnvironment runEnvironment, DatasetTypeEnum datasetType)
        {
            if (datasetWithReference == null || runEnvironment == null || datasetWithReference.Dataset?.SourceObjectDetails == null || datasetWithReference.Dataset?.LinkedService == null)
            {
                return null;
            }
            // The environment adjusted for this dataset reference is used for every expression
            // evaluated below.
            var adjustedRunEnvironment = datasetWithReference.GetRunEnvironment(runEnvironment);

            AzureSourceObjectDetails? sourceObjectDetails = datasetWithReference.Dataset?.SourceObjectDetails;
            ConnectionDetails? connectionDetails = sourceObjectDetails?.ConnectionDetails?.ConnectionDetails;
            Dataset dataset = datasetWithReference.Dataset;
            LinkedService linkedService = datasetWithReference.Dataset?.LinkedService?.LinkedService;

            if (adjustedRunEnvironment != null && sourceObjectDetails != null && connectionDetails != null && dataset != null && linkedService != null)
            {
                // The host expression is evaluated and then reduced to a hostname, and the
                // database name is evaluated. The last two connection fields stay null.
                var adjustedConnectionDetails = new ConnectionDetails(ExpressionsHelper.GetHostname(adjustedRunEnvironment.GetExpressionValue(connectionDetails.Host)), adjustedRunEnvironment.GetExpressionValue(connectionDetails.DatabaseName), null, null);
                var linkedServiceRuntime = new LinkedServiceRuntime(linkedService.Name, adjustedConnectionDetails);

                if (sourceObjectDetails.TableDetails != null && sourceObjectDetails.ConnectionDetails is ApiConnectionDetails apiConnectionDetails)
                {
                    // Sources use SourceApiMethod and sinks use SinkApiMethod. A missing options
                    // object or method becomes an empty string.
                    string apiMethod = datasetType == DatasetTypeEnum.Source ? ActivityOptions?.SourceApiMethod : ActivityOptions?.SinkApiMethod;
                    return new RestApiDatasetRuntime(datasetType, linkedServiceRuntime, datasetWithReference, adjustedRunEnvironment.GetExpressionValue(sourceObjectDetails.TableDetails.TableSchema), adjustedRunEnvironment.GetExpressionValue(sourceObjectDetails.TableDetails.TableName), apiMethod ?? string.Empty);
                }

                if (sourceObjectDetails.FileDetails != null)
                {
                    var connectionDetailsAzure = sourceObjectDetails.ConnectionDetails as AzureFileStorageConnectionDetails;
                    if (connectionDetailsAzure != null)
                    {
                        var folderPath = sourceObjectDetails.FileDetails.RuntimePath(adjustedRunEnvironment);
                        var baseUrl = adjustedRunEnvironment.GetExpressionValue(connectionDetailsAzure.BaseUrl) ?? string.Empty;
                        // A "/" is inserted only when the folder path is non-empty and the base
                        // URL lacks a trailing slash. Base "root" and folder "in/2" give
                        // "root/in/2", base "root/" gives the same, and an empty folder gives
                        // "root".
                        var concatenationCharacter = string.IsNullOrEmpty(folderPath) ? "" : (baseUrl.EndsWith("/") ? "" : "/");
                        var hostUriString = baseUrl + concatenationCharacter + folderPath;
                        return new FileDatasetRuntime(datasetType, linkedServiceRuntime, datasetWithReference, folderPath, hostUriString);
                    }
                }

                if (sourceObjectDetails.TableDetails != null)
                {
                    SourceQuery sourceQuery = new SourceQuery();
                    // The query text is unwrapped from JSON if it is wrapped. Text starting with
                    // '@' is evaluated as an expression. When the result equals the input, which
                    // always happens for text without a leading '@', parameter interpolation is
                    // applied instead.
                    if (datasetWithReference.SourceQuery?.SourceQueryType == SourceQueryType.Query)
                    {
                        var valueTuple = GetValueFromJsonOrString(datasetWithReference.SourceQuery.Value);
                        string query = valueTuple.ExtractedValue?.StartsWith('@') ?? false ? AzureExpressionInterpreter.Evaluate(valueTuple.ExtractedValue, adjustedRunEnvironment) : valueTuple.ExtractedValue;

                        if (query == valueTuple.ExtractedValue)
                        {
                            query = StringInterpolator.ReplaceInterpolations(valueTuple.ExtractedValue, adjustedRunEnvironment.Parameters);
                        }

                        sourceQuery = new SourceQuery(SourceQueryType.Query, query);
                    }
                    else if (datasetWithReference.SourceQuery?.SourceQueryType == SourceQueryType.StoredProcedure)
                    {
                        // Stored procedure names are evaluated only when they start with '@' and
                        // get no interpolation. If evaluation throws, the raw SourceQuery.Value is
                        // kept so the runtime is still produced.
                        var valueTuple = GetValueFromJsonOrString(datasetWithReference.SourceQuery.Value);
                        if (valueTuple.ExtractedValue?.StartsWith('@') ?? false)
                        {
                            try
                            {
                                var storedProcedure = AzureExpressionInterpreter.Evaluate(valueTuple.ExtractedValue, adjustedRunEnvironment);
                                sourceQuery = new SourceQuery(SourceQueryType.StoredProcedure, storedProcedure);
                            }
                            catch { sourceQuery = new SourceQuery(SourceQueryType.StoredProcedure, datasetWithReference.SourceQuery.Value); }
                        }
                        else
                        {
                            sourceQuery = new SourceQuery(SourceQueryType.StoredProcedure, datasetWithReference.SourceQuery.Value);
                        }
                    }

                    // Schema and table name expressions are evaluated against the adjusted
                    // environment. SourceQuery stays default for sinks and for datasets without a
                    // query.
                    return new TableDatasetRuntime(datasetType, linkedServiceRuntime, datasetWithReference, adjustedRunEnvironment.GetExpressionValue(sourceObjectDetails.TableDetails.TableSchema), adjustedRunEnvironment.GetExpressionValue(sourceObjectDetails.TableDetails.TableName))
                    {
                        SourceQuery = sourceQuery
                    };
                }
            }

            // Null is returned when no branch matched, for example file details on a non-file
            // connection with no table details. The callers in this class skip null results.
            return null;
        }
    }
}
