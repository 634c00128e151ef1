/*
 * Maps each MSAL Azure cloud instance to a scope string, filled only from the constructor
 * arguments that are not blank. A lookup for a requested cloud falls back to the public cloud's
 * scope when that cloud has no entry. Equality compares the maps entry by entry.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Identity.Client;

namespace Brivitro.Import.Models
{
    public class AzureScope
    {
        /// <summary>
        /// Holds at most four entries, one per constructor argument, and never a null or whitespace
        /// value, because blank arguments are skipped.
        /// </summary>
        private readonly Dictionary<AzureCloudInstance, string> scopeMap = new Dictionary<AzureCloudInstance, string>();

        public AzureScope(string azurePublicScope,
            string azureUsGovernmentScope = null,
            string azureChinaScope = null,
            string azureGermanyScope = null)
        {
            // Each argument goes under its own key, so TryAdd never meets an existing key here.
            if (!string.IsNullOrWhiteSpace(azurePublicScope))
                scopeMap.TryAdd(AzureCloudInstance.AzurePublic, azurePublicScope);

            if (!string.IsNullOrWhiteSpace(azureUsGovernmentScope))
                scopeMap.TryAdd(AzureCloudInstance.AzureUsGovernment, azureUsGovernmentScope);

            if (!string.IsNullOrWhiteSpace(azureChinaScope))
                scopeMap.TryAdd(AzureCloudInstance.AzureChina, azureChinaScope);

            if (!string.IsNullOrWhiteSpace(azureGermanyScope))
                scopeMap.TryAdd(AzureCloudInstance.AzureGermany, azureGermanyScope);
        }

        /// <summary>
        /// Example: built with only a public scope and asked for AzureChina, the China lookup
        /// misses and the public scope is returned. With no public scope either, the result is
        /// null. A null argument goes straight to the public fallback.
        /// </summary>
        public string GetScopeForCloudInstanceOrDefault(AzureCloudInstance? cloudInstance)
        {
            if (cloudInstance.HasValue)
            {
                if (scopeMap.TryGetValue((AzureCloudInstance)cloudInstance, out var scope))
                    return scope;
            }

            if (scopeMap.TryGetValue(AzureCloudInstance.AzurePublic, out var azurePublicScope))
                return azurePublicScope;

            return null;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is AzureScope other))
                return false;

            // Equal counts plus every key of this map being found in the other make the key sets
            // identical. The static object.Equals compares the strings by value.
            return scopeMap.Keys.Count == other.scopeMap.Keys.Count &&
                scopeMap.Keys.All(k =>
                    other.scopeMap.ContainsKey(k) &&
                    Equals(scopeMap[k], other.scopeMap[k]));
        }
    }
}
