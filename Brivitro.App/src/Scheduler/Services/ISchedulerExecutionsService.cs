/*
 * Contract that loads execution rows asynchronously as a List, honouring a CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Scheduler.Models;
using System.Collections.Generic;
using Brivitro.Scheduler.Enums;

namespace Brivitro.App.Scheduler.Services;

public interface ISchedulerExecutionsService
{
    Task<List<SchedulerExecutionRow>> GetAllExecutionsAsync(CancellationToken cancellationToken);
}
