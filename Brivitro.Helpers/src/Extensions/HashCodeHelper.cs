using System;

namespace Brivitro.Helpers.Extensions
{
    /// <summary>
    /// A hash code of several values taken together, e.g. as the identity of content built from
    /// them.
    /// </summary>
    public static class HashCodeHelper
    {
        /// <summary>
        /// Equal values in the same order give the same code; null values count too.
        /// </summary>
        public static int CalculateGeneric(params object[] values)
        {
            var hashCode = new HashCode();
            foreach (var value in values ?? Array.Empty<object>())
            {
                hashCode.Add(value);
            }

            return hashCode.ToHashCode();
        }
    }
}
