/*
 * Ways of declaring days: listed month days, the last day, or weekdays, numbered 0 to 2.
 */
namespace Brivitro.Scheduler.Enums
{
    public enum DaysDeclarationType
    {
        DaysOfMonth,
        LastDay,
        DaysOfWeek
    }
}
