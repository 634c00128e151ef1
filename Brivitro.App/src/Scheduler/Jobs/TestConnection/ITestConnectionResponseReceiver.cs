/*
 * Awaits the test-connection result for an execution id, cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.Scheduler.Jobs.TestConnection
{
    public interface ITestConnectionResponseReceiver
    {
        Task<Result> Receive(long executionId, CancellationToken cancellationToken);
    }
}
