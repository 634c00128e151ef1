/*
 * Two Task-returning event delegates, one with no parameters and one given a
 * CancellationTokenSource.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Scheduler.Forms
{
    public delegate Task AsyncEventHandler();
    public delegate Task AsyncEventHandlerWithToken(CancellationTokenSource cancellationTokenSource);
}
