/*
 * Validation outcomes for a task, each with a Description attribute giving its display text; the
 * values number from 0 in declaration order.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace Brivitro.App.Scheduler.Enums
{
    public enum ValidatorTaskState
    {
        [Description("Already exists")]
        AlreadyExists,
        [Description("Validation failed")]
        ValidationFailed,
        [Description("Validation succeeded")]
        ValidationSucceeded,
        [Description("Task not allowed")]
        TaskNotAllowed
    }
}
