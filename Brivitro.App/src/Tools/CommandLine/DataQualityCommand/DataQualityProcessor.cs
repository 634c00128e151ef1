/*
 * Runs the stored data-quality rule instances of one repository database and saves each run. It
 * loads the prerequisites and the rule instances (severity goes into the query) and optionally
 * narrows them to given IDs. It then groups them by object, so repository data is fetched once per
 * object. It processes each instance, stamps the execution ID and saves the result. Progress,
 * parsed queries, query timings and errors reach the log through events on the injected rule
 * instance processor.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataQuality.Services;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.DataQuality.Services;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using System.Diagnostics;
using Brivitro.Helpers.Extensions;
using Brivitro.App.Tools.CommandLine.Tools;
using Brivitro.App.Tools.CommandLine.Xml;

namespace Brivitro.App.Tools.CommandLine.DataQualityCommand;

public class DataQualityProcessor
{
    IUnitOfWork unitOfWork;
    IDataQualityPrerequisitesProvider dataQualityPrerequisitesProvider;
    IObjectRepositoryDataProvider objectRepositoryDataProvider;
    IRuleInstanceProcessor ruleInstanceProcessor;
    IDataQualityRuleRunSaveService dataQualityRuleRunSaveService;

    public DataQualityProcessor(IUnitOfWork unitOfWork
        , IDataQualityPrerequisitesProvider dataQualityPrerequisitesProvider
        , IObjectRepositoryDataProvider objectRepositoryDataProvider
        , IRuleInstanceProcessor ruleInstanceProcessor
        , IDataQualityRuleRunSaveService dataQualityRuleRunSaveService)
    {
        this.unitOfWork = unitOfWork;
        this.dataQualityPrerequisitesProvider = dataQualityPrerequisitesProvider;
        this.objectRepositoryDataProvider = objectRepositoryDataProvider;
        this.ruleInstanceProcessor = ruleInstanceProcessor;
        this.dataQualityRuleRunSaveService = dataQualityRuleRunSaveService;
    }

    /// <summary>
    /// Reads everything from the command. Rules are looked up for RepositoryDatabaseRow, with its
    /// ID, type and custom-connector flag.
    /// </summary>
    public void ProcessDataQuality(Xml.DataQuality command, Tools.Log log)
    {
        var repositoryDatabase = command.RepositoryDatabaseRow;
        var ruleInstanceIds = command.RuleInstanceIds;
        var severity = command.Severity;
        ProcessDataQualityTask(repositoryDatabase, unitOfWork, command.ExecutionId, ruleInstanceIds, log, severity);
    }

    /// <summary>
    /// The unitOfWork parameter hides the field of the same name; the caller passes the field.
    /// databaseRow.Id and Type must have values, or .Value throws.
    /// </summary>
    void ProcessDataQualityTask(DatabaseRow databaseRow, IUnitOfWork unitOfWork, long? executionId
        , List<int> ruleInstanceIds = null, Tools.Log log = null, HashSet<int> severity = null)
    {
        DataQualityPrerequisites prerequisites = dataQualityPrerequisitesProvider.PreparePrerequisites(databaseRow);
        IEnumerable<DqRuleInstances> ruleInstances = unitOfWork.DataQualityRuleInstances.GetRuleInstances(databaseRow.Id.Value, severity);
        // Counted before the ID filter, so this logs the total for the database and severity.
        log?.Write($"RULE INSTANCES: {ruleInstances.Count()}");

        // A null or empty list keeps every instance; IDs with no match are ignored. For example,
        // instances 1, 2, 3 with list [2, 5] leave only instance 2.
        if (!ruleInstanceIds.IsNullOrEmpty())
            ruleInstances = ruleInstances.Where(x => ruleInstanceIds.Contains(x.RuleInstanceId)).ToList();

        log?.Write($"PROCESSED RULES: {ruleInstances.Count()}");

        // group instances by object definition to reduce number of queries to local code metadata
        var objectGroups = ruleInstances.GroupBy(rule => new ObjectWithIdAndType(rule.ObjectId, rule.ObjectType));

        // Handlers are attached before the loop so that events from the first instance are logged.
        SubscribeToRuleRunExecutorEvents(log);

        foreach (var objectGroup in objectGroups)
        {
            // Fetched once per object, this Result is handed to each instance in the group without
            // being checked here.
            Result<RuleInstanceObjectRepositoryData> objectRepositoryData = objectRepositoryDataProvider.GetObjectRepositoryData(objectGroup.Key.ObjectId, objectGroup.Key.ObjectType, databaseRow.Type.Value, databaseRow.IsCustomConnector);
            foreach (DqRuleInstances ruleInstance in objectGroup)
            {
                // A failing instance is logged and skipped without saving anything, and the loop
                // moves on to the next instance.
                try
                {
                    DataQualityRuleInstanceRun ruleInstanceRun = ruleInstanceProcessor.ProcessRuleInstance(ruleInstance, prerequisites, objectRepositoryData);
                    // Setting the ID before saving ties each stored run to the command's
                    // execution.
                    ruleInstanceRun.ExecutionId = executionId;

                    dataQualityRuleRunSaveService.SaveRunResult(ruleInstance, databaseRow.Id.Value, ruleInstanceRun);
                }
                catch (Exception ex)
                {
                    // Only the outer message and the first inner exception's message are logged,
                    // with no stack trace.
                    log?.Write("Unhandled exception thrown while processing rule instance:" + "\r\n" + ex.Message + (ex.InnerException != null ? "\r\n" + ex.InnerException.Message : string.Empty));
                }
            }
        }
    }

    /// <summary>
    /// A single stopwatch is shared by the closures. It restarts when each query starts and is read
    /// when the query finishes.
    /// </summary>
    void SubscribeToRuleRunExecutorEvents(Tools.Log log = null)
    {
        var stopwatch = new Stopwatch();

        ruleInstanceProcessor.OnProcessingStarted += (string ruleInfo) =>
        {
            log?.WriteSimple("");
            log?.Write($"PROCESSING INSTANCE OF RULE {ruleInfo}");
        };
        ruleInstanceProcessor.OnInstanceQueryProcessed += (InstanceQueryProcessedData parsedRuleDefinition) => log?.WriteSimple($"PARSED DEFINITION:{Environment.NewLine}{parsedRuleDefinition.RuleInstanceQuery}");
        ruleInstanceProcessor.OnQueryExecutionStarted += (DataQualityQueryType queryType) => { stopwatch.Restart(); };
        ruleInstanceProcessor.OnQueryExecutionFinished += (DataQualityQueryType queryType, string query) =>
        {
            // Query types not listed give null, which prints as an empty label.
            string queryTypeText = queryType switch

            {
                DataQualityQueryType.NumberOfFailedRows => "Number of failed rows",
                DataQualityQueryType.NumberOfNullRows => "Number of null rows",
                DataQualityQueryType.NumberOfTestedRows => "Number of tested rows",
                DataQualityQueryType.NumberOfAllRows => "Number of all rows",
                DataQualityQueryType.FailedRows => "Failed rows",
                _ => null,
            };

            // Integer division gives whole seconds; for example, 2500 ms logs as 2.
            log?.WriteSimple($"{queryTypeText}: {query} (time: {stopwatch.ElapsedMilliseconds / 1000}");
        };
        // Errors reported by the processor go to the log as they occur.
        ruleInstanceProcessor.OnErrorOccurred += (error) => { log?.Write(error); };
    }
}
