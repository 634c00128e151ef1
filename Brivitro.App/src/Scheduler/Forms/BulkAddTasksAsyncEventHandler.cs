/*
 * Async handler for bulk-adding tasks, given an optional database id.
 */
using System.Threading.Tasks;

namespace Brivitro.App.Scheduler.Forms
{
    public delegate Task BulkAddTasksAsyncEventHandler(int? databaseId);
}
