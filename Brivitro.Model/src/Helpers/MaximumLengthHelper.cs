namespace Brivitro.Model.Helpers
{
    /// <summary>
    /// Keeps values within the length the repository columns hold.
    /// </summary>
    public static class MaximumLengthHelper
    {
        public static bool IsValueLongerThanMaxLength(string value, int maxLength)
        {
            return value != null && value.Length > maxLength;
        }

        /// <summary>
        /// The value cut to its first maxLength characters; a shorter value or null is returned as
        /// it is.
        /// </summary>
        public static string TruncateValue(string value, int maxLength)
        {
            return IsValueLongerThanMaxLength(value, maxLength) ? value.Substring(0, maxLength) : value;
        }
    }
}
