using Brivitro.DataProcessing.CustomFields;
using System;
using System.Collections.Generic;

namespace Brivitro.DataProcessing.CustomFields
{
    /// <summary>
    /// Adds a helper that inserts each given string into a sorted set; the set itself skips
    /// duplicates.
    /// </summary>
    public static class SortedSetExtensions
    {
        public static void AddRange(this SortedSet<string> sortedSet, IEnumerable<String> values)
        {
            foreach (string value in values)
            {
                sortedSet.Add(value);
            }
        }

    }

}
