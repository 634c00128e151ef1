using System.Collections.Generic;

namespace Brivitro.Helpers.Extensions
{
    public static class GenericExtensions
    {
        /// <summary>
        /// Turns any object into Enumerable.
        /// i.e. .Yield() turns the instance into an Enumerable of 1 item 
        /// which you can then use in LinQ and foreach
        /// </summary>
        public static IEnumerable<T> YieldItem<T>(this T @this)
        {
            // Lazy: the value is captured at the call and yielded exactly once per enumeration.
            yield return @this;
        }

        /// <summary>
        /// Turns any object into an array of 1 item. linq alternative: var allValues instance.Yield().ToList();
        /// </summary>
        public static T[] YieldArray<T>(this T @this)
        {
            var array = new[] { @this };
            return array;
        }

        /// <summary>
        /// Turns an item into a list, or empty List if it's null. If any concat/add/addrange happens, you must hold on to the return value.
        /// </summary>
        public static List<T> YieldListIfNotNull<T>(this T @this) where T : class
        {
            // Only null gives an empty list. Each call returns a fresh list, so adding to it never
            // affects other callers.
            if (@this is null)
            {
                return new List<T>();
            }

            return [@this];
        }
    }
}
