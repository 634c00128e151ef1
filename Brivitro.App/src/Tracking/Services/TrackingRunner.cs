using System;
using System.Threading.Tasks;

namespace Brivitro.Tracking.Services
{
    /// <summary>
    /// Runs a tracking call in the background; a failing call never disturbs the program.
    /// </summary>
    public static class TrackingRunner
    {
        public static void Track(Action trackingAction)
        {
            if (trackingAction == null)
            {
                return;
            }

            Task.Run(() =>
            {
                try
                {
                    trackingAction();
                }
                catch (Exception)
                {
                    // Tracking errors are ignored.
                }
            });
        }
    }
}
