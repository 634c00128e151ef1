/*
 * Contract exposing a token and its source together, with immediate or millisecond-delayed
 * cancellation and a RefreshToken call.
 */
using System.Threading;

namespace Brivitro.App.StewardHub.Controllers;

public interface ICancellationController
{
    CancellationToken CancellationToken { get; }
    CancellationTokenSource CancellationTokenSource { get; }
    bool IsCancellationRequested { get; }
    void InvokeCancel();
    void InvokeCancel(int msDelay);
    void RefreshToken();
}
