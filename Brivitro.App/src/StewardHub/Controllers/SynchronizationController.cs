/*
 * Serializes callers through a semaphore with one slot, which Wait or WaitAsync takes and Release
 * gives back.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Controllers;

public class SynchronizationController : ISynchronizationController
{
    private readonly SemaphoreSlim semaphoreSlim;

    public SynchronizationController()
    {
        semaphoreSlim = new SemaphoreSlim(1, 1);
    }

    public async Task WaitAsync(CancellationToken cancellationToken = default)
    {
        await semaphoreSlim.WaitAsync(cancellationToken);
    }

    public void Wait(CancellationToken cancellationToken = default)
    {
        semaphoreSlim.Wait(cancellationToken);
    }

    public void Release()
    {
        // When the slot is already free the call is skipped, because releasing past the maximum
        // count of one would throw SemaphoreFullException.
        if (semaphoreSlim.CurrentCount < 1)
        {
            semaphoreSlim.Release();
        }
    }
}
