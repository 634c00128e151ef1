using System;
using System.Collections.Generic;

namespace Brivitro.App.Helpers
{
    /// <summary>
    /// Values of one type kept by key for the life of the owner, so each is fetched only once.
    /// Values are kept either singly (GetOrFetch) or as lists (GetOrFetchList).
    /// </summary>
    public class TypedCache<T>
    {
        private readonly Dictionary<string, T> values = new Dictionary<string, T>();
        private readonly Dictionary<string, List<T>> lists = new Dictionary<string, List<T>>();

        /// <summary>
        /// The value kept under key; on the first call for a key it is fetched and kept.
        /// </summary>
        public T GetOrFetch(string key, Func<T> fetch)
        {
            if (!values.TryGetValue(key, out T value))
            {
                value = fetch();
                values[key] = value;
            }
            return value;
        }

        /// <summary>
        /// The list kept under key; on the first call for a key it is fetched and kept.
        /// </summary>
        public List<T> GetOrFetchList(string key, Func<List<T>> fetch)
        {
            if (!lists.TryGetValue(key, out List<T> list))
            {
                list = fetch();
                lists[key] = list;
            }
            return list;
        }
    }
}
