using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Brivitro.Helpers.Extensions
{
    public static class ConcurrentBagExtensions
    {
        /// <summary>
        /// Adds every item of the sequence to the bag; a null sequence adds nothing.
        /// </summary>
        public static void AddRange<T>(this ConcurrentBag<T> bag, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (T item in items)
            {
                bag.Add(item);
            }
        }
    }
}
