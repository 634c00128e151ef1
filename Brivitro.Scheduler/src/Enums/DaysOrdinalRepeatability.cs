/*
 * Defines the ordinal positions (first to fifth, and last) used in scheduling, and parses their
 * text form back into that enum.
 */
namespace Brivitro.Scheduler.Enums
{
    public class DaysOrdinalRepeatabilityEnum
    {
        public enum DaysOrdinalRepeatability
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth,
            Last,
        }

        public static DaysOrdinalRepeatability? StringToType(string? value)
        {
            // Accepts both the '#n' token produced by Cron() and a bare digit, so '#3' and '3'
            // both give Third; any other string, including null, gives null.
            return value switch
            {
                "#1" or "1" => DaysOrdinalRepeatability.First,
                "#2" or "2" => DaysOrdinalRepeatability.Second,
                "#3" or "3" => DaysOrdinalRepeatability.Third,
                "#4" or "4" => DaysOrdinalRepeatability.Fourth,
                "#5" or "5" => DaysOrdinalRepeatability.Fifth,
                "L" => DaysOrdinalRepeatability.Last,
                _ => null
            };
        }
    }
}
