/*
 * Contract for an asynchronous, cancellable connection test on a database row that reports its
 * outcome as a Result.
 */
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Shared.Tools.Utils;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Scheduler.Services;

public interface ISchedulerConnectionTester
{
    Task<Result> TestConnectionAsync(IDatabaseRow database, CancellationToken cancellationToken);
}
