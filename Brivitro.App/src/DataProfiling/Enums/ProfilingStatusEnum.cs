/*
 * Turns a profiling status and a completion percentage into a 16-pixel icon and a tooltip string.
 * The Done status is the only one that reads the completion value: it passes it to the
 * completion-only overloads. Every other status maps to a fixed icon and text. Completion is
 * compared exactly with 0.0 and 100.0, so 99.9 counts as partial.
 */
using System.Drawing;
using Brivitro.Resources;

namespace Brivitro.App.DataProfiling.Enums;

public static class ProfilingStatusEnum
{
    /// <summary>
    /// Icons are read from resources once, when the class is first used, and the same Bitmap
    /// instances are returned to every caller.
    /// </summary>
    private static readonly Bitmap profilingInProgress = Brivitro.Resources.Resources.profiling_wait_clock_16;

    private static readonly Bitmap profilingOk = Brivitro.Resources.Resources.ok_16;

    private static readonly Bitmap profilingPartialOk = Brivitro.Resources.Resources.ok_orange_16;

    private static readonly Bitmap profilingGrayOk = Brivitro.Resources.Resources.ok_gray_16;

    private static readonly Bitmap profilingWarning = Brivitro.Resources.Resources.warning_16;

    private static readonly Bitmap profilingError = Brivitro.Resources.Resources.error_16;

    private static readonly Bitmap profilingBlocked = Brivitro.Resources.Resources.block_16;

    public enum ProfilingStatus
    {
        Done,
        Error,
        Warning,
        InProgress,
        Blocked,
        Queued,
        NoData
    }

    /// <summary>
    /// A value outside the declared members, such as a cast integer, falls through every case and
    /// returns null.
    /// </summary>
    public static Bitmap GetStatusIcon(ProfilingStatus profilingStatus, double completion)
    {
        switch (profilingStatus)
        {
            case ProfilingStatus.Done:
                return GetStatusIcon(completion);
            case ProfilingStatus.InProgress:
                return profilingInProgress;
            case ProfilingStatus.Error:
                return profilingError;
            case ProfilingStatus.Warning:
                return profilingWarning;
            // NoData shares the warning icon with Warning, so only the tooltip tells the two
            // apart.
            case ProfilingStatus.NoData:
                return profilingWarning;
            case ProfilingStatus.Blocked:
                return profilingBlocked;
            // Queued borrows the gray variant of the OK icon.
            case ProfilingStatus.Queued:
                return profilingGrayOk;
        }

        return null;
    }

    /// <summary>
    /// Only an exact 0.0 gives no icon and only an exact 100.0 gives the full OK icon. Any other
    /// value gives the orange partial icon, for example 50.0 or 100.0001.
    /// </summary>
    public static Bitmap GetStatusIcon(double completion)
    {
        switch (completion)
        {
            case 0.0: return null;
            case 100.0: return profilingOk;
            default: return profilingPartialOk;
        }
    }

    public static string GetStatusToolTipText(ProfilingStatus profilingStatus, double completion)
    {
        switch (profilingStatus)
        {
            case ProfilingStatus.Done:
                return GetStatusToolTipTextByCompletion(completion);
            case ProfilingStatus.InProgress:
                return "Profiling in progress";
            case ProfilingStatus.Error:
                return "Error during profiling. Click for detail";
            case ProfilingStatus.Warning:
                return "Partially profiled";
            case ProfilingStatus.Blocked:
                return "Profiling is blocked";
            case ProfilingStatus.Queued:
                return "Queued for profiling";
            case ProfilingStatus.NoData:
                return "Table has no rows";
        }

        return null;
    }

    /// <summary>
    /// Uses the same exact matches as the icon overload: 0.0 gives the no-data text, 100.0 gives
    /// the full-success text, and any other value gives the partial text.
    /// </summary>
    public static string GetStatusToolTipTextByCompletion(double completion)
    {
        switch (completion)
        {
            case 0.0: return "Successfully profiled (no data)";
            case 100.0: return "Successfully profiled";
            default: return "Successfully profiled (partial)";
        }
    }
}
