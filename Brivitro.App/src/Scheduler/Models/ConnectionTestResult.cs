/*
 * Three connection test states, including one for a connection not yet tested.
 */
namespace Brivitro.App.Scheduler.Models
{
    public enum ConnectionTestResult
    {
        SUCCESS,
        FAILED,
        NOT_TESTED
    }
}
