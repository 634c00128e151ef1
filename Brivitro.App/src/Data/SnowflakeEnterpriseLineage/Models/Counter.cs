/*
 * Counts lookups per key: each indexer read records itself, so the first read of a key returns 1
 * and the next returns 2.
 */
using System.Collections.Generic;

namespace Brivitro.App.Data.SnowflakeEnterpriseLineage.Models;

public class Counter<TKey>
{
    private readonly Dictionary<TKey, uint> counter = new();

    public uint this[TKey key]
    {
        get
        {
            if (!counter.TryAdd(key, 1))
            {
                counter[key]++;
            }
            return counter[key];
        }
    }
}
