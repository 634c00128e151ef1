/*
 * Async handler given the ids of the databases selected for new tasks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.App.Scheduler.Forms
{
    public delegate Task AddTasksAsyncEventHandler(List<int> selectedDatabases);
}
