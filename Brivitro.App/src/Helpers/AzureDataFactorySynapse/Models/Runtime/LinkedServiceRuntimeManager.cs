/*
 * Collects linked service runtimes in one dictionary keyed by ExternalId. A null service or a null
 * id is skipped quietly, and lookups go through the same key.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    /// <summary>
    /// Keyed by ExternalId; a later linked service with the same id replaces the earlier one.
    /// </summary>
    public class LinkedServiceRuntimeManager
    {
        public Dictionary<string, LinkedServiceRuntime> LinkedServiceRuntimes { get; } = new();

        public void AddOrUpdate(LinkedServiceRuntime linkedService)
        {
            if (linkedService?.ExternalId == null)
            {
                return;
            }

            // Both branches end with the entry stored under this id, whether or not the id was
            // present before.
            if (!LinkedServiceRuntimes.ContainsKey(linkedService.ExternalId))
            {
                LinkedServiceRuntimes.Add(linkedService.ExternalId, linkedService);
            }
            else
            {
                LinkedServiceRuntimes[linkedService.ExternalId] = linkedService;
            }
        }

        public bool CheckIfLinkedServiceWithExternalIdExists(string externalId)
        {
            // A null externalId makes Dictionary.TryGetValue throw ArgumentNullException.
            return LinkedServiceRuntimes.TryGetValue(externalId, out _);
        }

    }
}
