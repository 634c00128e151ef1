/*
 * Pairs a Data Factory pipeline run with its activity runs for PipelineRun's first constructor.
 * ToList copies the incoming sequence, so later additions to or removals from the source do not
 * change ActivityRuns.
 */
using System.Collections.Generic;
using Microsoft.Azure.Management.DataFactory.Models;
using System.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class PipelineRunWithActivityRuns
    {
        public Microsoft.Azure.Management.DataFactory.Models.PipelineRun PipelineRun { get; private set; }

        public List<ActivityRun> ActivityRuns { get; private set; }

        public PipelineRunWithActivityRuns(Microsoft.Azure.Management.DataFactory.Models.PipelineRun pipelineRun, IEnumerable<ActivityRun> activityRuns)
        {
            PipelineRun = pipelineRun;
            ActivityRuns = activityRuns.ToList();
        }
    }
}
