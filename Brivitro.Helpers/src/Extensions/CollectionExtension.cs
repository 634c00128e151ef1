using System.Collections.Generic;

namespace Brivitro.Helpers.Extensions
{
    public static class CollectionExtension
    {
        /// <summary>
        /// True when the collection is null or has no elements (the static form of
        /// <see cref="IEnumerableExtension.IsNullOrEmpty{T}(IEnumerable{T})"/>).
        /// </summary>
        public static bool IsNullOrEmpty<T>(IEnumerable<T> collection)
        {
            return collection.IsNullOrEmpty();
        }
    }
}
