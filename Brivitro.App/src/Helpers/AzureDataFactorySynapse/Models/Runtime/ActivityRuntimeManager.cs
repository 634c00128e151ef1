/*
 * Keeps one ActivityRuntime per pipeline run id. AddOrUpdate ignores a null activity or one
 * without a run id. An activity whose run id is already stored replaces the stored one; their
 * datasets are not merged.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    public class ActivityRuntimeManager
    {
        public Dictionary<string, ActivityRuntime> ActivityRuntimes { get; } = new();

        public void AddOrUpdate(ActivityRuntime activity)
        {
            if (activity?.PipelineRunId == null)
            {
                return;
            }

            if (!ActivityRuntimes.ContainsKey(activity.PipelineRunId))
            {
                ActivityRuntimes.Add(activity.PipelineRunId, activity);
            }
            else
            {
                ActivityRuntimes[activity.PipelineRunId] = activity;
            }
        }

        public bool CheckIfActivityWithRunIdExists(string runId)
        {
            return ActivityRuntimes.TryGetValue(runId, out _);
        }
    }
}
