#nullable disable
namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

/// <summary>
/// Resources used by an app's last reload; no JSON names are mapped.
/// </summary>
public class ReloadMeta
{
    public long CpuTimeSpentMs { get; set; }
    public Hardware Hardware { get; set; }
    public long PeakMemoryBytes { get; set; }
}
