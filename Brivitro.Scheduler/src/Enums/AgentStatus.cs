/*
 * Declared without explicit values, so the members take 0, 1 and 2 in order.
 */
namespace Brivitro.Scheduler.Enums
{
    public enum AgentStatus
    {
        Active,
        Inconclusive,
        PossiblyAborted
    }
}
