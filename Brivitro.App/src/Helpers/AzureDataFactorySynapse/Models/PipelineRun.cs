/*
 * Normalizes a pipeline run from either SDK into one shape: run id, pipeline name, arguments
 * tagged with the "@pipeline().parameters." prefix, and activity runs. Only the Data Factory path
 * fills ActivityRuns; the Synapse path leaves it as an empty list.
 */
using Microsoft.Azure.Management.DataFactory.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class PipelineRun
    {
        public string RunId { get; set; }

        public string Name { get; private set; }

        public List<Argument> Arguments { get; private set; } = new List<Argument>();

        public List<ActivityRun> ActivityRuns { get; private set; } = new List<ActivityRun>();

        public PipelineRun(PipelineRunWithActivityRuns pipelineRun)
        {
            RunId = pipelineRun.PipelineRun.RunId;
            Name = pipelineRun.PipelineRun.PipelineName;
            Arguments = pipelineRun.PipelineRun.Parameters.Select(x => new Argument("@pipeline().parameters.", x)).ToList();
            // Shares the wrapper's list rather than copying it.
            ActivityRuns = pipelineRun.ActivityRuns;

        }
        public PipelineRun(Azure.Analytics.Synapse.Artifacts.Models.PipelineRun pipelineRun)
        {
            RunId = pipelineRun.RunId;
            Name = pipelineRun.PipelineName;
            Arguments = pipelineRun.Parameters.Select(x => new Argument("@pipeline().parameters.", x)).ToList();
        }
    }
}
