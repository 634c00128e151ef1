using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Helpers.Extensions
{
    public static class IEnumerableExtension
    {
        /// <summary>
        /// Groups the items by key into a dictionary of lists, each list keeping the items' order.
        /// </summary>
        public static Dictionary<TKey, List<T>> GroupByToDictionary<T, TKey>(this IEnumerable<T> collection, Func<T, TKey> keySelector)
        {
            return collection.GroupBy(keySelector).ToDictionary(group => group.Key, group => group.ToList());
        }

        /// <summary>
        /// Splits collection into nSlices chunks
        /// </summary>
        /// <typeparam name="T">Type of collection</typeparam>
        /// <param name="collection">Collection to split</param>
        /// <param name="numberOfSlices">number of slices to be returned</param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<T>> Slice<T>(this IEnumerable<T> collection, int numberOfSlices)
        {
            if (numberOfSlices < 1)
            {
                throw new System.ArgumentOutOfRangeException(nameof(numberOfSlices), "parameter is less than 1");
            }

            List<IEnumerable<T>> ret = new List<IEnumerable<T>>();

            // The whole collection is counted first. Leftover items go one each to the earliest
            // slices: 10 items in 3 slices give 4, 3, 3, and 2 items in 3 slices leave the last
            // slice empty.
            int count = collection.Count();
            int minItemsInChunk = count / numberOfSlices;
            int restItems = count % numberOfSlices;
            int start = 0, length;

            for (int i = 0; i < numberOfSlices; i++)
            {
                length = minItemsInChunk;

                if (restItems > 0)
                {
                    length++;
                    restItems--;
                }

                // Slices are lazy Skip/Take views over the source, so each one re-enumerates it
                // from the start when read.
                ret.Add(collection.Skip(start).Take(length));
                start += length;
            }

            return ret;
        }

        public static IEnumerable<T> Yield<T>(this T @this)
        {
            yield return @this;
        }

        public static bool IsSingle<T>(this IEnumerable<T> source)
        {
            // Reads at most two elements but may start the source enumeration twice.
            return source.Any() && !source.Skip(1).Any();
        }

        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            foreach (T i in collection)
                action(i);
        }

        /// <summary>
        /// Splits the elements of a sequence into chunks of size at most <paramref name="batchSize"/>.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> collection, int batchSize)
        {
            // A fresh list after each yield keeps handed-out batches unchanged: 7 items in batches
            // of 3 give 3, 3, 1. A negative batchSize throws on first enumeration.
            List<T> nextbatch = new List<T>(batchSize);
            foreach (T item in collection)
            {
                nextbatch.Add(item);
                if (nextbatch.Count == batchSize)
                {
                    yield return nextbatch;
                    nextbatch = new List<T>(batchSize);
                }
            }
            if (nextbatch.Any())
                yield return nextbatch;
        }

        /// <summary>
        /// True when the collection is null or has no elements.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> collection)
        {
            return collection == null || !collection.Any();
        }

        /// <summary>
        /// True when the list is null or has no elements.
        /// </summary>
        public static bool IsListNullOrEmpty<T>(this ICollection<T> list)
        {
            return list == null || list.Count == 0;
        }

        public static T GetCurrentOrDefault<T>(this IEnumerator<T> enumerator, T defaultValue = default)
        {
            // Advances before reading, so each call consumes one element; an exhausted enumerator
            // gives defaultValue.
            if (enumerator.MoveNext())
            {
                return enumerator.Current;
            }
            return defaultValue;
        }

        public static IEnumerable<T> ToIEnumerable<T>(this IEnumerator<T> enumerator)
        {
            while (enumerator.MoveNext())
            {
                yield return enumerator.Current;
            }
        }
    }
}
