/*
 * Keeps dataset runtimes keyed by ExternalId as read at insertion. A later dataset with the same
 * id replaces the stored one, and changing a stored dataset's properties leaves it under its old
 * key.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    public class DatasetRuntimeManager
    {
        public Dictionary<string, DatasetRuntime> DatasetRuntimes { get; } = new();

        public void AddOrUpdate(DatasetRuntime dataset)
        {
            if (dataset?.ExternalId == null)
            {
                return;
            }

            if (!DatasetRuntimes.ContainsKey(dataset.ExternalId))
            {
                DatasetRuntimes.Add(dataset.ExternalId, dataset);
            }
            else
            {
                DatasetRuntimes[dataset.ExternalId] = dataset;
            }
        }

        public bool CheckIfDatasetWithExternalIdExists(string externalId)
        {
            return DatasetRuntimes.TryGetValue(externalId, out _);
        }

    }
}
