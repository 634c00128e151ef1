using System.Threading;

namespace Brivitro.CustomControls
{
    /// <summary>
    /// What the progress wait form shows: its title, the label above the bar and, when the work can be
    /// cancelled, the button that cancels it with the warning shown beside it.
    /// </summary>
    public class ProgressWaitFormSettings
    {
        public string FormTitle { get; set; } = "Please wait";

        public string ProgressLabel { get; set; } = "Please wait...";

        /// <summary>
        /// Text of the cancel button; the button shows only when a <see cref="CancellationTokenSource"/> is given.
        /// </summary>
        public string ButtonText { get; set; } = "Cancel";

        public CancellationTokenSource CancellationTokenSource { get; set; }

        /// <summary>
        /// Warning shown next to the cancel button (what cancelling means).
        /// </summary>
        public string ButtonWarning { get; set; }

        public bool ShowWarningIcon { get; set; } = true;
    }
}
