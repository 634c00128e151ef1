/*
 * Turns OpenLineage events, already grouped by run id, into deduplicated jobs, datasets and linked
 * sources. For each run only the first COMPLETE event is read. Its JSON payload yields one job,
 * merged by external id, and its inputs and outputs become source and destination datasets, also
 * merged by external id so that repeats only gather run metadata. After every run is handled, two
 * passes derive linked sources from the datasets' connection details and tag each dataset with a
 * linked source name. One ProcessedOpenLineageData instance carries all of this state and is
 * returned.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Brivitro.OpenLineageConnector.Models;
using Brivitro.OpenLineageConnector.Models.Deserialization;
using Brivitro.Helpers.Extensions;
using Input = Brivitro.OpenLineageConnector.Models.Deserialization.Input;

namespace Brivitro.App.Data.OpenLineage;

/// <summary>
/// Jobs, Sources and Destinations are keyed by external id; LinkedSources is keyed by linked source
/// name.
/// </summary>
public class ProcessedOpenLineageData
{
    public ConcurrentDictionary<string, OpenLineageJob> Jobs { get; private set; }
    public ConcurrentDictionary<string, OpenLineageDataset> Sources { get; private set; }
    public ConcurrentDictionary<string, OpenLineageDataset> Destinations { get; private set; }
    
    public ConcurrentDictionary<string, OpenLineageLinkedSource> LinkedSources { get; private set; }
    
    public ProcessedOpenLineageData()
    {
        Jobs = new ConcurrentDictionary<string, OpenLineageJob>();
        Sources = new ConcurrentDictionary<string, OpenLineageDataset>();
        Destinations = new ConcurrentDictionary<string, OpenLineageDataset>();
        LinkedSources = new ConcurrentDictionary<string, OpenLineageLinkedSource>();
    }
}

public class RunGroupProcessor
{
    private const string COMPLETE_TYPE = "COMPLETE";
    /// <summary>
    /// Groups lacking a COMPLETE event, a payload or a job add nothing, and malformed JSON makes
    /// JsonSerializer throw out of this method. Only ProcessInputsAndOutputs checks the token.
    /// After cancellation, jobs are therefore still added but datasets are not, and both linking
    /// passes still run.
    /// </summary>
    public static ProcessedOpenLineageData ProcessRunGroups(IEnumerable<IGrouping<string, OpenLineageEvents>> eventsByRunId, CancellationToken cancellationToken = default)
    {
        ProcessedOpenLineageData processedOpenLineageData = new ProcessedOpenLineageData();
        foreach (var eventGroup in eventsByRunId)
        {
            var completeEvent = eventGroup.FirstOrDefault(x => x.EventType == COMPLETE_TYPE);
            if (completeEvent?.EventData != null)
            {
                EventData eventData =  JsonSerializer.Deserialize<EventData>(completeEvent.EventData);
                if (eventData?.Job != null)
                {
                    var job = new OpenLineageJob(eventData.Job);
                    // If an earlier run added the same job, that instance is reused, so the
                    // datasets of every run refer to one job object.
                    if (!processedOpenLineageData.Jobs.TryAdd(job.ExternalId, job))
                    {
                        job = processedOpenLineageData.Jobs[job.ExternalId];
                    }

                    ProcessInputsAndOutputs(eventGroup.Key, processedOpenLineageData, eventData, job, cancellationToken);
                }
            }
        }

        ProcessSources(processedOpenLineageData);
        ProcessDestinations(processedOpenLineageData);

        return processedOpenLineageData;
    }

    private static void ProcessInputsAndOutputs(string runId, ProcessedOpenLineageData processedOpenLineageData, EventData eventData, OpenLineageJob job, CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            return;
        }
        //Inputs
        if (!eventData.Inputs.IsNullOrEmpty())
        {
            foreach (Input input in eventData.Inputs)
            {
                var openLineageDataset = new OpenLineageDataset(job, input);

                // A repeated input keeps its first instance, along with the job of that first run;
                // only this input's run metadata is added to it.
                if (!processedOpenLineageData.Sources.TryAdd(openLineageDataset.ExternalId, openLineageDataset))
                {
                    processedOpenLineageData.Sources[openLineageDataset.ExternalId].AddRunMetadata(input);
                }
            }
        }

        //Outputs
        if (!eventData.Outputs.IsNullOrEmpty())
        {
            foreach (Output output in eventData.Outputs)
            {
                // Outputs also carry the run id, both when they are created and when they are
                // merged.
                var openLineageDataset = new OpenLineageDataset(job, output, runId);

                if (!processedOpenLineageData.Destinations.TryAdd(openLineageDataset.ExternalId, openLineageDataset))
                {
                    processedOpenLineageData.Destinations[openLineageDataset.ExternalId].AddRunMetadata(output, runId);
                }
            }
        }
    }

    private static void ProcessSources(ProcessedOpenLineageData processedOpenLineageData)
    {
        foreach (var source in processedOpenLineageData.Sources)
        {
            if (source.Value?.ConnectionDetails != null)
            {
                var linkedSource = new OpenLineageLinkedSource(source.Value.ConnectionDetails);
                // The first valid linked source for each name is stored. Later ones with that name
                // are dropped, yet their dataset still gets the name and so refers to the stored
                // one. Invalid ones leave the dataset untagged.
                if (linkedSource.IsValid && !processedOpenLineageData.LinkedSources.ContainsKey(linkedSource.Name))
                {
                    processedOpenLineageData.LinkedSources.TryAdd(linkedSource.Name, linkedSource);
                }

                if (linkedSource.IsValid)
                {
                    source.Value.LinkedSourceName = linkedSource.Name;
                }
            }
        }
    }

    private static void ProcessDestinations(ProcessedOpenLineageData processedOpenLineageData)
    {
        // Shares the LinkedSources map with ProcessSources, which runs first, so a name already
        // used by a source keeps the entry built from that source.
        foreach (var destination in processedOpenLineageData.Destinations)
        {
            if (destination.Value?.ConnectionDetails != null)
            {
                var linkedSource = new OpenLineageLinkedSource(destination.Value.ConnectionDetails);
                if (linkedSource.IsValid && !processedOpenLineageData.LinkedSources.ContainsKey(linkedSource.Name))
                {
                    processedOpenLineageData.LinkedSources.TryAdd(linkedSource.Name, linkedSource);
                }

                if (linkedSource.IsValid)
                {
                    destination.Value.LinkedSourceName = linkedSource.Name;
                }
            }
        }
    }
}
