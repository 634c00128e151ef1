/*
 * Contract with paired Wait/WaitAsync and Release calls, each wait optionally cancellable through
 * a default token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Controllers;

public interface ISynchronizationController
{
    void Release();
    void Wait(CancellationToken cancellationToken = default);
    Task WaitAsync(CancellationToken cancellationToken = default);
}
