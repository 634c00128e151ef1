/*
 * Removes the scheduler tasks that belong to any of the given database ids.
 */
using System.Collections.Generic;
using Brivitro.Scheduler.Models;

namespace Brivitro.Scheduler.Services
{
    public interface ISchedulerTasksDeleteService
    {
        void DeleteByDatabaseIds(IEnumerable<int> databaseIds);
    }
}
