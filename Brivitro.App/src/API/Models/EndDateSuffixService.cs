using System;

namespace Brivitro.App.API.Models
{
    /// <summary>
    /// The text shown after a licence's name about when it ends.
    /// </summary>
    public static class EndDateSuffixService
    {
        /// <summary>
        /// " (expired)" once the end has passed, " (expires today)" on its last day, otherwise
        /// " (expires in N days)" with whole days counted from utcNow.
        /// </summary>
        public static string GetEndDateSuffix(DateTime endUtcDateTime, DateTime utcNow)
        {
            if (endUtcDateTime <= utcNow)
            {
                return " (expired)";
            }

            int days = (int)Math.Floor((endUtcDateTime - utcNow).TotalDays);
            return days switch
            {
                0 => " (expires today)",
                1 => " (expires in 1 day)",
                _ => $" (expires in {days} days)"
            };
        }
    }
}
