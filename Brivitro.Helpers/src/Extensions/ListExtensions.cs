/*
 * Helpers for List: a bounds-checked indexed read and a split into consecutive chunks.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Helpers.Extensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// An out-of-range index, negative included, gives default(T) and false instead of
        /// throwing.
        /// </summary>
        public static bool TryGetValue<T>(this List<T> list, int index, out T result)
        {
            if (index < 0 || index >= list.Count)
            {
                result = default;
                return false;
            }

            result = list[index];
            return true;
        }

        public static List<List<T>> ChunkBy<T>(this List<T> source, int chunkSize)
        {
            // Groups by index divided by chunkSize: with chunkSize 3, indexes 0-2 form chunk 0 and
            // 3-5 chunk 1, so 7 items give sizes 3, 3, 1. A chunkSize of 0 throws
            // DivideByZeroException, as ToList runs the query here.
            return source
                .Select((x, i) => new
                {
                    Index = i,
                    Value = x
                })
                .GroupBy(x => x.Index / chunkSize)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
        }
    }
}
