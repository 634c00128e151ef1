// Stand-in for the DevExpress WinForms control suite (DevExpress.Data.Extensions): collection helpers.
using System.Collections.Generic;

namespace DevExpress.Data.Extensions
{
    public static class ListExtensions
    {
        /// <summary>The item at the index, when the index is inside the list.</summary>
        public static bool TryGetValue<T>(this IList<T> list, int index, out T value)
        {
            if (list != null && index >= 0 && index < list.Count)
            {
                value = list[index];
                return true;
            }

            value = default;
            return false;
        }
    }
}
