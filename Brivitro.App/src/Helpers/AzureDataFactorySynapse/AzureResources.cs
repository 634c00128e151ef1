/*
 * Wraps the artifacts of a Synapse workspace or a Data Factory into app models, and collects the
 * dataset and linked-service runtimes that pipeline activities produce. Both constructors build
 * the models in a fixed order: pipeline runs, linked services, datasets, data flows, then
 * pipelines. Each later step receives the lists built before it. ProcessActivityRuntimes then
 * walks every pipeline's activity runtimes and registers each distinct dataset runtime and linked
 * service in two managers. The public runtime lists are read from those managers.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse;

public class AzureResources
{
    /// <summary>
    /// Each read builds a new list from the manager's dictionary values, so callers get a snapshot;
    /// adding to or removing from it does not change the manager. A null anywhere in the chain
    /// yields an empty list.
    /// </summary>
    public List<DatasetRuntime> DatasetRuntimes => DatasetRuntimeManager?.DatasetRuntimes?.Values?.ToList() ?? new();
    public List<LinkedServiceRuntime> LinkedServiceRuntimes => LinkedServiceRuntimeManager?.LinkedServiceRuntimes?.Values?.ToList() ?? new();
    /// <summary>
    /// Both managers are filled only by ProcessActivityRuntimes, which each constructor calls as
    /// its last step.
    /// </summary>
    private DatasetRuntimeManager DatasetRuntimeManager { get; } = new();
    private LinkedServiceRuntimeManager LinkedServiceRuntimeManager { get; } = new();
    private List<PipelineRun> PipelineRuns { get; set; } = new();
    public List<LinkedService> LinkedServices { get; private set; } = new();
    public List<Pipeline> Pipelines { get; private set; } = new();
    public List<Dataset> Datasets { get; private set; } = new();
    public List<DataFlow> DataFlows { get; private set; } = new();

    public AzureResources(IEnumerable<Azure.Analytics.Synapse.Artifacts.Models.PipelineResource> pipelineResources,
        IEnumerable<Azure.Analytics.Synapse.Artifacts.Models.DatasetResource> datasetResources, IEnumerable<Azure.Analytics.Synapse.Artifacts.Models.LinkedServiceResource> linkedServiceResources,
        IEnumerable<Azure.Analytics.Synapse.Artifacts.Models.DataFlowResource> dataFlowResources, IEnumerable<Azure.Analytics.Synapse.Artifacts.Models.PipelineRun> pipelineRuns, int numberOfRecentRuns = 0)
    {
        // The order matters: Dataset takes LinkedServices, DataFlow takes Datasets, and Pipeline
        // takes Datasets, DataFlows and PipelineRuns. Moving a line up would hand the constructor
        // an empty initial list instead.
        PipelineRuns = pipelineRuns.Select(x => new PipelineRun(x)).ToList();
        LinkedServices = linkedServiceResources.Select(x => new LinkedService(x)).ToList();
        Datasets = datasetResources.Select(x => new Dataset(x, LinkedServices)).ToList();
        DataFlows = dataFlowResources.Select(x => new DataFlow(x, Datasets)).ToList();
        Pipelines = pipelineResources.Select(x => new Pipeline(x, Datasets, DataFlows, PipelineRuns, numberOfRecentRuns)).ToList();

        ProcessActivityRuntimes();
    }

    public AzureResources(IEnumerable<Microsoft.Azure.Management.DataFactory.Models.PipelineResource> pipelineResources,
        IEnumerable<Microsoft.Azure.Management.DataFactory.Models.DatasetResource> datasetResources, IEnumerable<Microsoft.Azure.Management.DataFactory.Models.LinkedServiceResource> linkedServiceResources,
        IEnumerable<Microsoft.Azure.Management.DataFactory.Models.DataFlowResource> dataFlowResources, IEnumerable<PipelineRunWithActivityRuns> pipelineRuns,
        IEnumerable<Microsoft.Azure.Management.DataFactory.Models.GlobalParameterResource> globalParameterResources, int numberOfRecentRuns = 0)
    {
        // Global parameters must be collected before the pipelines are built, because each
        // Pipeline receives this list. Resources with null Properties add nothing.
        var globalParamaters = new List<Parameter>();
        foreach (var gpr in globalParameterResources)
        {
            if (gpr?.Properties != null)
            {
                // Each entry becomes a Parameter with the prefix "@pipeline().globalParameters.",
                // which is how Data Factory expressions refer to a global parameter.
                var resourcesGlobalParamaters = gpr?.Properties?.Select(x => new Parameter("@pipeline().globalParameters.", x));
                if (resourcesGlobalParamaters != null)
                {
                    globalParamaters.AddRange(resourcesGlobalParamaters);
                }
            }
        }
        
        PipelineRuns = pipelineRuns.Select(x => new PipelineRun(x)).ToList();
        LinkedServices = linkedServiceResources.Select(x => new LinkedService(x)).ToList();
        Datasets = datasetResources.Select(x => new Dataset(x, LinkedServices)).ToList();
        DataFlows = dataFlowResources.Select(x => new DataFlow(x, Datasets)).ToList();
        // Unlike the Synapse constructor, the global parameters are passed here too.
        // numberOfRecentRuns is passed through unchanged in both constructors.
        Pipelines = pipelineResources.Select(x => new Pipeline(x, Datasets, DataFlows, PipelineRuns, globalParamaters, numberOfRecentRuns))
            .ToList();

        ProcessActivityRuntimes();
    }

    /// <summary>
    /// Walks pipelines, then activities, then activity runtimes, then dataset runtimes, skipping
    /// null entries at each level.
    /// </summary>
    private void ProcessActivityRuntimes()
    {
        foreach (var pipeline in Pipelines)
        {
            if (pipeline != null)
            {
                foreach (var activity in pipeline.Activities)
                {
                    if (activity != null)
                    {
                        foreach (var activityRuntime in activity.ActivityRuntimes)
                        {
                            if (activityRuntime != null)
                            {
                                foreach (var datasetRuntime in activityRuntime.DatasetRuntimes)
                                {
                                    if (datasetRuntime != null)
                                    {
                                        // The existence check runs before AddOrUpdate, so the
                                        // first runtime seen for an ExternalId is kept. Later ones
                                        // with the same id are skipped and do not overwrite it.
                                        // This makes the order of pipelines and activities decide
                                        // which instance is stored.
                                        if (!DatasetRuntimeManager.CheckIfDatasetWithExternalIdExists(datasetRuntime.ExternalId))
                                        {
                                            DatasetRuntimeManager.AddOrUpdate(datasetRuntime);
                                        }

                                        // This check is keyed by the linked service's own
                                        // ExternalId and does not depend on the dataset check
                                        // above. A linked service shared by several datasets is
                                        // therefore registered once.
                                        if (!LinkedServiceRuntimeManager.CheckIfLinkedServiceWithExternalIdExists(datasetRuntime.LinkedService.ExternalId))
                                        {
                                            LinkedServiceRuntimeManager.AddOrUpdate(datasetRuntime.LinkedService);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
