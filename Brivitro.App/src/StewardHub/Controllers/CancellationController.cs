/*
 * Holds a replaceable CancellationTokenSource: callers can cancel at once or after a delay in
 * milliseconds, then RefreshToken swaps in a new source.
 */
using System.Threading;

namespace Brivitro.App.StewardHub.Controllers
{
	public class CancellationController : ICancellationController
	{
		public CancellationTokenSource CancellationTokenSource { get; private set; }
		public CancellationToken CancellationToken => CancellationTokenSource.Token;
		public bool IsCancellationRequested => CancellationTokenSource.IsCancellationRequested;

		public CancellationController()
		{
			CancellationTokenSource = new CancellationTokenSource();
		}

		public void InvokeCancel()
		{
			CancellationTokenSource.Cancel();
		}
		public void InvokeCancel(int msDelay)
		{
			CancellationTokenSource.CancelAfter(msDelay);
		}
		public void RefreshToken()
		{
			// Tokens read earlier stay tied to the old source; only later reads see the new one.
			CancellationTokenSource = new CancellationTokenSource();
		}
	}
}
