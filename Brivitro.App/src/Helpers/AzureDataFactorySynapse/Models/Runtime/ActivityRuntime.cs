/*
 * Groups the dataset runtimes touched by one activity in a pipeline run. ExternalId is recomputed
 * on each read by HashHelper.ComputeSHA256Hash over the datasets' ids, sorted and joined with '-',
 * so the order in which datasets were added does not change it.
 */
using Brivitro.App.Helpers.Hash;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    public class ActivityRuntime
    {
        public string ActivityName { get; set; }
        public string PipelineRunId { get; set; }
        public string ExternalId => HashHelper.ComputeSHA256Hash(string.Join('-', DatasetRuntimes.Select(x => x.ExternalId).OrderBy(x => x)));
        public List<DatasetRuntime> DatasetRuntimes { get; } = new();

        public ActivityRuntime(string activityName, string pipelineRunId)
        {
            ActivityName = activityName;
            PipelineRunId = pipelineRunId;
        }
    }
}
