/*
 * Repeatability kinds numbered 0 to 3 in declaration order, with OneTime as 0.
 */
namespace Brivitro.Scheduler.Enums
{
    public enum JobRepeatability
    {
        OneTime,
        Daily,
        Weekly,
        Monthly,
    }
}
