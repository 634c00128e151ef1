using System;

namespace Brivitro.Helpers.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// returns whether string is not null, blank "", or just whitespace
        /// </summary>
        /// <param name="textObj"></param>
        /// <returns>returns TRUE if not empty</returns>
        public static bool IsFieldNotEmpty(this object textObj)
        {
            // A null object converts to an empty string, so null and whitespace-only values both
            // count as empty.
            string text = Convert.ToString(textObj);
            return text != null && !String.IsNullOrEmpty(text.Trim());
        }
    }
}
