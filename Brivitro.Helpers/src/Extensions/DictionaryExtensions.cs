using System;
using System.Collections.Generic;

namespace Brivitro.Helpers.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Returns the value stored under the key; when there is none, creates it with the factory,
        /// stores it and returns it.
        /// </summary>
        public static TValue AddOrGet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> valueFactory)
        {
            if (!dictionary.TryGetValue(key, out TValue value))
            {
                value = valueFactory(key);
                dictionary.Add(key, value);
            }

            return value;
        }
    }
}
